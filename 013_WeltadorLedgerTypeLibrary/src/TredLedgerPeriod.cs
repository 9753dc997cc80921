using System;

namespace Weltador.Ledger.TypeLibrary
{
    //With TredLedgerPeriod object you collect information.about sub entity TredLedgerPeriod.
    public class TredLedgerPeriod : ResultType
    {
        //With company property you access to related company to the journal.
        public string Company { get; set; }

        //With accounting year property you access to related accounting_year id to the journal.
        public int AccountingYear { get; set; }

        //With accounting period property you access to related accounting_period id to the journal.
        public int AccountingPeriod { get; set; }

        //With period start date property you access to related period start date to the journal.
        public DateTime PeriodStartDate { get; set; }

        //With period end date property you access to related period end date count to the journal.
        public DateTime PeriodEndDate { get; set; }

        //With fiscal year start date property you access to related fiscal year start date to the journal.
        public DateTime FiscalYearStart { get; set; }

        //With fiscal year end date property you access to related fiscal year end date to the journal.
        public DateTime FiscalYearEnd { get; set; }

        //With state property you access to related state variable to the journal.
        public string State { get; set; }

        //With objstate property you access to related objstate variable to the journal.
        public string Objstate { get; set; }
    }
}
