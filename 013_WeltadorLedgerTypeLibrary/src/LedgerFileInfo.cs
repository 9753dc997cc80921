namespace Weltador.Ledger.TypeLibrary
{
    //With LedgerFileInfo object you collect a ledger file and its period.
    public class LedgerFileInfo
    {
        /// <summary>
        /// Identifies one part of a ledger file by company, year, period and part number. Data
        /// holds the file bytes.
        /// </summary>
        public string Company { get; set; }

        public int Year { get; set; }

        public int Period { get; set; }

        public int PartNo { get; set; }

        public string FileType { get; set; }

        public byte[] Data { get; set; }
    }
}
