/*
 * Describes an accountant of a company. The company and accountant type are plain strings, and the
 * name, engagement, contact and address details are uString values. ResultType supplies the error
 * message and the object id and version.
 */
namespace Weltador.Ledger.TypeLibrary
{
    //With TredAccountantInfo object you collect accountant information of a company.
    public class TredAccountantInfo : ResultType
    {
        public string Company { get; set; }

        public string AccountantType { get; set; }

        public uString AccountantName { get; set; }

        public uString EngagementType { get; set; }

        public uString PhoneNumber { get; set; }

        public uString FaxNumber { get; set; }

        public uString Email { get; set; }

        public uString Address1 { get; set; }

        public uString Address2 { get; set; }

        public uString BuildingNumber { get; set; }

        public uString City { get; set; }

        public uString PostalCode { get; set; }

        public uString Country { get; set; }
    }
}
