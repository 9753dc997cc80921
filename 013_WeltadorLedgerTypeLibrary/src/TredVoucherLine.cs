/*
 * Describes one line of a journal, identified by JournalNo and LineNumber, with account, amount,
 * posting and document details. Amount, PostingDate and DocumentDate are nullable, so a missing
 * value stays null instead of becoming 0 or DateTime.MinValue.
 */
using System;

namespace Weltador.Ledger.TypeLibrary
{
    public class TredVoucherLine : ResultType
    {
        public decimal JournalNo { get; set; }
        public decimal LineNumber { get; set; }
        public string AccountMain { get; set; }
        public string AccountMainDesc { get; set; }
        public string AccountSubId { get; set; }
        public string AccountSubDesc { get; set; }
        public decimal? Amount { get; set; }
        public string DebitCreditCode { get; set; }
        public DateTime? PostingDate { get; set; }
        public string DocumentType { get; set; }
        public string DocumentTypeDesc { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentReference { get; set; }
        public DateTime? DocumentDate { get; set; }
        public string PaymentMethod { get; set; }
        public string DetailComment { get; set; }
        public string VoucherTypeDesc { get; set; }
    }
}
