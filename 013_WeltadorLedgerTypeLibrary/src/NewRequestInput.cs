namespace Weltador.Ledger.TypeLibrary
{
    //With NewRequestInput object you collect parameters of a new ledger request.
    public class NewRequestInput
    {
        /// <summary>
        /// MaxPartSize limits the size of each part when a period's ledger is split.
        /// </summary>
        public string Company { get; set; }

        public int AccountingYear { get; set; }

        public int AccountingPeriod { get; set; }

        public int MaxPartSize { get; set; }

        /// <summary>
        /// The voucher flags decide whether vouchers are fixed or checked before the files are
        /// built.
        /// </summary>
        public bool FixVouchers { get; set; }

        public bool SkipVoucherCheck { get; set; }

        public bool UseTimestamp { get; set; }

        public string EndDate { get; set; }

        public string RequestUser { get; set; }
    }
}
