namespace Weltador.Ledger.TypeLibrary
{
    /// <summary>
    /// One ledger file part. The naming rules match those of TredAssetFile.
    /// </summary>
    public class TredLedgerFile : ResultType
    {
        /// <summary>
        /// This is a ledger file part no.
        /// </summary>
        public int LedgerPartNo { get; set; }

        /// <summary>
        /// This is a request number for journal. While downloading ledger and asset.
        /// </summary>
        public int RequestId { get; set; }

        /// <summary>
        /// This is second level security to check document dates.
        /// </summary>
        public string PeriodCoveredStart { get; set; }

        /// <summary>
        /// This is a period end to check document date.        
        /// </summary>
        public string PeriodCoveredEnd { get; set; }

        /// <summary>
        /// This is a journal entry first number
        /// </summary>
        public string JournalStart { get; set; }

        /// <summary>
        /// This is a journal entry last number
        /// </summary>
        public string JournalEnd { get; set; }

        /// <summary>
        /// This is a journal entry count
        /// </summary>
        public string JournalCount { get; set; }

        /// <summary>
        /// This is a creator user
        /// </summary>
        public string Creator { get; set; }

        /// <summary>
        /// This is a ledger file type. XBRL or XSD.
        /// </summary>
        public string FileType { get; set; }

        /// <summary>
        /// This is a common file name for all ledger files.
        /// </summary>
        public string UniqueId { get; set; }

        /// <summary>
        /// This is a special description for that ledger file.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// This is a file name.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// This is folder path where ledger file is.
        /// </summary>
        public string FolderPath { get; set; }

        /// <summary>
        /// This is life state of file. Until publish it to GIB.
        /// </summary>
        public string ObjState { get; set; }

        public bool FileExists { get; set; }

        /// <summary>
        /// This is byte array of zip file. You can send this ledger to client from this variable.
        /// </summary>
        public byte[] BlobContent { get; set; }

        public string FileNameLocal
        {
            get
            {
                // A "Created" file gets the "_NOTSIGNED" suffix and an "Authenticated" file gets
                // the "GIB-" prefix. Other states keep FileName.
                switch (ObjState)
                {
                    case "Created":
                        return FileName + "_NOTSIGNED";
                    case "Authenticated":
                        return "GIB-" + FileName;
                    default:
                        return FileName;
                }
            }
        }

        public string DownloadPath
        {
            get
            {
                // This applies the same renaming as FileNameLocal. For example, "Authenticated"
                // with FolderPath "A" and file "F" gives "/EDEFTER/A/GIB-F.zip".
                string path = "/EDEFTER/" + FolderPath + "/";
                string fileName = FileName;
                switch (ObjState)
                {
                    case "Created":
                        fileName += "_NOTSIGNED";
                        break;
                    case "Authenticated":
                        fileName = "GIB-" + fileName;
                        break;
                }
                return path + fileName + ".zip";
            }
        }

        public string State
        {
            get
            {
                // Returns a localized state text, or an empty string for any other state.
                switch (ObjState)
                {
                    case "Created": return Resources.Created;
                    case "Signed": return Resources.Signed;
                    case "Authenticated": return Resources.Confirmed;
                    default: return "";
                }
            }
        }
    }
}
