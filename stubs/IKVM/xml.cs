// Stand-in for the W3C DOM, SAX, JAXP parser and XPath classes of the IKVM class library that 003 calls, which no
// registry here serves. Only the members 003 uses, doing the work on System.Xml: XmlDocument with DTD processing
// (so DTD default attributes appear), XPath 1.0 through SelectNodes, and the DOCTYPE's external DTD resolution handed
// to the caller's SAX EntityResolver.
using System;
using System.IO;
using System.Xml;

namespace org.w3c.dom
{
    public interface Node
    {
        short getNodeType();
        string getNodeName();
        string getTextContent();
        Node getFirstChild();
        NodeList getChildNodes();
        void normalize();
    }

    public interface Element : Node
    {
        string getAttribute(string name);
        bool hasAttribute(string name);
        string getTagName();
    }

    public interface Document : Node
    {
        Element getDocumentElement();
        NodeList getElementsByTagName(string name);
    }

    public interface NodeList
    {
        int getLength();
        Node item(int index);
    }

    /// <summary>One System.Xml node seen through the DOM interfaces.</summary>
    class DomNode : java.lang.Object, Element, Document
    {
        internal readonly XmlNode Node;
        DomNode(XmlNode node) { Node = node; }

        internal static DomNode Wrap(XmlNode node) => node == null ? null : new DomNode(node);

        /// <summary>Java's node types: whitespace text is a text node (3), as any text is.</summary>
        public short getNodeType()
        {
            switch (Node.NodeType)
            {
                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace:
                    return 3;
                default:
                    return (short)Node.NodeType;
            }
        }

        public string getNodeName() => Node.Name;
        public string getTextContent() => Node is XmlDocument ? null : Node.InnerText;
        public Node getFirstChild() => Wrap(Node.FirstChild);
        public NodeList getChildNodes() => new DomNodeList(Node.ChildNodes);
        public void normalize() => Node.Normalize();
        public string getAttribute(string name) => ((XmlElement)Node).GetAttribute(name);
        public bool hasAttribute(string name) => ((XmlElement)Node).HasAttribute(name);
        public string getTagName() => ((XmlElement)Node).Name;
        public Element getDocumentElement() => Wrap(((XmlDocument)Node).DocumentElement);
        public NodeList getElementsByTagName(string name) => new DomNodeList(((XmlDocument)Node).GetElementsByTagName(name));
    }

    class DomNodeList : java.lang.Object, NodeList
    {
        readonly XmlNodeList nodes;
        internal DomNodeList(XmlNodeList nodes) { this.nodes = nodes; }
        public int getLength() => nodes == null ? 0 : nodes.Count;
        public Node item(int index) => nodes == null || index < 0 || index >= nodes.Count ? null : DomNode.Wrap(nodes[index]);
    }
}

namespace org.xml.sax
{
    public class InputSource : java.lang.Object
    {
        internal readonly string SystemId;
        public InputSource(string systemId) { SystemId = systemId; }
    }

    public interface EntityResolver
    {
        InputSource resolveEntity(string publicId, string systemId);
    }

    public interface ErrorHandler
    {
        void warning(SAXParseException exception);
        void error(SAXParseException exception);
        void fatalError(SAXParseException exception);
    }

    public class SAXException : java.lang.Exception
    {
        public SAXException(string message, Exception cause) : base(message, cause) { }
    }

    public class SAXParseException : SAXException
    {
        public SAXParseException(string message, Exception cause) : base(message, cause) { }
    }
}

namespace org.xml.sax.ext
{
    public interface EntityResolver2 : EntityResolver
    {
        InputSource getExternalSubset(string name, string baseURI);
        InputSource resolveEntity(string name, string publicId, string baseURI, string systemId);
    }
}

namespace javax.xml.@namespace
{
    public class QName : java.lang.Object
    {
        internal readonly string LocalPart;
        public QName(string namespaceURI, string localPart) { LocalPart = localPart; }
    }
}

namespace javax.xml.parsers
{
    using org.xml.sax;

    public class DocumentBuilderFactory : java.lang.Object
    {
        public static DocumentBuilderFactory newInstance() => new DocumentBuilderFactory();
        public DocumentBuilder newDocumentBuilder() => new DocumentBuilder();
        public void setValidating(bool validating) { }
    }

    public class DocumentBuilder : java.lang.Object
    {
        EntityResolver entityResolver;
        ErrorHandler errorHandler;

        public void setEntityResolver(EntityResolver resolver) { entityResolver = resolver; }
        public void setErrorHandler(ErrorHandler handler) { errorHandler = handler; }

        /// <summary>
        /// Parses with the DTD read and its default attributes applied. A missing file gives FileNotFoundException;
        /// an XML error is reported to the error handler and thrown as SAXParseException.
        /// </summary>
        public org.w3c.dom.Document parse(java.io.File file)
        {
            string path = file.getAbsolutePath();
            if (!File.Exists(path))
                throw new java.io.FileNotFoundException(path + " (No such file or directory)");
            var resolver = new SaxResolver(entityResolver);
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = resolver };
            var document = new XmlDocument { PreserveWhitespace = true };
            try
            {
                // The DOCTYPE's ids as written, read first with no DTD loaded: the parse gives the resolver only URIs.
                using (var reader = XmlReader.Create(path, new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null }))
                    while (reader.Read() && reader.NodeType != XmlNodeType.Element)
                        if (reader.NodeType == XmlNodeType.DocumentType)
                            resolver.SetDocType(reader.GetAttribute("PUBLIC"), reader.GetAttribute("SYSTEM"));
                using (var reader = XmlReader.Create(path, settings))
                    document.Load(reader);
            }
            catch (Exception e) when (e is XmlException || e is IOException || e is UriFormatException)
            {
                if (e is FileNotFoundException || e is DirectoryNotFoundException)
                    throw new java.io.FileNotFoundException(e.Message);
                var error = new SAXParseException(e.Message, e);
                errorHandler?.fatalError(error);
                throw error;
            }
            return org.w3c.dom.DomNode.Wrap(document);
        }
    }

    /// <summary>
    /// The external DTD of the DOCTYPE is asked of the SAX entity resolver first, with its public id, its system id as
    /// written and the document's URI; other entities, and what the resolver leaves, are read from local files, and
    /// nothing is fetched over the network.
    /// </summary>
    class SaxResolver : XmlUrlResolver
    {
        readonly EntityResolver resolver;
        string publicId, systemId;
        bool docTypePending;
        public SaxResolver(EntityResolver resolver) { this.resolver = resolver; }

        internal void SetDocType(string publicId, string systemId)
        {
            this.publicId = publicId;
            this.systemId = systemId;
            docTypePending = systemId != null;
        }

        /// <summary>System.Xml asks for the DTD's public id as a URI first, then for its system id.</summary>
        public override Uri ResolveUri(Uri baseUri, string relativeUri)
        {
            if (!docTypePending || relativeUri != (publicId ?? systemId))
                return base.ResolveUri(baseUri, relativeUri);
            docTypePending = false;
            InputSource source = null;
            if (resolver is org.xml.sax.ext.EntityResolver2 resolver2)
                source = resolver2.resolveEntity("[dtd]", publicId, baseUri?.AbsoluteUri, systemId);
            else if (resolver != null)
                source = resolver.resolveEntity(publicId, base.ResolveUri(baseUri, systemId).AbsoluteUri);
            return source == null ? base.ResolveUri(baseUri, systemId) : new Uri(source.SystemId);
        }

        public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
        {
            if (!absoluteUri.IsFile)
                throw new java.io.IOException("not fetched: " + absoluteUri.AbsoluteUri);
            return File.OpenRead(absoluteUri.LocalPath);
        }
    }
}

namespace javax.xml.xpath
{
    using javax.xml.@namespace;

    public static class XPathConstants
    {
        public static readonly QName NODESET = new QName("http://www.w3.org/1999/XSL/Transform", "NODESET");
    }

    public class XPathFactory : java.lang.Object
    {
        public static XPathFactory newInstance() => new XPathFactory();
        public XPath newXPath() => new XPath();
    }

    public class XPath : java.lang.Object
    {
        public XPathExpression compile(string expression) => new XPathExpression(expression);
    }

    public class XPathExpression : java.lang.Object
    {
        readonly string expression;
        internal XPathExpression(string expression) { this.expression = expression; }

        /// <summary>Only NODESET is asked for; with no context item the result is an empty list.</summary>
        public object evaluate(object item, QName returnType)
        {
            var node = (item as org.w3c.dom.DomNode)?.Node;
            return new org.w3c.dom.DomNodeList(node?.SelectNodes(expression));
        }
    }
}
