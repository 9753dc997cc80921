// Stand-in for the SoliteaPdf library (not served here): only the members 006 calls, writing
// attachments with PDFsharp and reading them with PdfPig.
using System.Collections.Generic;
using System.IO;
using PdfSharp.Pdf.IO;
using UglyToad.PdfPig;

namespace SoliteaPdf
{
    /// <summary>A file embedded in a PDF: its name and its bytes.</summary>
    public class PdfAttachment
    {
        public string FileName;
        public byte[] Data;
    }

    public static class PdfUtils
    {
        /// <summary>Writes source with the attachments embedded, each under its FileName, to destination.</summary>
        public static void AddAttachments(string source, string destination, PdfAttachment[] attachments)
        {
            using (var document = PdfReader.Open(source, PdfDocumentOpenMode.Modify))
            {
                foreach (PdfAttachment attachment in attachments)
                    document.AddEmbeddedFile(attachment.FileName, new MemoryStream(attachment.Data));
                document.Save(destination);
            }
        }

        /// <summary>The files embedded in the PDF.</summary>
        public static IEnumerable<PdfAttachment> GetPdfAttachments(string source)
        {
            var attachments = new List<PdfAttachment>();
            using (var document = PdfDocument.Open(source))
            {
                if (document.Advanced.TryGetEmbeddedFiles(out var files))
                    foreach (var file in files)
                        attachments.Add(new PdfAttachment { FileName = file.Name, Data = file.Bytes.ToArray() });
            }
            return attachments;
        }
    }
}
