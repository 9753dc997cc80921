namespace Weltador.Ledger.TypeLibrary
{
    //With JournalNumberValidation object you collect result of journal number check of a period.
    public class JournalNumberValidation : ResultType
    {
        /// <summary>
        /// Compares the journal number of this period with that of the previous period. Valid holds
        /// the outcome.
        /// </summary>
        public string Company { get; set; }

        public int AccountingYear { get; set; }

        public int AccountingPeriod { get; set; }

        public int CurrentJournalNo { get; set; }

        public int PreviousJournalNo { get; set; }

        public bool Valid { get; set; }
    }
}
