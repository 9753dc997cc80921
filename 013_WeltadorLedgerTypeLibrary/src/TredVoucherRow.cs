/*
 * Describes a flat voucher row in which almost every value, including year, period, row number and
 * dates, is a string. Only Amount is typed, as a non-nullable decimal that reads 0 when unset.
 * Sorting RowNo as text puts "10" before "2".
 */
namespace Weltador.Ledger.TypeLibrary
{
    public class TredVoucherRow : ResultType
    {
        public string Company { get; set; }
        public string AccountingYear { get; set; }
        public string AccountingPeriod { get; set; }
        public string VoucherType { get; set; }
        public string VoucherNo { get; set; }
        public string VoucherDate { get; set; }
        public string RowNo { get; set; }
        public string Account { get; set; }
        public string AccountMainDesc { get; set; }
        public string AccountSubId { get; set; }
        public string AccountSubDesc { get; set; }
        public decimal Amount { get; set; }
        public string DetailComment { get; set; }
        public string DocumentType { get; set; }
        public string DocumentTypeDesc { get; set; }
        public string DocumentNumber { get; set; }
        public string DocumentDate { get; set; }
        public string PaymentMethod { get; set; }
    }
}
