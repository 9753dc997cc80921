/*
 * Runs an XPath expression against a DOM document and returns the matching nodes. Any Java
 * exception is logged and turned into a null result.
 */
using System;
using java.io;
using javax.xml.parsers;
using org.w3c.dom;
using java.lang;
using javax.xml.xpath;
using IKVM.Attributes;
using IKVM.Runtime;
using _ByteCodeHelper = IKVM.Runtime.ByteCodeHelper;

public class XPathQueryUtil : java.lang.Object
{
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] { 159, 180, 107, 120, 156, 98, 135 })]
    public static NodeList GetNodesListfromXpathQuery(Document doc, string XPathString)
    {
        NodeList result;
        try
        {
            // A new XPath object is created on each call.
            XPath xpath = XPathFactory.newInstance().newXPath();
            // NODESET makes evaluate return a node list; for example, "//item" yields every item
            // element, and no match yields an empty list.
            result = (NodeList)xpath.compile(XPathString).evaluate(doc, XPathConstants.NODESET);
        }
        catch (System.Exception ex)
        {
            // Only Java exceptions are caught here; anything else is rethrown.
            java.lang.Exception exception2 = _ByteCodeHelper.MapException<java.lang.Exception>(ex, _ByteCodeHelper.MapFlags.None);
            if ((object)exception2 == null)
            {
                throw;
            }

            java.lang.Exception exception = exception2;
            XPELogger.WriteStackToLog(exception);
            // An invalid expression gives null rather than an empty list.
            result = null;
        }

        return result;

    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [LineNumberTable(34)]
    public XPathQueryUtil()
        : base()
    {
    }
}
