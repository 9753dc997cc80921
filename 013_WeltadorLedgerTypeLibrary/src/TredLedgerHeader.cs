/*
 * Holds debit and credit totals for one pair of main account and sub account.
 */
namespace Weltador.Ledger.TypeLibrary
{
    public class TredLedgerHeader : ResultType
    {
        public string AccountMain { get; set; }

        public string AccountSubId { get; set; }

        public decimal TotalDebit { get; set; }

        public decimal TotalCredit { get; set; }
    }
}
