/*
 * Static helpers for walking a document's references to other files: they classify a reference
 * string, resolve it against the referencing document's folder, look files up in a File-keyed map,
 * build XPEDependencyNode entries and filter them by a bit-flag mode. Resolution ends in
 * FilePathDecode, which goes through the XPEJavaLayer singleton, so that layer's handler must be
 * set first. Most failures are logged through XPELogger and give null instead of being thrown.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;
using java.lang;
using java.net;
using java.util;
using org.w3c.dom;

[Modifiers(Modifiers.Public), LineNumberTable(40)]
public class XPEDependencyWalkerHelper : java.lang.Object
{
	private const int EXCLUDE_GRAPHICS_DEPENDENCIES = 1;

	private const int EXCLUDE_TEXT_INSET_DEPENDENCIES = 2;

	private const int EXCLUDE_OLE_DEPENDENCIES = 4;

	private const int EXCLUDE_XREF_DEPENDENCIES = 8;

	private const int EXCLUDE_NONE = 16;

	private const int EXCLUDE_CONREF_DEPENDENCIES = 32;

	[Signature("Ljava/util/List<LPair;>;")]
	private static List emptyList;

	/// <summary>
	/// guessContentTypeFromStream reads the first bytes and needs mark/reset, which
	/// BufferedInputStream supplies; only an exact application/xml guess counts, and an
	/// unrecognised type gives null and so false.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.io.IOException" }), LineNumberTable(new byte[] { 73, 113, 103, 102, 99, 98 })]
	public static bool FileTypeIsXml(File inputFile)
	{
		BufferedInputStream in2 = new BufferedInputStream(new FileInputStream(inputFile));
		string contentType = URLConnection.guessContentTypeFromStream(in2);
		((InputStream)in2).close();
		if (contentType == null)
		{
			return false;
		}
		return java.lang.String.instancehelper_equals(contentType, "application/xml");
	}

	/// <summary>
	/// Checks only the canonical path's extension, case-insensitively, so a.SVG matches and the
	/// file's content is never read.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining), Throws(new string[] { "java.io.IOException" }), LineNumberTable(new byte[] { 82, 103, 131, 103, 142 })]
	public static bool FileTypeIsSvg(File inputFile)
	{
		string canonicalPath = inputFile.getCanonicalPath();
		if (canonicalPath != null)
		{
			string text = java.lang.String.instancehelper_toLowerCase(canonicalPath);
			return java.lang.String.instancehelper_endsWith(text, ".svg");
		}
		return false;
	}

	/// <summary>
	/// Java split drops trailing empty parts, so the part before the last # is returned:
	/// a.xml#topic gives a.xml, a#b#c gives b, and a.xml# is returned unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 104, 108, 101, 103 })]
	public static string GetNodeNameAfterSlicing(string nodeValue)
	{
		string[] fileRef = java.lang.String.instancehelper_split(nodeValue, "#");
		if (fileRef.Length > 1)
		{
			return fileRef[fileRef.Length - 2];
		}
		return nodeValue;
	}

	/// <summary>
	/// depModeflag is a bit mask: 1 excludes images, 8 excludes links and 32 excludes conref
	/// attributes. EXCLUDE_NONE (16) is tested last and overrides the others, so mode 9 excludes a
	/// link but mode 25 excludes nothing.
	/// </summary>
	public static bool ExcludeDependency(int depModeflag, int elemtype)
	{
		int i = 0;
		if ((depModeflag & EXCLUDE_GRAPHICS_DEPENDENCIES) != 0 && elemtype == XPEDitaElemTypeGetter.IMAGE_TYPE)
		{
			i = 1;
		}
		if ((depModeflag & EXCLUDE_XREF_DEPENDENCIES) != 0 && elemtype == XPEDitaElemTypeGetter.LINK_TYPE)
		{
			i = 1;
		}
		if ((depModeflag & EXCLUDE_CONREF_DEPENDENCIES) != 0 && elemtype == XPEDitaElemTypeGetter.CONREF_ATTR_TYPE)
		{
			i = 1;
		}
		if ((depModeflag & EXCLUDE_NONE) != 0)
		{
			i = 0;
		}
		return i != 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 24, 113, 130, 104, 104, 113, 130, 167, 159, 19, 98, 135 })]
	public static File GetResolvedFilePath(File inputFile, string attributeVal)
	{
		try
		{
			File parent = new File(inputFile.getParent());
			File file;
			if (FileUriScheme(attributeVal))
			{
				file = new File(new URI(java.lang.String.instancehelper_trim(attributeVal)));
			}
			else if (isAbsoluteFilePath(attributeVal))
			{
				file = new File(attributeVal);
			}
			else
			{
				File fileRef = new File(parent, attributeVal);
				file = new File(fileRef.getCanonicalPath());
			}
			return new File(FilePathDecode(file.getAbsolutePath()));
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

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(68), Signature("(Ljava/util/Map<Ljava/io/File;Ljava/lang/Boolean;>;Ljava/io/File;)Z")]
	public static bool IsAttrNodePresentInMap(Map dependentsMap, File attrValue)
	{
		// A key counts as present only when it maps to a non-null value.
		if (!dependentsMap.isEmpty() && dependentsMap.@get(attrValue) != null)
		{
			return true;
		}
		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 92, 125, 98 })]
	public static bool isValidUrl(string location)
	{
		if (java.lang.String.instancehelper_isEmpty(location) || isWebUrl(location) || java.lang.String.instancehelper_startsWith(location, "dctm://"))
		{
			return false;
		}
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 2, 103, 103, 104, 136, 106, 157, 130, 135 })]
	public static XPEDependencyNode CreateDepNode(File attrValue, string attrNode, Node node, string attribute)
	{
		try
		{
			string canonicalPath = attrValue.getCanonicalPath();
			// The cast requires an Element and is not covered by the IOException handler, which
			// only logs and returns null.
			Element element = (Element)node;
			int ditaElementType = XPEDitaElemTypeGetter.GetDitaElementType(attribute, element);
			int fileType = XPEDitaElemTypeGetter.GetFileType(attrValue, element);
			return new XPEDependencyNode(canonicalPath, ditaElementType, fileType);
		}
		catch (IOException ex)
		{
			IOException ex2 = ByteCodeHelper.MapException<IOException>(ex, ByteCodeHelper.MapFlags.NoRemapping);
			if (ex2 == null)
			{
				throw;
			}
			IOException e = ex2;
			XPELogger.WriteStackToLog(e);
		}
		return null;
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 62, 103 })]
	private static bool isAbsoluteFilePath(string attributeVal)
	{
		File file = new File(attributeVal);
		// Web URLs and file URIs also count as absolute, so in GetResolvedFilePath an http(s)
		// value reaches new File unchanged instead of being joined to the folder.
		if (!file.isAbsolute() && !isWebUrl(attributeVal) && !FileUriScheme(attributeVal))
		{
			return false;
		}
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 57, 108 })]
	public static string FilePathDecode(string filePath)
	{
		return XPEJavaLayer.GetInstance().FMDecodeString(filePath);
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 98, 108 })]
	public static bool isWebUrl(string location)
	{
		string text = java.lang.String.instancehelper_toLowerCase(java.lang.String.instancehelper_trim(location));
		if (!java.lang.String.instancehelper_startsWith(text, "http://") && !java.lang.String.instancehelper_startsWith(text, "https://"))
		{
			return false;
		}
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 67, 108 })]
	public static bool FileUriScheme(string attrNode)
	{
		string text = java.lang.String.instancehelper_toLowerCase(java.lang.String.instancehelper_trim(attrNode));
		return java.lang.String.instancehelper_startsWith(text, "file:///");
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(41)]
	public XPEDependencyWalkerHelper()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 111, 103, 106 }), Signature("()Ljava/util/List<LPair;>;")]
	public static List GetEmptyPairList()
	{
		// Created on the first call and then shared, so every caller gets the same LinkedList and
		// an addition by one caller is seen by all the others.
		if (XPEDependencyWalkerHelper.emptyList == null)
		{
			XPEDependencyWalkerHelper.emptyList = new LinkedList();
		}
		return XPEDependencyWalkerHelper.emptyList;
	}
}
