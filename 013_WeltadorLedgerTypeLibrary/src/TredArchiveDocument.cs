using System.IO;
using System.Security.Cryptography;

namespace Weltador.Ledger.TypeLibrary
{
    /// <summary>
    /// One archived document together with its certificate and GIB certificate. The file and hash
    /// properties read from the local paths on every access.
    /// </summary>
    public class TredArchiveDocument : ResultType
    {
        /// <summary>
        /// This is ledger file part no in file lines.
        /// </summary>
        public int LedgerPartNo { get; set; }

        /// <summary>
        /// This is a common file name at timestamp, gib and asset filename.
        /// </summary>
        public string UniqueId { get; set; }

        /// <summary>
        /// This is beginning of document date to check
        /// </summary>
        public string PeriodCoveredStart { get; set; }

        /// <summary>
        /// This is ending of document date to check
        /// </summary>
        public string PeriodCoveredEnd { get; set; }

        /// <summary>
        /// This is a document name for e-Defter zip file on server.
        /// </summary>
        public string DocumentName { get; set; }

        /// <summary>
        /// This is a document download path from server with file name.
        /// </summary>
        public string DocumentDownloadPath { get; set; }

        /// <summary>
        /// This is a document local file path from server with file name.
        /// </summary>
        public string DocumentLocalPath { get; set; }

        /// <summary>
        /// This is a certificate name for e-Defter zip file on server.
        /// </summary>
        public string CertificateName { get; set; }

        /// <summary>
        /// This is a certificate download path from server with file name.
        /// </summary>
        public string CertificateDownloadPath { get; set; }

        /// <summary>
        /// This is a certificate local file path from server with file name.
        /// </summary>
        public string CertificateLocalPath { get; set; }

        /// <summary>
        /// This is a gib certificate name for e-Defter zip file on server.
        /// </summary>
        public string GIBCertificateName { get; set; }

        /// <summary>
        /// This is a gib certificate download path from server with file name.
        /// </summary>
        public string GIBCertificateDownloadPath { get; set; }

        /// <summary>
        /// This is a gib certificate local file path from server with file name.
        /// </summary>
        public string GIBCertificateLocalPath { get; set; }

        /// <summary>
        /// This is an document download process status
        /// </summary>
        public ArchiveDocumentStatus Status { get; set; }

        /// <summary>
        /// Document is financial report or not (true, false)
        /// </summary>
        public bool IsReportDocument { get; set; }

        /// <summary>
        /// Entry types of the document
        /// </summary>
        public string EntriesType { get; set; }
        
        /// <summary>
        /// This is a e-Defter zip file data from local file.
        /// </summary>
        public bool DocumentIsExists
        {
            get
            {
                // A null or empty path counts as missing, and so does a path whose file is absent.
                // Nothing reaches the disk for an empty path.
                return !string.IsNullOrEmpty(DocumentLocalPath) && File.Exists(DocumentLocalPath);
            }
        }

        /// <summary>
        /// Reads the whole file again on each access, and returns null when it is missing.
        /// </summary>
        public byte[] Document
        {
            get
            {
                if (DocumentIsExists)
                {
                    return File.ReadAllBytes(DocumentLocalPath);
                }
                return null;
            }
        }

        /// <summary>
        /// The SHA-256 digest of the local file, 32 bytes. It is null when the file is missing.
        /// </summary>
        public byte[] DocumentHash
        {
            get
            {
                if (DocumentIsExists)
                {
                    return GetSHA256(DocumentLocalPath);
                }
                return null;
            }
        }

        /// <summary>
        /// This is a certificate file data from local file.
        /// </summary>
        public bool CertificateIsExists
        {
            get
            {
                return !string.IsNullOrEmpty(CertificateLocalPath) && File.Exists(CertificateLocalPath);
            }
        }

        public byte[] Certificate
        {
            get
            {
                if (CertificateIsExists)
                {
                    return File.ReadAllBytes(CertificateLocalPath);
                }
                return null;
            }
        }

        public byte[] CertificateHash
        {
            get
            {
                if (CertificateIsExists)
                {
                    return GetSHA256(CertificateLocalPath);
                }
                return null;
            }
        }

        /// <summary>
        /// This is a GIB certificate file data from local file.
        /// </summary>
        public bool GIBCertificateIsExists
        {
            get
            {
                return !string.IsNullOrEmpty(GIBCertificateLocalPath) && File.Exists(GIBCertificateLocalPath);
            }
        }

        public byte[] GIBCertificate
        {
            get
            {
                if (GIBCertificateIsExists)
                {
                    return File.ReadAllBytes(GIBCertificateLocalPath);
                }
                return null;
            }
        }

        public byte[] GIBCertificateHash
        {
            get
            {
                if (GIBCertificateIsExists)
                {
                    return GetSHA256(GIBCertificateLocalPath);
                }
                return null;
            }
        }

        /// <summary>
        /// This is a boolean property of indicate file is exists or not.
        /// </summary>
        public bool AllFilesAreExists
        {
            get
            {
                // True only when the document and both certificates are present on disk.
                return DocumentIsExists && CertificateIsExists && GIBCertificateIsExists;
            }
        }

        /// <summary>
        /// This is a string language translated value from integer ot translated value.
        /// ["Dosya Yok", "İndiriliyor", "Hazır", "Gönderiliyor", "Tamamlandı", "Hata Oluştu"]
        /// </summary>
        public string StatusImage
        {
            get
            {
                // Fixed Turkish labels, not resources. Any status not listed returns an empty
                // string.
                switch (Status)
                {
                    case ArchiveDocumentStatus.NotExists:
                        return "Dosya Yok";
                    case ArchiveDocumentStatus.Downloading:
                        return "İndiriliyor";
                    case ArchiveDocumentStatus.Waiting:
                        return "Hazır";
                    case ArchiveDocumentStatus.Processing:
                        return "Gönderiliyor";
                    case ArchiveDocumentStatus.Done:
                        return "Tamamlandı";
                    case ArchiveDocumentStatus.Failed:
                        return "Hata Oluştu";
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Get hash with SHA256 from argument file.
        /// </summary>
        /// <param name="file">The file we get from hash</param>
        /// <returns>SHA256 value as byte[]</returns>
        private byte[] GetSHA256(string file)
        {
            // The stream is disposed once the hash has been computed.
            using (var fs = File.OpenRead(file))
            {
                var sha = new SHA256Managed();
                return sha.ComputeHash(fs);
            }
        }
    }
}
