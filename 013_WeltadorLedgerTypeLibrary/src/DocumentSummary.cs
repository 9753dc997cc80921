/*
 * Summarises one ledger part: its date range, first and last journal numbers, journal count, and a
 * status for each of five documents. Statuses are stored raw and turned into display text on every
 * read, so a value read back is not the value that was set.
 */
namespace Weltador.Ledger.TypeLibrary
{
    //With DocumentSummary object you collect states of ledger documents of a part.
    public class DocumentSummary
    {
        public int LedgerPartNo { get; set; }

        public string StartDate { get; set; }

        public string EndDate { get; set; }

        public string JournalStart { get; set; }

        public string JournalEnd { get; set; }

        public string JournalCount { get; set; }

        /// <summary>
        /// These private auto-properties are the backing stores for the raw statuses that the
        /// public properties below translate.
        /// </summary>
        private string _Yevmiye { get; set; }

        private string _YevmiyeBerat { get; set; }

        private string _Kebir { get; set; }

        private string _KebirBerat { get; set; }

        private string _DefterRaporu { get; set; }

        public string Yevmiye
        {
            get { return Translate(_Yevmiye); }
            set { _Yevmiye = value; }
        }

        public string YevmiyeBerat
        {
            get { return Translate(_YevmiyeBerat); }
            set { _YevmiyeBerat = value; }
        }

        public string Kebir
        {
            get { return Translate(_Kebir); }
            set { _Kebir = value; }
        }

        public string KebirBerat
        {
            get { return Translate(_KebirBerat); }
            set { _KebirBerat = value; }
        }

        public string DefterRaporu
        {
            get { return Translate(_DefterRaporu); }
            set { _DefterRaporu = value; }
        }

        /// <summary>
        /// Maps a stored status to resource text. "Created", "Signed", "Authenticated" and
        /// "NotCreated" each have a resource, and any other value, null included, shows "-". For
        /// example, after Kebir is set to "Authenticated", reading Kebir returns
        /// Resources.Confirmed.
        /// </summary>
        private string Translate(string status)
        {
            switch (status)
            {
                case "Created": return Resources.Created;
                case "Signed": return Resources.Signed;
                case "Authenticated": return Resources.Confirmed;
                case "NotCreated": return Resources.NotCerated;
                default: return "-";
            }
        }
    }
}
