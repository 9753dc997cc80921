using System.Xml.Serialization;

namespace Weltador.Ledger.TypeLibrary
{
    //With TredCompanyInfo object you collect company information.
    public class TredCompanyInfo : ResultType
    {
        /// <summary>
        /// This is company code used in system.
        /// </summary>
        public string Company { get; set; }

        /// <summary>
        /// This is company name used in system.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// This is company name used in report.
        /// </summary>
        public uString CompanyName { get; set; }

        /// <summary>
        /// This is a LicenseKey for ledger connector between weltador and ledger portal.
        /// </summary>
        public uString LicenseKey { get; set; }

        /// <summary>
        /// This is start year of customer for unique id.
        /// </summary>
        public uDecimal StartYear { get; set; }

        /// <summary>
        /// This is start period of customer for unique id.
        /// </summary>
        public uDecimal StartPeriod { get; set; }

        /// <summary>
        /// This is start number of customer for unique id.
        /// </summary>
        public uDecimal StartUniqueId { get; set; }

        /// <summary>
        /// This is account start number of customer's journal no.
        /// </summary>
        public uDecimal StartJournalNo { get; set; }

        /// <summary>
        /// This is detail line start number of customer's detail line no.
        /// </summary>
        public uDecimal StartLineId { get; set; }

        /// <summary>
        /// This is account number of customer for unique id.
        /// </summary>
        public uDecimal StartAssetUniqueId { get; set; }

        /// <summary>
        /// This is asset number of customer for asset unique id.
        /// </summary>
        public uDecimal StartAssetNo { get; set; }

        /// <summary>
        /// This is asset detail line number of customer for asset unique id.
        /// </summary>
        public uDecimal StartAssetLineId { get; set; }

        /// <summary>
        /// This is business description of customer.
        /// </summary>
        public uString BusinessDescription { get; set; }

        /// <summary>
        /// This is a boolean that indicates branch or not.
        /// </summary>
        public uBool IsBranch { get; set; }

        /// <summary>
        /// This is a branch no from ledger portal for our customer.
        /// </summary>
        public uString BranchId { get; set; }

        /// <summary>
        /// This is a branch name from ledger portal for our customer.
        /// </summary>
        public uString BranchName { get; set; }

        /// <summary>
        /// This is a boolean that ledger use time stamp service or not.
        /// </summary>
        public uBool UseTimeStamp { get; set; }

        /// <summary>
        /// This is a time stamp service url that used by ledger application.
        /// </summary>
        public uString TimeStampUrl { get; set; }

        /// <summary>
        /// This is a user name that was taken from Gib side for ledger service.
        /// </summary>
        public uString TimeStampUser { get; set; }

        /// <summary>
        /// This is a password of the user that was taken from Gib side for ledger service.
        /// </summary>
        public uString TimeStampPass { get; set; }

        /// <summary>
        /// This is a type of ledger. This is TEMEL or KAPSAMLI.
        /// </summary>
        public uString LedgerType { get; set; }

        /// <summary>
        /// This is a unique ledger file id that is taken from Gib side. This is used for LedgerFileId node in XML file.
        /// </summary>
        public uString LedgerId { get; set; }

        /// <summary>
        /// This is a company mersis no for some document types in the system.
        /// </summary>
        public uString MersisNo { get; set; }

        /// <summary>
        /// This is a company general info for some document types in the system.
        /// </summary>
        public CompanyInfoType CompanyInfo { get; set; }

        /// <summary>
        /// This is a authority number that given to company from Gib side.
        /// </summary>
        public uString IdAuthorityCode { get; set; }

        /// <summary>
        /// This indicates data provider archive service used or not
        /// </summary>
        public uBool DPArchiveService { get; set; }

        /// <summary>
        /// This is a company code given from Data Provider side.
        /// </summary>
        public uString DPCorporateCode { get; set; }

        /// <summary>
        /// This is a username from Data Provider side for customer.
        /// </summary>
        public uString DPUsername { get; set; }

        /// <summary>
        /// This is a password from Data Provider side for customer.
        /// </summary>
        public uString DPPassword { get; set; }

        /// <summary>
        /// This is a association number of customer.
        /// </summary>
        public uString AssociationNo { get; set; }

        /// <summary>
        /// This is business start date of customer to ledger platform.
        /// </summary>
        public uDate BusinessStartDate { get; set; }

        /// <summary>
        /// This is business end date of customer to ledger platform.
        /// </summary>
        public uDate BusinessEndDate { get; set; }

        /// <summary>
        /// This is liquidation start date of customer to ledger platform.
        /// </summary>
        public uDate LiquidationStart { get; set; }

        /// <summary>
        /// This is company temporary name for taxpayer center query.
        /// </summary>
        public uString CompanyNameTemp { get; set; }

        /// <summary>
        /// This is a boolean value that customer is test account for ledger client.
        /// </summary>
        public uBool IsTestAccount { get; set; }

        /// <summary>
        /// This is an integrator id for customer.
        /// </summary>
        public uString IntegratorId { get; set; }

        /// <summary>
        /// This is a company code and name in explained format.
        /// </summary>
        public string DisplayText
        {
            // Joins the code and name, so "01" and "Acme" give "01 - Acme".
            get { return Company + " - " + Name; }
        }

        /// <summary>
        /// This is a boolean that shows asset book module used or not
        /// </summary>
        public uBool HasAssetsBookModule { get; set; }

        /// <summary>
        /// This is a boolean that shows asset book use activated or not
        /// </summary>
        public uBool CreateAssetsBook { get; set; }
    }

    /// <summary>
    /// This is a company general information for all document types. This object is for publish to client side for general information usage.
    /// </summary>
    public class CompanyInfoType
    {
        /// <summary>
        /// This is a company phone number that is used in weltador application.
        /// </summary>
        public string PhoneNumber { get; set; }

        /// <summary>
        /// This is a company fax number that is used in weltador application.
        /// </summary>
        public string FaxNumber { get; set; }

        /// <summary>
        /// This is a company email address that is used in weltador application.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// This is a company web site that is used in weltador application.        
        /// </summary>
        public string WebSite { get; set; }

        /// <summary>
        /// This is a company address1 that is used in weltador application.
        /// </summary>
        public string Address1 { get; set; }

        /// <summary>        
        /// This is a company address2 that is used in weltador application.
        /// </summary>
        public string Address2 { get; set; }

        /// <summary>
        /// This is a company building number that is used in weltador application.
        /// </summary>
        public uString BuildingNumber { get; set; }

        /// <summary>
        /// This is a company city that is used in weltador application.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// This is a company postal code that is used in weltador application.
        /// </summary>
        public string PostalCode { get; set; }

        /// <summary>
        /// This is a company country that is used in weltador application.        
        /// </summary>
        public string Country { get; set; }
    }
}
