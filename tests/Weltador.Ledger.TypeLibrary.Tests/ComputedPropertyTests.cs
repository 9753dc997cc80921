using System.IO;
using System.Security.Cryptography;
using Weltador.Ledger.TypeLibrary;
using Xunit;

namespace Weltador.Ledger.TypeLibrary.Tests
{
    public class ComputedPropertyTests
    {
        [Fact]
        public void RequestState_AndCurrentStatus_ComeFromTheResources()
        {
            var request = new TredLedgerRequest { ObjState = "InProcess" };
            Assert.Equal("Ledger Process Started", request.State);
            // For InProcess, FixVouchers is tested before SkipVouchersCheck: with both set, the
            // status is "Fixing".
            Assert.Equal("Vouchers are Checking...", request.CurrentStatus);
            request.SkipVouchersCheck = true;
            Assert.Equal("Data are Creating...", request.CurrentStatus);
            request.FixVouchers = true;
            Assert.Equal("Vouchers are Fixing...", request.CurrentStatus);
            request.ObjState = "FilesSigned";
            Assert.Equal("Please Load the Files To GIB Sign Folder", request.CurrentStatus);
            request.ObjState = "Unknown";
            // A state with no resource is returned as it stands.
            Assert.Equal("Unknown", request.State);
        }

        [Fact]
        public void DocumentTypeNames_MapBothWays()
        {
            Assert.Equal("Vendor Order Invoice", TredMatching.GetDocTypeName("receipt"));
            Assert.Equal("order-customer", TredMatching.GetDocType("Customer Order"));
            // An unknown type gives "", not an exception.
            Assert.Equal("", TredMatching.GetDocTypeName("nothing"));
        }

        [Fact]
        public void LedgerFile_LocalNameAndDownloadPath_FollowTheState()
        {
            var file = new TredLedgerFile { FolderPath = "A", FileName = "F", ObjState = "Authenticated" };
            // Authenticated adds "GIB-", Created adds "_NOTSIGNED", and Signed keeps the plain
            // name. The download path is /EDEFTER/{folder}/{local name}.zip.
            Assert.Equal("GIB-F", file.FileNameLocal);
            Assert.Equal("/EDEFTER/A/GIB-F.zip", file.DownloadPath);
            Assert.Equal("Confirmed", file.State);
            file.ObjState = "Created";
            Assert.Equal("F_NOTSIGNED", file.FileNameLocal);
            Assert.Equal("/EDEFTER/A/F_NOTSIGNED.zip", file.DownloadPath);
            file.ObjState = "Signed";
            Assert.Equal("/EDEFTER/A/F.zip", file.DownloadPath);
        }

        [Fact]
        public void ArchiveDocument_HashesTheLocalFile_AndIsNullWhenMissing()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "ledger");
            var doc = new TredArchiveDocument { DocumentLocalPath = path };
            // The hash is SHA-256 of the file's bytes. Once the path points to a missing file, the
            // hash and the document are null.
            Assert.Equal(SHA256.Create().ComputeHash(File.ReadAllBytes(path)), doc.DocumentHash);
            Assert.False(doc.AllFilesAreExists);
            doc.DocumentLocalPath = path + ".missing";
            Assert.Null(doc.DocumentHash);
            Assert.Null(doc.Document);
        }
    }
}
