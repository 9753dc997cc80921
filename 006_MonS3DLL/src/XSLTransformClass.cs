/*
 * Runs an XSLT transformation with Saxon, taking the stylesheet and the source XML each either
 * from a location or from text, and writing the result either to a file or back into OutputData.
 * Stylesheets compile through a resolver that repairs base URIs with a nested file URI. Text
 * inputs get the program path as their base, so relative references inside them still resolve. If
 * any step fails, the arguments and the compiler's collected errors are logged and the exception
 * is rethrown unchanged.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.IO;
using Saxon.Api;

namespace MonS3DLL
{
    class SaxonUriResolver : XmlUrlResolver
    {
        /// <summary>
        /// When the base URI's local path embeds a second file URI, everything up to and including
        /// that marker is dropped. For example, a path ending in \file:\C:\xsl\main.xsl becomes the
        /// base C:\xsl\main.xsl, and the relative URI is then resolved against it.
        /// </summary>
        public override Uri ResolveUri(Uri baseUri, string relativeUri)
        {
            if (baseUri.IsFile)
            {
                string LocalPath = baseUri.LocalPath;
                int index = LocalPath.IndexOf("file:\\");
                if (index != -1)
                {
                    baseUri = new Uri(LocalPath.Substring(index + "file:\\".Length), UriKind.Absolute);
                }
            }
            return base.ResolveUri(baseUri, relativeUri);
        }
    }

    class XSLTransformClass
    {

        public static void Transform(bool XMLIsFile, string XMLData, bool XSLIsFile, string XSLData, bool OutputIsFile, ref string OutputData)
        {
            // Declared outside the try so the catch block can read its error list. It stays null
            // if creating the processor or compiler fails.
            XsltCompiler Compiler = null;
            try
            {
                Processor Proc = new Processor();

                Compiler = Proc.NewXsltCompiler();
                Compiler.XmlResolver = new SaxonUriResolver();

                XsltTransformer Transformer;
                if (XSLIsFile)
                {
                    Transformer = Compiler.Compile(new Uri(XSLData, UriKind.Absolute)).Load();
                }
                else
                {
                    // Stylesheet text has no location of its own, so its imports and includes
                    // resolve against the program path.
                    Compiler.BaseUri = new Uri(GlobalsClass.programPath, UriKind.Absolute);
                    using (StringReader SR = new StringReader(XSLData))
                    {
                        Transformer = Compiler.Compile(SR).Load();
                    }
                }
                
                if (XMLIsFile)
                {
                    Transformer.InitialContextNode = Proc.NewDocumentBuilder().Build(new Uri(XMLData));
                }
                else
                {
                    DocumentBuilder DB = Proc.NewDocumentBuilder();
                    // XML text likewise gets the program path as its base for relative references.
                    DB.BaseUri = new Uri(GlobalsClass.programPath, UriKind.Absolute);
                    using (StringReader SR = new StringReader(XMLData))
                    {
                        Transformer.InitialContextNode = DB.Build(SR);
                    }
                }

                Serializer Serializer = Proc.NewSerializer();

                // In file mode OutputData holds the target path, and an existing file is
                // truncated. Otherwise OutputData is replaced by the result text.
                if (OutputIsFile)
                {
                    using (FileStream FS = File.Open(OutputData, FileMode.Create, FileAccess.Write))
                    using (StreamWriter SW = new StreamWriter(FS, Encoding.UTF8))
                    {
                        Serializer.SetOutputWriter(SW);
                        Transformer.Run(Serializer);
                    }
                }
                else
                {
                    using (StringWriter SW = new StringWriter())
                    {
                        Serializer.SetOutputWriter(SW);
                        Transformer.Run(Serializer);
                        OutputData = SW.ToString();
                    }
                }
            }
            catch
            {
                // Any failure while logging is swallowed, so the rethrow below still delivers the
                // original exception.
                try
                {
                    GlobalsClass.Log("XSLTransformClass.Transform(" +
                                     "XMLIsFile=" + XMLIsFile.ToString() +
                                     ", XMLData=" + XMLData +
                                     ", XSLIsFile=" + XSLIsFile.ToString() +
                                     ", XSLData=" + XSLData.ToString() +
                                     ", OutputIsFile=" + OutputIsFile.ToString() +
                                     ", OutputData=" + OutputData +
                                     ", GlobalsClass.programPath=" + GlobalsClass.programPath);
                    if (Compiler != null)
                    {
                        // Each error or warning gathered during compilation is logged on its own
                        // line with position and code.
                        foreach (StaticError Err in Compiler.ErrorList)
                        {
                            GlobalsClass.Log("Module: " + Err.ModuleUri +
                                             ", Line: " + Err.LineNumber.ToString() +
                                             ", Column: " + Err.ColumnNumber.ToString() +
                                             ", IsWarning: " + Err.IsWarning.ToString() +
                                             ", Code: " + Err.ErrorCode?.ToString() +
                                             ", Message: " + Err.Message);
                        }
                    }
                }
                catch
                { }
                throw;
            }
        }
    }
}
