/*
 * Holds one journal header row: journal number, voucher type, number and date, who entered it, and
 * debit and credit totals. ResultType adds the error and object fields.
 */
using System;

namespace Weltador.Ledger.TypeLibrary
{
    //With TredJournalHeader object you collect journal information.from table TredJournalHeaderTab.
    public class TredJournalHeader : ResultType
    {
        public decimal JournalNo { get; set; }

        public string VoucherType { get; set; }

        public string VoucherNo { get; set; }

        public DateTime VoucherDate { get; set; }

        public string EndteredBy { get; set; }

        public decimal TotalDebit { get; set; }

        public decimal TotalCredit { get; set; }
    }
}
