using System.Linq;

namespace Weltador.Ledger.TypeLibrary
{
    //With TredLedgerSummary object you collect journal summary information.from table TredJournalSummaryTab.
    public class TredLedgerSummary : ResultType
    {
        /// <summary>
        /// One line of the journal summary for a main account.
        /// </summary>
        public decimal LineNumber { get; set; }

        public string AccountMain { get; set; }

        public string AccountMainDesc { get; set; }

        public decimal? Amount { get; set; }

        public string DebitCreditCode { get; set; }

        public int? DocumentApplyToNumber { get; set; }
    }
}
