/*
 * Parses an XML file into a DOM document. The builder is handed to XPEResolver before parsing, and
 * the root element is normalized afterwards. Any Java exception is logged and turned into a null
 * result.
 */
using System;
using java.io;
using javax.xml.parsers;
using org.w3c.dom;
using java.lang;
using IKVM.Attributes;
using IKVM.Runtime;

public class XPEDocumentBuilder : java.lang.Object
{
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [LineNumberTable(new byte[] { 159, 180, 134, 103, 135, 134, 104, 107, 158, 98, 135 })]
    public static Document GetDocumentBuilder(File inputFile)
    {
        Document result;
        try
        {
            DocumentBuilderFactory documentBuilderFactory = DocumentBuilderFactory.newInstance();
            DocumentBuilder docBuilder = documentBuilderFactory.newDocumentBuilder();
            documentBuilderFactory.setValidating(true);
            // Registered before parse so that entity handling applies to this document.
            XPEResolver.SetEntityResolver(docBuilder);
            Document doc = docBuilder.parse(inputFile);
            // Normalizing merges adjacent text nodes and drops empty ones under the root, so text
            // reads as single nodes.
            doc.getDocumentElement().normalize();
            result = doc;
        }
        catch (System.Exception ex)
        {
            // Converts the caught .NET exception to its Java form; null means it is not a
            // java.lang.Exception, so it is rethrown.
            java.lang.Exception exception2 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
            if ((object)exception2 == null)
            {
                throw;
            }

            java.lang.Exception exception = exception2;
            XPELogger.WriteStackToLog(exception);
            // Callers receive null for a missing file or malformed XML and must check for it.
            result = null;
        }

        return result;
    }

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [LineNumberTable(34)]
    public XPEDocumentBuilder()
        : base()
    {
    }
}
