namespace Weltador.Ledger.TypeLibrary
{
    //With TredFaultReport object you collect fault list information.
    public class TredFaultReport : ResultType
    {
        /// <summary>
        /// This is company code.
        /// </summary>
        public string Company { get; set; }

        /// <summary>
        /// This is accounting year.
        /// </summary>
        public string AccountingYear { get; set; }

        /// <summary>
        /// This is accounting period.
        /// </summary>
        public string AccountingPeriod { get; set; }

        /// <summary>
        /// This is a unique number for TRED_FAULT_REPORT_TAB table.
        /// </summary>
        public string FaultId { get; set; }

        /// <summary>
        /// This is voucher type of journal.
        /// </summary>
        public string VoucherType { get; set; }

        /// <summary>
        /// This is voucher number of journal.
        /// </summary>
        public string VoucherNo { get; set; }

        /// <summary>
        /// This is row number that fault.
        /// </summary>
        public string RowNo { get; set; }

        /// <summary>
        /// This is related org doc number.
        /// </summary>
        public string OrgDocumentNumber { get; set; }

        /// <summary>
        /// This is a client window that can be accessible a faulty line.
        /// </summary>
        public string FormWindow { get; set; }

        /// <summary>
        /// This is a fault description that explains mistake.
        /// </summary>
        public string FaultMessage { get; set; }

        /// <summary>
        /// This is account of detail entry.
        /// </summary>
        public string Account { get; set; }

        /// <summary>
        /// This is detail comment of line.
        /// </summary>
        public string DetailComment { get; set; }

        /// <summary>
        /// This is a document type that fault line is related.
        /// </summary>
        public string DocumentType { get; set; }

        /// <summary>
        /// This is a document type description that fault line is related.
        /// </summary>
        public string DocumentTypeDesc { get; set; }

        /// <summary>
        /// This is a document number that fault line is related.        
        /// </summary>
        public string DocumentNumber { get; set; }

        /// <summary>
        /// This is a document date that fault line is related.
        /// </summary>
        public string DocumentDate { get; set; }

        /// <summary>
        /// This is a user that create that fault list.
        /// </summary>
        public string ReportUser { get; set; }

        /// <summary>
        /// This is a date of creation of fault list.
        /// </summary>
        public string ReportDate { get; set; }
    }
}
