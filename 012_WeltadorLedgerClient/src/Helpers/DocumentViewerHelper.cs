using System.Diagnostics;
using System.IO;
using System.Xml.Xsl;

namespace Weltador.Ledger.Client.Helpers
{
    public static class DocumentViewerHelper
    {
        /// <summary>
        /// Shows a ledger XML as HTML: the stylesheet of its file type (yevmiye, kebir, berat or
        /// defterraporu.xslt, which OpenFile copies beside it) writes "file.html", which is then
        /// opened with the program the system associates with HTML.
        /// </summary>
        public static void OpenDocument(string xmlFile, string fileType)
        {
            string stylesheet;
            switch (fileType)
            {
                case "YEVMIYE_DEFTERI": stylesheet = "yevmiye.xslt"; break;
                case "KEBIR_DEFTERI": stylesheet = "kebir.xslt"; break;
                case "DEFTER_RAPORU": stylesheet = "defterraporu.xslt"; break;
                default: stylesheet = "berat.xslt"; break;
            }
            var transform = new XslCompiledTransform();
            transform.Load(Path.Combine(Path.GetDirectoryName(xmlFile), stylesheet));
            string htmlFile = xmlFile + ".html";
            transform.Transform(xmlFile, htmlFile);
            Process.Start(htmlFile);
        }
    }
}
