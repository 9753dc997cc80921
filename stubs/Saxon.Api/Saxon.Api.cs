// Stand-in for Saxon's .NET API (namespace Saxon.Api), which no registry here serves. Only the members that
// 006, 012, 016 and 018 call; the work is done by System.Xml.Xsl.XslCompiledTransform, so stylesheets are XSLT 1.0.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace Saxon.Api
{
    public class Processor
    {
        public XsltCompiler NewXsltCompiler() => new XsltCompiler();
        public DocumentBuilder NewDocumentBuilder() => new DocumentBuilder();
        public Serializer NewSerializer() => new Serializer();
        public Serializer NewSerializer(Stream output)
        {
            var serializer = new Serializer();
            serializer.SetOutputStream(output);
            return serializer;
        }
    }

    public class QName
    {
        public string Prefix { get; }
        public string Uri { get; }
        public string LocalName { get; }

        public QName(string prefix, string uri, string local)
        {
            Prefix = prefix;
            Uri = uri;
            LocalName = local;
        }

        public override string ToString() => string.IsNullOrEmpty(Prefix) ? LocalName : Prefix + ":" + LocalName;
    }

    public class XdmValue
    {
        internal virtual object Value => null;
    }

    public class XdmAtomicValue : XdmValue
    {
        readonly string value;
        public XdmAtomicValue(string value) { this.value = value; }
        internal override object Value => value;
        public override string ToString() => value;
    }

    /// <summary>A parsed document, with whitespace text kept as Saxon keeps it.</summary>
    public class XdmNode : XdmValue
    {
        internal readonly XPathDocument Document;
        internal XdmNode(XPathDocument document) { Document = document; }
        internal override object Value => Document.CreateNavigator();
    }

    /// <summary>A compile error of a stylesheet.</summary>
    public class StaticError : Exception
    {
        public StaticError(XsltException error) : base(error.Message, error)
        {
            ModuleUri = error.SourceUri;
            LineNumber = error.LineNumber;
            ColumnNumber = error.LinePosition;
        }

        public string ModuleUri { get; }
        public int LineNumber { get; }
        public int ColumnNumber { get; }
        /// <summary>
        /// IsWarning is fixed false in this stub, because only errors thrown by
        /// XslCompiledTransform.Load become a StaticError here; Saxon also reports warnings through
        /// its error list, and those have IsWarning true.
        /// </summary>
        public bool IsWarning => false;
        /// <summary>
        /// ErrorCode is always null in this stub, whereas Saxon gives each static error's code as a
        /// QName.
        /// </summary>
        public QName ErrorCode => null;
    }

    public class DocumentBuilder
    {
        public Uri BaseUri { get; set; }

        public XdmNode Build(Uri uri)
            => Build(XmlReader.Create(uri.AbsoluteUri, Settings));

        public XdmNode Build(Stream input) => Build(XmlReader.Create(input, Settings, BaseUri?.AbsoluteUri));

        public XdmNode Build(TextReader input) => Build(XmlReader.Create(input, Settings, BaseUri?.AbsoluteUri));

        static XdmNode Build(XmlReader reader)
        {
            using (reader)
                return new XdmNode(new XPathDocument(reader, XmlSpace.Preserve));
        }

        static XmlReaderSettings Settings => new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
    }

    public class XsltCompiler
    {
        public Uri BaseUri { get; set; }
        public XmlResolver XmlResolver { get; set; } = new XmlUrlResolver();
        /// <summary>Compile errors are added here as StaticError, and Compile then throws the first.</summary>
        public IList ErrorList { get; set; } = new List<StaticError>();

        public XsltExecutable Compile(Uri uri)
        {
            using (var reader = XmlReader.Create(uri.AbsoluteUri, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
                return Compile(reader);
        }

        public XsltExecutable Compile(TextReader input)
        {
            using (var reader = XmlReader.Create(input, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }, BaseUri?.AbsoluteUri))
                return Compile(reader);
        }

        public XsltExecutable Compile(Stream input)
        {
            using (var reader = XmlReader.Create(input, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }, BaseUri?.AbsoluteUri))
                return Compile(reader);
        }

        XsltExecutable Compile(XmlReader reader)
        {
            var transform = new XslCompiledTransform();
            try
            {
                transform.Load(reader, new XsltSettings(true, false), XmlResolver);
            }
            catch (XsltException error)
            {
                var staticError = new StaticError(error);
                ErrorList.Add(staticError);
                throw staticError;
            }
            return new XsltExecutable(transform, XmlResolver);
        }
    }

    public class XsltExecutable
    {
        internal readonly XslCompiledTransform Transform;
        internal readonly XmlResolver Resolver;

        internal XsltExecutable(XslCompiledTransform transform, XmlResolver resolver)
        {
            Transform = transform;
            Resolver = resolver;
        }

        public XsltTransformer Load() => new XsltTransformer(this);
        public Xslt30Transformer Load30() => new Xslt30Transformer(this);
    }

    public class XsltTransformer
    {
        readonly XsltExecutable executable;
        readonly XsltArgumentList arguments = new XsltArgumentList();

        internal XsltTransformer(XsltExecutable executable) { this.executable = executable; }

        public XdmNode InitialContextNode { get; set; }

        public void SetParameter(QName name, XdmValue value)
        {
            arguments.RemoveParam(name.LocalName, name.Uri ?? "");
            arguments.AddParam(name.LocalName, name.Uri ?? "", value.Value);
        }

        public void Run(Serializer destination) => destination.Write(executable, InitialContextNode.Document, arguments);
    }

    public class Xslt30Transformer
    {
        readonly XsltExecutable executable;

        internal Xslt30Transformer(XsltExecutable executable) { this.executable = executable; }

        public void ApplyTemplates(Stream input, Serializer destination) =>
            destination.Write(executable, new DocumentBuilder().Build(input).Document, null);
    }

    /// <summary>Where a transformation's result goes, written with the stylesheet's xsl:output settings.</summary>
    public class Serializer
    {
        TextWriter writer;
        Stream stream;

        public void SetOutputWriter(TextWriter writer) { this.writer = writer; stream = null; }
        public void SetOutputStream(Stream stream) { this.stream = stream; writer = null; }

        internal void Write(XsltExecutable executable, IXPathNavigable input, XsltArgumentList arguments)
        {
            var settings = executable.Transform.OutputSettings.Clone();
            settings.CloseOutput = false;
            if (settings.Encoding is System.Text.UTF8Encoding)
                settings.Encoding = new System.Text.UTF8Encoding(false);
            // Written as bytes first, so the XML declaration names the stylesheet's encoding, as Saxon writes it,
            // and not the encoding of the caller's TextWriter.
            var bytes = stream ?? new MemoryStream();
            using (var output = XmlWriter.Create(bytes, settings))
                executable.Transform.Transform(input, arguments, output, executable.Resolver);
            if (writer != null)
                writer.Write(settings.Encoding.GetString(((MemoryStream)bytes).ToArray()));
        }
    }
}
