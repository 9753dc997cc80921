// Stand-in for the Xceed.Words.NET library (not served here): only the members 006 calls,
// doing the work on DocumentFormat.OpenXml.
using System;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Xceed.Words.NET
{
    /// <summary>A .docx file loaded into memory; SaveAs writes the changed copy.</summary>
    public class DocX : IDisposable
    {
        readonly MemoryStream data = new MemoryStream();
        readonly WordprocessingDocument document;

        DocX(string fileName)
        {
            byte[] bytes = File.ReadAllBytes(fileName);
            data.Write(bytes, 0, bytes.Length);
            document = WordprocessingDocument.Open(data, true);
        }

        public static DocX Load(string filename) => new DocX(filename);

        /// <summary>Replaces the text in every paragraph, also where Word split it over several runs.</summary>
        public void ReplaceText(string searchValue, string newValue)
        {
            foreach (Paragraph paragraph in document.MainDocumentPart.Document.Descendants<Paragraph>())
            {
                var texts = paragraph.Descendants<Text>().ToList();
                string all = string.Concat(texts.Select(t => t.Text));
                if (texts.Count == 0 || !all.Contains(searchValue)) continue;
                texts[0].Text = all.Replace(searchValue, newValue);
                texts[0].Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve;
                foreach (Text text in texts.Skip(1)) text.Text = "";
            }
        }

        public void SaveAs(string filename)
        {
            document.Save();
            document.Dispose();
            File.WriteAllBytes(filename, data.ToArray());
        }

        public void Dispose()
        {
            document.Dispose();
            data.Dispose();
        }
    }
}
