/*
 * Connects a JAXP DocumentBuilder to the host's entity handling: SetEntityResolver installs one
 * shared resolver instance and a new error handler on the builder. When the parser asks for an
 * entity, the resolver asks XPEJavaLayer for a local file path and hands the parser that file as a
 * URL-based InputSource. A null or empty answer returns null, so the parser falls back to its own
 * resolution. Entity and DTD boundary calls are forwarded to XPEJavaLayer unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.net;
using javax.xml.parsers;
using org.xml.sax;

[Implements(new string[] { "org.xml.sax.ext.EntityResolver2" }), Modifiers(Modifiers.Super)]
internal class XPEResolver : java.lang.Object, org.xml.sax.ext.EntityResolver2, org.xml.sax.EntityResolver
{
	// Prints each parse problem's stack trace and does not rethrow, so warnings and recoverable
	// errors do not end the parse.
	[Modifiers(Modifiers.Super)]
	internal class ResolverErrorHandler : java.lang.Object, org.xml.sax.ErrorHandler
	{
		[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(47)]
		internal ResolverErrorHandler()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "org.xml.sax.SAXException" }), LineNumberTable(new byte[] { 0, 104 })]
		public virtual void error(SAXParseException ex)
		{
			Throwable.instancehelper_printStackTrace(ex);
		}

		[MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "org.xml.sax.SAXException" }), LineNumberTable(new byte[] { 4, 104 })]
		public virtual void fatalError(SAXParseException ex)
		{
			Throwable.instancehelper_printStackTrace(ex);
		}

		[MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "org.xml.sax.SAXException" }), LineNumberTable(new byte[] { 9, 104 })]
		public virtual void warning(SAXParseException ex)
		{
			Throwable.instancehelper_printStackTrace(ex);
		}
	}

	private static XPEResolver m_xpeResolver;

	// Lazily created and private, so SetEntityResolver is the only place the instance is handed
	// out.
	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 16, 103, 138 })]
	private static XPEResolver GetInstance()
	{
		if (XPEResolver.m_xpeResolver == null)
		{
			XPEResolver.m_xpeResolver = new XPEResolver();
		}
		return XPEResolver.m_xpeResolver;
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 22, 136 })]
	private XPEResolver()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 159, 186, 102, 135, 237, 79 })]
	public static void SetEntityResolver(DocumentBuilder db)
	{
		XPEResolver instance = GetInstance();
		db.setEntityResolver(instance);
		db.setErrorHandler(new XPEResolver.ResolverErrorHandler());
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 29, 141, 139, 159, 17, 97, 198 })]
	public virtual InputSource resolveEntity(string publicId, string systemID)
	{
		// A null or empty path means no mapping. A path such as /dtd/topic.dtd becomes the system
		// ID file:/dtd/topic.dtd, and File.toURI first makes a relative path absolute against the
		// working directory.
		string text = XPEJavaLayer.GetInstance().ResolveEntity(publicId, systemID);
		if (text != null && !java.lang.String.instancehelper_isEmpty(text))
		{
			try
			{
				return new InputSource(new File(text).toURI().toURL().toExternalForm());
			}
			catch (MalformedURLException ex)
			{
				// A malformed URL is logged, and the method falls through to return null.
				XPELogger.WriteStackToLog(ex);
			}
		}
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 44, 144, 139, 159, 17, 97, 198 })]
	public virtual InputSource resolveEntity(string name, string publicId, string baseURI, string systemId)
	{
		// Same mapping as the two-argument form, but the host handler also receives the entity
		// name and base URI.
		string text = XPEJavaLayer.GetInstance().ResolveEntity(name, publicId, baseURI, systemId);
		if (text != null && !java.lang.String.instancehelper_isEmpty(text))
		{
			try
			{
				return new InputSource(new File(text).toURI().toURL().toExternalForm());
			}
			catch (MalformedURLException ex)
			{
				XPELogger.WriteStackToLog(ex);
			}
		}
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 59, 109 })]
	public virtual void startEntity(string entName)
	{
		XPEJavaLayer.GetInstance().StartEntity(entName);
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 64, 109 })]
	public virtual void endEntity(string entName)
	{
		XPEJavaLayer.GetInstance().EndEntity(entName);
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 68, 111 })]
	public virtual void startDTD(string dtdName, string publicId, string systemId)
	{
		XPEJavaLayer.GetInstance().StartDTD(dtdName, publicId, systemId);
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 72, 108 })]
	public virtual void endDTD()
	{
		XPEJavaLayer.GetInstance().EndDTD();
	}

	// Returning null supplies no external subset for documents that lack a DOCTYPE.
	[Throws(new string[] { "org.xml.sax.SAXException", "java.io.IOException" })]
	public virtual InputSource getExternalSubset(string name, string baseURI)
	{
		return null;
	}
}
