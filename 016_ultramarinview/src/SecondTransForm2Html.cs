/*
 * Turns an intermediate XML file into an HTML string with Saxon. The constructor chooses a
 * stylesheet path from the layout number, compiles the stylesheet, applies it to the file and
 * keeps the serialized output; getHtmlAsString only returns that stored string. All the work
 * happens in the constructor, so each file needs a new instance, and no object exists if
 * compiling, reading or transforming fails.
 */
using System;
using System.IO;
using System.Text;
using Saxon.Api;

namespace ultramarinview
{
    /// <summary>
    /// The second XSLT step: the intermediate XR file to HTML, with the layout chosen by number:
    /// FileManager.iKOSIT_LAYOUT, iCEN_LAYOUT, iCUSTOM_LAYOUT_FROM_INSTALLATION_DIRECTORY (under
    /// Resources/xsl/custom) or iCUSTOM_LAYOUT_FROM_USER_DIRECTORY (under the user's application
    /// data). A failure is thrown to the caller.
    /// </summary>
    public class SecondTransForm2Html
    {
        private readonly string m_Html;

        public SecondTransForm2Html(string p_IntermediateFile, int p_iLayout)
        {
            string xsl;
            // Any number other than the three listed, iKOSIT_LAYOUT included, falls to the default
            // kosit stylesheet.
            switch (p_iLayout)
            {
                case FileManager.iCEN_LAYOUT:
                    // The relative paths resolve against the process's current directory when
                    // FileInfo builds the full path, not necessarily against the program's folder.
                    xsl = "./Resources/xsl/cen/xrechnung-html.xsl";
                    break;
                case FileManager.iCUSTOM_LAYOUT_FROM_INSTALLATION_DIRECTORY:
                    xsl = "./Resources/xsl/custom/xrechnung-html.xsl";
                    break;
                case FileManager.iCUSTOM_LAYOUT_FROM_USER_DIRECTORY:
                    // The application data folder and the sub-path constant are joined by plain
                    // concatenation, with no separator added.
                    xsl = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + FileManager.FILE_SUB_PATH_OF_CUSTOM_LAYOUT_IN_USER_DIRECTORY;
                    break;
                default:
                    xsl = "./Resources/xsl/kosit/xrechnung-html.xsl";
                    break;
            }
            LocalLogger.log("SecondTransForm2Html " + p_IntermediateFile + " with " + xsl);

            Processor processor = new Processor();
            // Compiling from an absolute file URI gives the stylesheet a base URI, so its includes
            // and imports resolve relative to its own folder.
            Xslt30Transformer transformer = processor.NewXsltCompiler().Compile(new Uri(new FileInfo(xsl).FullName)).Load30();
            // The 100000-character capacity only presizes the buffer; longer output still grows
            // it.
            StringWriter html = new StringWriter(new StringBuilder(100000));
            Serializer serializer = processor.NewSerializer();
            serializer.SetOutputWriter(html);
            using (Stream intermediate = File.OpenRead(p_IntermediateFile))
            {
                // The using block closes the input file once the transform finishes, even when it
                // throws.
                transformer.ApplyTemplates(intermediate, serializer);
            }
            m_Html = html.ToString();
        }

        public string getHtmlAsString()
        {
            return m_Html;
        }
    }
}
