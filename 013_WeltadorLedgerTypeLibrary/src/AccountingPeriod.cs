namespace Weltador.Ledger.TypeLibrary
{
    //With accounting period object you collect information.about sub entity accounting period.
    public class AccountingPeriod : ResultType
    {
        //With company property you access to related company to the journal.
        public string Company { get; set; }

        //With accounting year property you access to related year to the journal.
        public string Year { get; set; }

        //With accounting period property you access to related accounting period to the journal.
        public string Period { get; set; }

        //Description is taken which is published to Accounting Period table.
        public string Description { get; set; }

        //Accounting period start date is taken which is published to Accounting Period table.
        public string DateFrom { get; set; }

        //Accounting period end date is taken which is published to Accounting Period table.
        public string DateUntil { get; set; }

        //Fiscal year start date is taken which is published to Accounting Period table.
        public string FiscalStart { get; set; }

        //Fiscal year end date is taken which is published to Accounting Period table.
        public string FiscalEnd { get; set; }

        //Last created date is taken which is published to Accounting Period table.
        public string LastCreateDate { get; set; }

        //Status of accounting period is taken.
        public string Status { get; set; }

        //It identifies if the company is branch.
        public bool IsBranch { get; set; }

        //E-Ledger file
        public FileResult LedgerReport { get; set; }

        //Fiscal start and end folder name
        public string PeriodFolderName
        {
            // The folder name is the two fiscal strings joined by a hyphen, so "20240101" and
            // "20241231" give "20240101-20241231". A null part becomes empty, leaving a bare
            // hyphen when both are null.
            get { return FiscalStart + "-" + FiscalEnd; }
        }
    }
}
