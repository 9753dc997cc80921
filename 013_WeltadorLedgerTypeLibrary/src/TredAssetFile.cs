namespace Weltador.Ledger.TypeLibrary
{
    //With TredAssetFile object you collect information.from sub entity TredAssetFile.
    public class TredAssetFile : ResultType
    {
        /// <summary>
        /// This is asset file part no in file lines.
        /// </summary>
        public int AssetPartNo { get; set; }

        /// <summary>
        /// This is a request number to identify different ledger files.
        /// </summary>
        public int RequestId { get; set; }

        /// <summary>
        /// This is beginning of document date to check
        /// </summary>
        public string PeriodCoveredStart { get; set; }

        /// <summary>
        /// This is ending of document date to check
        /// </summary>
        public string PeriodCoveredEnd { get; set; }

        /// <summary>
        /// This is a first asset number in this file
        /// </summary>
        public string FirstAssetNumber { get; set; }

        /// <summary>
        /// This is a last asset number in this file
        /// </summary>
        public string LastAssetNumber { get; set; }

        /// <summary>
        /// This is a number of asset count in this file
        /// </summary>
        public string NumberOfAssets { get; set; }

        /// <summary>
        /// This is a user id that created this journal
        /// </summary>
        public string Creator { get; set; }

        /// <summary>
        /// This is a ledger type (xbrl or schema file type)
        /// </summary>
        public string FileType { get; set; }

        /// <summary>
        /// This is a common file name at timestamp, gib and asset filename.
        /// </summary>
        public string UniqueId { get; set; }

        /// <summary>
        /// This is a node that enough to understand
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// This is ledger file name.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// This is a folder name that this ledger belongs.
        /// </summary>
        public string FolderPath { get; set; }

        /// <summary>
        /// This is a process state of ledger file.
        /// </summary>
        public string ObjState { get; set; }

        /// <summary>
        /// This is ledger file is exists or not in application server.
        /// </summary>
        public bool FileExists { get; set; }

        /// <summary>
        /// This is a byte array of a file.
        /// </summary>
        public byte[] BlobContent { get; set; }

        /// <summary>
        /// This is a file name to generate file with an additional like '_NotSigned' 
        /// </summary>
        public string FileNameLocal
        {
            // A "Created" file gets the "_NOTSIGNED" suffix and an "Authenticated" file gets the
            // "GIB-" prefix. Every other state keeps the plain name.
            get
            {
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

        /// <summary>
        /// This is a download path of the ledger file in application server.
        /// </summary>
        public string DownloadPath
        {
            get
            {
                // This must stay in step with FileNameLocal. For example, FolderPath "2024" with a
                // file "X" in state "Created" gives "/EDEFTER/2024/X_NOTSIGNED.zip".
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

        /// <summary>
        /// This is a resource translated state value of the ledger file.
        /// </summary>
        public string State
        {
            get
            {
                // Unknown or null states give an empty string.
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
