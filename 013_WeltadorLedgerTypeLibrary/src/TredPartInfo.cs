/*
 * Holds the header data of one ledger part, keyed by company, accounting year and period. It
 * covers several date ranges, the company's contact and address details, and two parallel contact
 * groups prefixed Smm and Ymm. It also holds an entry count and the request and ledger identifiers
 * it belongs to. No member has logic; every value is set and read by other code.
 */
using System;

namespace Weltador.Ledger.TypeLibrary
{
    public class TredPartInfo : ResultType
    {
        public string Company { get; set; }
        public Int32 AccountingYear { get; set; }
        public Int32 AccountingPeriod { get; set; }
        public string Associationno { get; set; }
        public string UniqueId { get; set; }
        /// <summary>
        /// These DateTime properties are not nullable, so any date that is never set reads as
        /// DateTime.MinValue instead of null.
        /// </summary>
        public DateTime PeriodDateUntil { get; set; }
        public DateTime PeriodCoveredStart { get; set; }
        public DateTime PeriodCoveredEnd { get; set; }
        public DateTime FiscalYearStart { get; set; }
        public DateTime FiscalYearEnd { get; set; }
        public DateTime CreateDate { get; set; }
        public string Creator { get; set; }
        public string CompanyName { get; set; }
        public string BranchNo { get; set; }
        public string BranchName { get; set; }
        public string BusinessDescription { get; set; }
        public string MersisNo { get; set; }
        public string PhoneNumber { get; set; }
        public string FaxNumber { get; set; }
        public string Email { get; set; }
        public string WebSite { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string BuildingNumber { get; set; }
        public string City { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        /// <summary>
        /// The Smm fields match the Ymm group below field for field, from name through country.
        /// </summary>
        public string SmmName { get; set; }
        public string SmmEngagement { get; set; }
        public string SmmPhoneNumber { get; set; }
        public string SmmFaxNumber { get; set; }
        public string SmmEmail { get; set; }
        public string SmmAddress1 { get; set; }
        public string SmmAddress2 { get; set; }
        public string SmmBuildingNumber { get; set; }
        public string SmmCity { get; set; }
        public string SmmPostalCode { get; set; }
        public string SmmCountry { get; set; }
        public string YmmName { get; set; }
        public string YmmEngagement { get; set; }
        public string YmmPhoneNumber { get; set; }
        public string YmmFaxNumber { get; set; }
        public string YmmEmail { get; set; }
        public string YmmAddress1 { get; set; }
        public string YmmAddress2 { get; set; }
        public string YmmBuildingNumber { get; set; }
        public string YmmCity { get; set; }
        public string YmmPostalCode { get; set; }
        public string YmmCountry { get; set; }
        /// <summary>
        /// NumberOfEntries is a Decimal rather than an integer type, so a caller converting it to
        /// int must handle any fraction.
        /// </summary>
        public Decimal NumberOfEntries { get; set; }
        /// <summary>
        /// RequestId is a string here but an Int32 in TredLedgerRequest, so linking the two records
        /// needs a conversion.
        /// </summary>
        public string RequestId { get; set; }
        public string LedgerType { get; set; }
        public string LedgerId { get; set; }
    }
}
