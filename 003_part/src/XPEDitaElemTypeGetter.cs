/*
 * Classifies DITA XML elements and the files they reference, so callers can decide how to treat
 * each dependency. Most element tests follow one pattern. When the element has a non-empty class
 * attribute, a class token such as " topic/image" is searched for with FindPosInWholeStr;
 * otherwise the bare tag name is compared. GetDitaElementType combines these tests into an
 * element-kind code. GetFileType runs them first, then parses the referenced file and inspects its
 * root element to return a file-kind code. The path and mailto checks are plain string tests on
 * their own inputs.
 */
using System;
using System.Text;
using org.w3c.dom;

public class XPEDitaElemTypeGetter
{
	/// <summary>
	/// Class tokens begin with a space so they match one token inside a class value such as "-
	/// topic/image ". FindPosInWholeStr also expects the match to start at a space.
	/// </summary>
	private const string IMAGE_CLASSMATCH = " topic/image";

	private const string TOPICREF_CLASSMATCH = " map/topicref";

	private const string XREF_CLASSMATCH = " topic/xref";

	private const string LINK_CLASSMATCH = " topic/link";

	private const string DITAMAP_CLASSMATCH = " map/map";

	private const string DITA_CLASSMATCH = " topic/topic";

	private const string VIDEO_POSTER_CLASSMATCH = " topic/param media-d/video-poster";

	private const string MEDIA_SOURCE_CLASSMATCH = " topic/param media-d/media-source";

	private const string PARAM_CLASSMATCH = " topic/param";

	private const string OBJECT_CLASSMATCH = " topic/object";

	private const string IMAGE_ELEMNAME = "image";

	private const string MAILTO_ATTRIBUTE = "mailto:";

	private const string TOPICREF_ELEMNAME = "topicref";

	private const string XREF_ELEMNAME = "xref";

	private const string LINK_ELEMNAME = "link";

	private const string MAP_ELEMNAME1 = "map";

	private const string MAP_ELEMNAME2 = "bookmap";

	private const string TOPIC_ELEMNAME1 = "topic";

	private const string TOPIC_ELEMNAME2 = "task";

	private const string TOPIC_ELEMNAME3 = "concept";

	private const string TOPIC_ELEMNAME4 = "reference";

	private const string TOPIC_ELEMNAME5 = "glossentry";

	private const string VIDEO_POSTER_ELEMNAME = "video-poster";

	private const string MEDIA_SOURCE_ELEMNAME = "media-source";

	private const string PARAM_ELEMNAME = "param";

	private const string OBJECT_ELEMNAME = "object";

	private const string CONREF_ATTNAME = "conref";

	private const string NAME_ATTNAME = "name";

	private const string POSTER_ATTVALUE = "poster";

	private const string DATA_ATTNAME = "data";

	/// <summary>
	/// These codes are returned by GetDitaElementType. They share numeric values with the file-kind
	/// codes below, so a caller must know which method produced a value.
	/// </summary>
	internal const int UNKNOWN_TYPE = 0;

	internal const int CONREF_ATTR_TYPE = 1;

	internal const int IMAGE_TYPE = 2;

	internal const int TOPICREF_TYPE = 3;

	internal const int LINK_TYPE = 4;

	internal const int MEDIA_SRC_TYPE = 5;

	/// <summary>
	/// These codes are returned by GetFileType. The private tests also store GRAPHICS_TYPE in their
	/// local flag, but only as a nonzero marker meaning true.
	/// </summary>
	internal const int OTHER_TYPE = 0;

	internal const int GRAPHICS_TYPE = 1;

	internal const int DITMAP_FILE = 2;

	internal const int DITA_FILE = 3;

	/// <summary>
	/// Checks run in a fixed order and the first hit wins. A "conref" attribute name gives
	/// CONREF_ATTR_TYPE whatever the element is; after that come image or poster, topicref, link or
	/// xref, and media source. For example, an image element reached through its conref attribute
	/// yields 1, not 2. An element matching none of these gives UNKNOWN_TYPE.
	/// </summary>
	public static int GetDitaElementType(string attribute, org.w3c.dom.Element elem)
	{
		int result = UNKNOWN_TYPE;
		if (java.lang.String.instancehelper_equals(attribute, CONREF_ATTNAME))
		{
			result = CONREF_ATTR_TYPE;
		}
		else if (DitaIsImageElem(elem) || DitaIsMediaPosterElem(elem))
		{
			result = IMAGE_TYPE;
		}
		else if (DitaIsTopicRefElem(elem))
		{
			result = TOPICREF_TYPE;
		}
		else if (DitaIslinkElem(elem) || DitaIsXrefElem(elem))
		{
			result = LINK_TYPE;
		}
		else if (DitaIsMediaSourceElem(elem))
		{
			result = MEDIA_SRC_TYPE;
		}
		return result;
	}

	public static bool AttributeIsMaito(string attribute)
	{
		// Lowercasing first makes the prefix test case-insensitive, so "MAILTO:x" is accepted. An
		// empty string returns false without logging.
		if (!java.lang.String.instancehelper_isEmpty(attribute) && java.lang.String.instancehelper_startsWith(java.lang.String.instancehelper_toLowerCase(attribute), MAILTO_ATTRIBUTE))
		{
			XPELogger.WriteStringToLog("Valid mailto attrbute returning true");
			return true;
		}
		return false;
	}

	public static bool IsExternalLink(org.w3c.dom.Element element)
	{
		// Both href and scope must be present. The scope comparison is case-sensitive, so only the
		// exact value "external" counts.
		if (element.hasAttribute("href") && element.hasAttribute("scope"))
		{
			string attrVal = element.getAttribute("scope");
			if (attrVal.Equals("external"))
			{
				return true;
			}
		}
		return false;
	}

	private static bool DitaIsImageElem(org.w3c.dom.Element c)
	{
		int flag = UNKNOWN_TYPE;
		string classValue = c.getAttribute("class");
		// When a class attribute is present, only its tokens decide. The tag name is consulted
		// only if class is empty, so an image-named element whose class lacks " topic/image" is
		// not treated as an image.
		if (!java.lang.String.instancehelper_isEmpty(classValue))
		{
			if (FindPosInWholeStr(classValue, IMAGE_CLASSMATCH, 0) > -1)
			{
				flag = GRAPHICS_TYPE;
			}
		}
		else
		{
			string tagName = c.getTagName();
			if (java.lang.String.instancehelper_equals(tagName, IMAGE_ELEMNAME))
			{
				flag = GRAPHICS_TYPE;
			}
		}
		return flag != 0;
	}

	/// <summary>
	/// Accepts a LwDITA video-poster element, or a param element whose name attribute is exactly
	/// "poster".
	/// </summary>
	private static bool DitaIsMediaPosterElem(org.w3c.dom.Element c)
	{
		int flag = (DitaIsLwDITAMediaPosterElem(c) ? 1 : 0);
		if (flag == 0 && DitaIsParamElem(c) && java.lang.String.instancehelper_equals(c.getAttribute(NAME_ATTNAME), POSTER_ATTVALUE))
		{
			flag = GRAPHICS_TYPE;
		}
		return flag != 0;
	}

	private static bool DitaIsTopicRefElem(org.w3c.dom.Element c)
	{
		int flag = UNKNOWN_TYPE;
		string classValue = c.getAttribute("class");
		if (!java.lang.String.instancehelper_isEmpty(classValue))
		{
			if (FindPosInWholeStr(classValue, TOPICREF_CLASSMATCH, 0) > -1)
			{
				flag = GRAPHICS_TYPE;
			}
		}
		else
		{
			string tagName = c.getTagName();
			if (java.lang.String.instancehelper_equals(tagName, TOPICREF_ELEMNAME))
			{
				flag = GRAPHICS_TYPE;
			}
		}
		return flag != 0;
	}

	private static bool DitaIslinkElem(org.w3c.dom.Element c)
	{
		int flag = UNKNOWN_TYPE;
		string classValue = c.getAttribute("class");
		if (!java.lang.String.instancehelper_isEmpty(classValue))
		{
			if (FindPosInWholeStr(classValue, LINK_CLASSMATCH, 0) > -1)
			{
				flag = GRAPHICS_TYPE;
			}
		}
		else
		{
			string tagName = c.getTagName();
			if (java.lang.String.instancehelper_equals(tagName, LINK_ELEMNAME))
			{
				flag = GRAPHICS_TYPE;
			}
		}
		return flag != 0;
	}

	private static bool DitaIsXrefElem(org.w3c.dom.Element c)
	{
		int flag = UNKNOWN_TYPE;
		string classValue = c.getAttribute("class");
		if (!java.lang.String.instancehelper_isEmpty(classValue))
		{
			if (FindPosInWholeStr(classValue, XREF_CLASSMATCH, 0) > -1)
			{
				flag = GRAPHICS_TYPE;
			}
		}
		else
		{
			string tagName = c.getTagName();
			if (java.lang.String.instancehelper_equals(tagName, XREF_ELEMNAME))
			{
				flag = GRAPHICS_TYPE;
			}
		}
		return flag != 0;
	}

	/// <summary>
	/// Accepts a LwDITA media-source element, or an object element with a non-empty data attribute.
	/// An object without data does not count.
	/// </summary>
	private static bool DitaIsMediaSourceElem(org.w3c.dom.Element c)
	{
		int flag = (DitaIsLwDITAMediaSourceElem(c) ? 1 : 0);
		if (flag == 0 && DitaIsObjectElem(c) && !java.lang.String.instancehelper_isEmpty(c.getAttribute(DATA_ATTNAME)))
		{
			flag = GRAPHICS_TYPE;
		}
		return flag != 0;
	}

	/// <summary>
	/// Tries every start position from 'from', comparing a window of findStr's length with findStr,
	/// and returns the first matching index or -1. Because increment is 0, the extra test looks at
	/// the first character of the match itself, which is a space for every class constant here.
	/// Example: searchStr "- topic/image " (length 14) with " topic/image" (length 12) tries i = 0
	/// to 2 and returns 1. If searchStr is shorter than findStr, the loop never runs and -1 is
	/// returned.
	/// </summary>
	public static int FindPosInWholeStr(string searchStr, string findStr, int from)
	{
		int index = -1;
		int increment = 0;
			java.lang.StringBuilder foundStr = new java.lang.StringBuilder();
			int searchStrLength = java.lang.String.instancehelper_length(searchStr);
			int lookStrLength = java.lang.String.instancehelper_length(findStr);
			for (int i = from; i < searchStrLength - lookStrLength + 1; i++)
			{
				// The builder is cleared on each pass so that it holds only the current window.
				foundStr.setLength(0);
				foundStr.append(java.lang.String.instancehelper_substring(searchStr, i, i + lookStrLength));
				if (java.lang.String.instancehelper_equals(foundStr.toString(), findStr) && (java.lang.String.instancehelper_charAt(searchStr, i + increment) == '\0' || java.lang.String.instancehelper_charAt(searchStr, i + increment) == ' '))
				{
					index = i;
					break;
				}
			}
			return index;
	}

	private static bool DitaIsLwDITAMediaPosterElem(org.w3c.dom.Element c)
	{
		int flag = UNKNOWN_TYPE;
		string classValue = c.getAttribute("class");
		if (!java.lang.String.instancehelper_isEmpty(classValue))
		{
			if (FindPosInWholeStr(classValue, VIDEO_POSTER_CLASSMATCH, 0) > -1)
			{
				flag = GRAPHICS_TYPE;
			}
		}
		else
		{
			string tagName = c.getTagName();
			if (java.lang.String.instancehelper_equals(tagName, VIDEO_POSTER_ELEMNAME))
			{
				flag = GRAPHICS_TYPE;
			}
		}
		return flag != 0;
	}

	private static bool DitaIsParamElem(org.w3c.dom.Element c)
	{
		int flag = UNKNOWN_TYPE;
		string classValue = c.getAttribute("class");
		if (!java.lang.String.instancehelper_isEmpty(classValue))
		{
			if (FindPosInWholeStr(classValue, PARAM_CLASSMATCH, 0) > -1)
			{
				flag = GRAPHICS_TYPE;
			}
		}
		else
		{
			string tagName = c.getTagName();
			if (java.lang.String.instancehelper_equals(tagName, PARAM_ELEMNAME))
			{
				flag = GRAPHICS_TYPE;
			}
		}
		return flag != 0;
	}

	private static bool DitaIsLwDITAMediaSourceElem(org.w3c.dom.Element c)
	{
		int flag = UNKNOWN_TYPE;
		string classValue = c.getAttribute("class");
		if (!java.lang.String.instancehelper_isEmpty(classValue))
		{
			if (FindPosInWholeStr(classValue, MEDIA_SOURCE_CLASSMATCH, 0) > -1)
			{
				flag = GRAPHICS_TYPE;
			}
		}
		else
		{
			string tagName = c.getTagName();
			if (java.lang.String.instancehelper_equals(tagName, MEDIA_SOURCE_ELEMNAME))
			{
				flag = GRAPHICS_TYPE;
			}
		}
		return flag != 0;
	}

	private static bool DitaIsObjectElem(org.w3c.dom.Element c)
	{
		int flag = UNKNOWN_TYPE;
		string classValue = c.getAttribute("class");
		if (!java.lang.String.instancehelper_isEmpty(classValue))
		{
			if (FindPosInWholeStr(classValue, OBJECT_CLASSMATCH, 0) > -1)
			{
				flag = GRAPHICS_TYPE;
			}
		}
		else
		{
			string tagName = c.getTagName();
			if (java.lang.String.instancehelper_equals(tagName, OBJECT_ELEMNAME))
			{
				flag = GRAPHICS_TYPE;
			}
		}
		return flag != 0;
	}

	/// <summary>
	/// The suffix check is case-insensitive, so "Clip.MP4" counts. Only .mp4 and .mp3 qualify, and
	/// null gives false.
	/// </summary>
	public static bool IsMultimedia(string path)
	{
		if (path != null)
		{
			string mediaPath = java.lang.String.instancehelper_toLowerCase(path);
			if (!java.lang.String.instancehelper_endsWith(mediaPath, ".mp4") && !java.lang.String.instancehelper_endsWith(mediaPath, ".mp3"))
			{
				return false;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Only .png and .jpg suffixes count, in any letter case. Other suffixes such as .jpeg return
	/// false, as does null.
	/// </summary>
	public static bool IsImage(string path)
	{
		if (path != null)
		{
			string mediaPath = java.lang.String.instancehelper_toLowerCase(path);
			if (!java.lang.String.instancehelper_endsWith(mediaPath, ".png") && !java.lang.String.instancehelper_endsWith(mediaPath, ".jpg"))
			{
				return false;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// The node is cast to Element, so callers must pass an element node. A class containing "
	/// map/map" marks a map; without a class attribute, the tag names map and bookmap are accepted.
	/// </summary>
	public static bool IsDitamap(org.w3c.dom.Node root)
	{
		int flag = UNKNOWN_TYPE;
		org.w3c.dom.Element c = (org.w3c.dom.Element)root;
			string classValue = c.getAttribute("class");
			if (!java.lang.String.instancehelper_isEmpty(classValue))
			{
				if (FindPosInWholeStr(classValue, DITAMAP_CLASSMATCH, 0) > -1)
				{
					flag = GRAPHICS_TYPE;
				}
			}
			else
			{
				string tagName = c.getTagName();
				if (java.lang.String.instancehelper_equals(tagName, MAP_ELEMNAME1) || java.lang.String.instancehelper_equals(tagName, MAP_ELEMNAME2))
				{
					flag = GRAPHICS_TYPE;
				}
			}
			return flag != 0;
	}

	/// <summary>
	/// The same cast requirement applies as in IsDitamap. A class containing " topic/topic", or one
	/// of five topic tag names, marks a topic document.
	/// </summary>
	public static bool IsDita(org.w3c.dom.Node node)
	{
		int flag = UNKNOWN_TYPE;
		org.w3c.dom.Element c = (org.w3c.dom.Element)node;
			string classValue = c.getAttribute("class");
			if (!java.lang.String.instancehelper_isEmpty(classValue))
			{
				if (FindPosInWholeStr(classValue, DITA_CLASSMATCH, 0) > -1)
				{
					flag = GRAPHICS_TYPE;
				}
			}
			else
			{
				string tagName = c.getTagName();
				if (java.lang.String.instancehelper_equals(tagName, TOPIC_ELEMNAME1) || java.lang.String.instancehelper_equals(tagName, TOPIC_ELEMNAME2) || java.lang.String.instancehelper_equals(tagName, TOPIC_ELEMNAME3) || java.lang.String.instancehelper_equals(tagName, TOPIC_ELEMNAME4) || java.lang.String.instancehelper_equals(tagName, TOPIC_ELEMNAME5))
				{
					flag = GRAPHICS_TYPE;
				}
			}
			return flag != 0;
	}

	/// <summary>
	/// Element checks come first, so image, poster and media-source references are classified
	/// without opening the file. A topicref counts as graphics only when the target's canonical
	/// path ends in a media or image suffix; otherwise the file is parsed. Parse or query failures
	/// are logged by the inner catch and an IOException from getCanonicalPath by the outer one.
	/// Both fall through to OTHER_TYPE.
	/// </summary>
	public static int GetFileType(java.io.File depFile, org.w3c.dom.Element elem)
	{
		try
		{
			if (DitaIsImageElem(elem) || DitaIsMediaPosterElem(elem) || DitaIsMediaSourceElem(elem))
			{
				return GRAPHICS_TYPE;
			}
			if (DitaIsTopicRefElem(elem))
			{
				if (IsMultimedia(depFile.getCanonicalPath()) || IsImage(depFile.getCanonicalPath()))
				{
					return GRAPHICS_TYPE;
				}
			}
			try
			{
					Document doc = XPEDocumentBuilder.GetDocumentBuilder(depFile);
					NodeList nl = XPathQueryUtil.GetNodesListfromXpathQuery(doc, "/*");
					Node node = nl.item(0);
					if (IsDitamap(node))
					{
						return DITMAP_FILE;
					}
					if (IsDita(node))
					{
						return DITA_FILE;
					}
					// If the root is neither, its first element child is tested, which covers a
					// wrapper root that holds topics. Node type 1 is the DOM element node type. If
					// no child is an element, anotherNode stays the first child.
					Node anotherNode = node.getFirstChild();
					NodeList childNodes = node.getChildNodes();
					int i = 0;
					while (i < childNodes.getLength())
					{
						Node childNode = childNodes.item(i);
						if (childNode.getNodeType() == 1)
						{
							anotherNode = childNode;
							break;
						}
						else
						{
							i++;
						}
					}
					if (IsDita(anotherNode))
					{
						return DITA_FILE;
					}
			}
			catch (Exception t)
			{
				XPELogger.WriteStackToLog(t);
			}
		}
		catch (java.io.IOException exception)
		{
			XPELogger.WriteStackToLog(exception);
		}
		return OTHER_TYPE;
	}
}
