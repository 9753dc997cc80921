/*
 * Runs an XSLT transformation with Saxon and returns the serialized result as an in-memory stream
 * positioned at its start. One overload loads the source document and the stylesheet from URIs.
 * The other reads both from streams and takes a base URI so relative references can be resolved.
 * Both create a new Processor per call and throw a generic Exception when stylesheet compilation
 * records any error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Saxon.Api;

namespace Weltador.Ledger.Client.Validations
{
    public class XSLTransform
    {
        public Stream Transform(Uri xmluri, Uri xsluri)
        {
            Processor proc = new Processor();
            DocumentBuilder db = proc.NewDocumentBuilder();

            XdmNode xml = db.Build(xmluri);
            XsltCompiler comp = proc.NewXsltCompiler();

            // Collecting compile errors in a list lets the code test for problems after Compile
            // returns. The list contents are not copied into the thrown message.
            comp.ErrorList = new List<Exception>();
            XsltExecutable exec = comp.Compile(xsluri);
            if (comp.ErrorList.Count != 0)
            {
                throw new Exception("Exception loading xsl!");
            }

            XsltTransformer trans = exec.Load();
            trans.InitialContextNode = xml;

            Serializer serializer = new Serializer();

            MemoryStream XslResponse = new MemoryStream();
            serializer.SetOutputStream(XslResponse);
            trans.Run(serializer);

            // Rewinds the stream so the caller reads the output from the beginning; otherwise a
            // read would start at the end and find nothing.
            XslResponse.Position = 0;

            return XslResponse;
        }

        public Stream Transform(Stream xmlstream, Stream xslstream, string baseUri)
        {
            Processor proc = new Processor();
            DocumentBuilder db = proc.NewDocumentBuilder();
            // A stream has no location of its own, so the base URI gives the parsed document one
            // for resolving relative references.
            db.BaseUri = new Uri(baseUri);

            XdmNode xml = db.Build(xmlstream);
            XsltCompiler comp = proc.NewXsltCompiler();

            comp.ErrorList = new List<Exception>();
            // Lets the stylesheet load the files it imports or includes through URLs.
            comp.XmlResolver = new XmlUrlResolver();
            XsltExecutable exec = comp.Compile(xslstream);
            if (comp.ErrorList.Count != 0)
            {
                throw new Exception("Exception loading xsl!");
            }

            XsltTransformer trans = exec.Load();
            trans.InitialContextNode = xml;

            Serializer serializer = new Serializer();

            MemoryStream XslResponse = new MemoryStream();
            serializer.SetOutputStream(XslResponse);
            trans.Run(serializer);

            XslResponse.Position = 0;

            return XslResponse;
        }
    }
}
