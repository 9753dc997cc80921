using System;
using System.Text;
using Saxon.Api;
using System.IO;

namespace YAMJ_To_Mede8er
{
    /// <summary>
    /// Provides XML transform functionality. Uses SaxonHE via 
    /// saxon9he-api.dll.
    /// </summary>
    public class XmlTransformer : IDisposable
    {
        /// <summary>
        /// One compiled stylesheet is reused for every file. Parameters set once stay in force for
        /// all later transforms.
        /// </summary>
        Processor _processor;
        XsltTransformer _transformer;

        /// <summary>
        /// Constructor. Create our XSLT object and compile the XSL transform.
        /// </summary>
        /// <param name="xslFile"></param>
        public XmlTransformer(string xslFile)
        {
            _processor = new Processor();
            XsltCompiler comp = _processor.NewXsltCompiler();
            _transformer = comp.Compile(new Uri(xslFile)).Load();
        }

        /// <summary>
        /// Set an XSL parameter which will be added to the transormation
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetXslParameter(string key, string value)
        {
            // Parameter names have no namespace, and values are always passed as strings.
            _transformer.SetParameter(new QName("", "", key), new XdmAtomicValue(value));
        }

        /// <summary>
        /// Given a YAMJ xml file, transform the xml to HTML.
        /// </summary>
        /// <param name="xmlFile"></param>
        /// <returns></returns>
        public StringBuilder ProcessXmlFile(string xmlFile)
        {
            XdmNode input = _processor.NewDocumentBuilder().Build(new Uri(xmlFile));
            // The context node is shared state that each call replaces, so calls on one instance
            // must not overlap.
            _transformer.InitialContextNode = input;

            StringBuilder transformedText = new StringBuilder();

            using (StringWriter outputWriter = new StringWriter(transformedText))
            {
                Serializer serializer = new Serializer();
                serializer.SetOutputWriter(outputWriter);
                _transformer.Run(serializer);
            }

            return transformedText;
        }

        /// <summary>
        /// IDisopsable implementiation. Cleanup out XSLT transformer.
        /// </summary>
        public void Dispose()
        {
            // Dispose only drops the references; any later call on this instance fails on null.
            _transformer = null;
            _processor = null;
        }
    }
}
