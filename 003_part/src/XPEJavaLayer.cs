/*
 * A lazily created singleton sits between the XML code and a host-supplied IEntityResolver. Entity
 * resolution, entity and DTD boundary callbacks and string decoding are forwarded to that handler,
 * and they become no-ops or return null while no handler is set. It also exposes entry points that
 * run the XPEDependencyWalker and XPEElementInfoGetter singletons and log any Java exception
 * through XPELogger instead of throwing it. SetFMXPEJavaHandler needs to run before parsing or
 * path decoding, because XPEResolver and XPEDependencyWalkerHelper.FilePathDecode both go through
 * this instance.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.util;

[Modifiers(Modifiers.Public), LineNumberTable(13)]
public class XPEJavaLayer : java.lang.Object
{
	/// <summary>
	/// Set only by SetFMXPEJavaHandler and read by GetFMXSLTJavaHandler; every forwarding method
	/// checks it for null first.
	/// </summary>
	private IEntityResolver m_fmXPEJavaHandler;

	private static XPEJavaLayer m_xpeJavaLayer;

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 159, 184, 136 })]
	private XPEJavaLayer()
	{
	}

	/// <summary>
	/// Creates the instance on the first call; the private constructor leaves the handler null
	/// until SetFMXPEJavaHandler runs.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 159, 177, 103, 170 })]
	public static XPEJavaLayer GetInstance()
	{
		if (XPEJavaLayer.m_xpeJavaLayer == null)
		{
			XPEJavaLayer.m_xpeJavaLayer = new XPEJavaLayer();
		}
		return XPEJavaLayer.m_xpeJavaLayer;
	}

	public virtual IEntityResolver GetFMXSLTJavaHandler()
	{
		return m_fmXPEJavaHandler;
	}

	public virtual void SetFMXPEJavaHandler(IEntityResolver fmXPEJavaHandler)
	{
		m_fmXPEJavaHandler = fmXPEJavaHandler;
	}

	/// <summary>
	/// XPEResolver treats a null return as no mapping, whether no handler is set or the handler
	/// itself returns null.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 5, 104, 144 })]
	public virtual string ResolveEntity(string publicId, string systemId)
	{
		if (this.m_fmXPEJavaHandler != null)
		{
			return this.m_fmXPEJavaHandler.ResolveEntity(publicId, systemId);
		}
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 12, 104, 147 })]
	public virtual string ResolveEntity(string name, string publicId, string baseURI, string systemId)
	{
		if (this.m_fmXPEJavaHandler != null)
		{
			return this.m_fmXPEJavaHandler.ResolveEntity(name, publicId, baseURI, systemId);
		}
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 19, 104, 110 })]
	public virtual void StartEntity(string name)
	{
		// Boundary callbacks are dropped silently while no handler is set.
		if (this.m_fmXPEJavaHandler != null)
		{
			this.m_fmXPEJavaHandler.StartEntity(name);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 24, 104, 110 })]
	public virtual void EndEntity(string name)
	{
		if (this.m_fmXPEJavaHandler != null)
		{
			this.m_fmXPEJavaHandler.EndEntity(name);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 29, 104, 112 })]
	public virtual void StartDTD(string name, string publicId, string systemId)
	{
		if (this.m_fmXPEJavaHandler != null)
		{
			this.m_fmXPEJavaHandler.StartDTD(name, publicId, systemId);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 34, 104, 109 })]
	public virtual void EndDTD()
	{
		if (this.m_fmXPEJavaHandler != null)
		{
			this.m_fmXPEJavaHandler.EndDTD();
		}
	}

	/// <summary>
	/// With no handler set this returns null, and XPEDependencyWalkerHelper.FilePathDecode passes
	/// that null on unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 39, 104, 111 })]
	public virtual string FMDecodeString(string path)
	{
		if (this.m_fmXPEJavaHandler != null)
		{
			return this.m_fmXPEJavaHandler.FMDecodeString(path);
		}
		return null;
	}

	/// <summary>
	/// Any Java exception from the walk is logged and replaced by a new empty LinkedList; an
	/// exception that does not map to a Java exception is rethrown.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 45, 102, 159, 5, 97, 134 }), Signature("(Ljava/lang/String;Ljava/lang/String;I)Ljava/util/List<LXPEDependencyNode;>;")]
	public virtual List GetXmlDependencyList(string xmlFilepath, string logFilepath, int depModeFlag)
	{
		try
		{
			XPEDependencyWalker instance = XPEDependencyWalker.getInstance();
			return instance.GetXmlFileDependencyList(xmlFilepath, logFilepath, depModeFlag);
		}
		catch (System.Exception ex)
		{
			java.lang.Exception ex2 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
			if (ex2 == null)
			{
				throw;
			}
			java.lang.Exception e = ex2;
			XPELogger.WriteStackToLog(e);
		}
		return XPEdependentsDataStore.GetEmptyDepNodeList();
	}

	/// <summary>
	/// Unlike GetXmlDependencyList, a failure here yields null rather than an empty collection.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 56, 102, 159, 4, 97, 134 }), Signature("(Ljava/lang/String;Ljava/lang/String;Z)Ljava/util/Map<Ljava/lang/String;Ljava/util/List<LElementInfo;>;>;")]
	public virtual Map GetXmlDocElementsInfo(string xmlFilepath, string logFilepath, bool Elemsid)
	{
		try
		{
			XPEElementInfoGetter instance = XPEElementInfoGetter.getInstance();
			return instance.GetXmlFileElementsInfoList(xmlFilepath, logFilepath);
		}
		catch (System.Exception ex)
		{
			java.lang.Exception ex2 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
			if (ex2 == null)
			{
				throw;
			}
			java.lang.Exception e = ex2;
			XPELogger.WriteStackToLog(e);
		}
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 66, 136, 102, 127, 1, 98, 97, 134 })]
	public virtual Pair GetHrefElementText(string xmlFilepath, string href)
	{
		// Starts as a Pair of null and 0, which is what the caller gets if GetElementText throws a
		// Java exception.
		Pair result = new Pair(null, 0);
		try
		{
			XPEDependencyWalker instance = XPEDependencyWalker.getInstance();
			result = instance.GetElementText(xmlFilepath, href);
		}
		catch (System.Exception ex)
		{
			java.lang.Exception ex2 = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
			if (ex2 == null)
			{
				throw;
			}
			java.lang.Exception e = ex2;
			XPELogger.WriteStackToLog(e);
		}
		return result;
	}
}
