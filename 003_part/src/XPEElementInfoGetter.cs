using System;
using System.Collections.Generic;
using System.Linq;
using org.w3c.dom;

/// <summary>
/// Reads the xml file and gives its list of Elements, and associated attributes, content.
/// </summary>
public class XPEElementInfoGetter : java.lang.Object
{
	private const int ELEMENT_NODE = 1;

	private static XPEElementInfoGetter instance;

	private static java.util.Map emptyMap;

	public XPEElementInfoGetter()
	{
	}

	/// <summary>
	/// Return the singleton instance
	/// </summary>
	/// <returns> </returns>
	public static XPEElementInfoGetter getInstance()
	{
		// The instance is created lazily without locking, so concurrent first calls can each
		// create one.
		if (instance == null)
		{
			instance = new XPEElementInfoGetter();
		}
		return instance;
	}

	private java.util.Map getElementInfoList(string xmlfilepath, string logFilepath)
	{
		XPELogger.SetLogFilePath(logFilepath);

		java.io.File xmlFile = new java.io.File(xmlfilepath);

		return CreateElemInfoList(xmlFile);
	}

	/// <summary>
	/// Returns a map with one entry, keyed by the file's absolute path, holding its element list.
	/// On any error it returns null.
	/// </summary>
	private static java.util.Map CreateElemInfoList(java.io.File file)
	{
		try
		{
			java.util.Map mapResult = new java.util.HashMap();

			java.util.Queue xmlfilesQueue = new java.util.LinkedList();
			xmlfilesQueue.add(file);

			Document doc = XPEDocumentBuilder.GetDocumentBuilder(file);
			java.util.List elementInfoList = GetAllElementInfo(doc);

			// adding in map
			mapResult.put(file.getAbsolutePath(), elementInfoList);

			// iterate the files queue
			while (!xmlfilesQueue.isEmpty())
			{
				// Only the start file is ever queued, so this loop parses that file once more and
				// adds nothing to the map.
				file = (java.io.File)xmlfilesQueue.poll();

				if (!XPEDependencyWalkerHelper.FileTypeIsXml(file))
				{
					// special case, do nothing for now
					continue;
				}

				XPEDocumentBuilder.GetDocumentBuilder(file);
			}

			return mapResult;

		}
		catch (Exception ee)
		{
			XPELogger.WriteStackToLog(ee);
			return null;
		}

	}

	/// <summary>
	/// Each element info is placed in the LinkedList each element parsed from XML.
	/// </summary>
	/// <param name="doc"> </param>
	/// <returns> </returns>
	private static java.util.List GetAllElementInfo(Document doc)
	{
		// LinkedList behaves as FIFO
		java.util.LinkedList infoList = new java.util.LinkedList();

		// "*" matches every element in document order, so each element in the file is listed,
		// nested ones included.
		NodeList nList = doc.getElementsByTagName("*");
		for (int i = 0; i < nList.getLength(); i++)
		{
			Node nNode = nList.item(i);

			if (nNode.getNodeType() != ELEMENT_NODE)
			{
				continue;
			}

			Element element = (Element)nNode;

			// getTextContent includes the text of all descendants. getAttribute gives an empty
			// string when there is no id.
			ElementInfo info = ElementInfo.SetElementInfo(nNode.getNodeName(), element.getTextContent(), element.getAttribute("id"));

			infoList.add(info);

		}

		return infoList;
	}

	/// <summary>
	/// Interface for native call
	/// </summary>
	/// <param name="xmlFilepath"> </param>
	/// <param name="logFilepath"> </param>
	/// <returns> </returns>
	public virtual java.util.Map GetXmlFileElementsInfoList(string xmlFilepath, string logFilepath)
	{
		try
		{
			XPEElementInfoGetter handle = XPEElementInfoGetter.getInstance();
			return handle.getElementInfoList(xmlFilepath, logFilepath);
		}
		catch (Exception ee)
		{
			XPELogger.WriteStackToLog(ee);
			// Errors thrown outside CreateElemInfoList give an empty map rather than null.
			return ElementInfo.GetEmptyElementInfoMapList();
		}

	}

	/// <summary>
	/// Every caller gets the same map object, so anything put in it is seen by all later callers.
	/// </summary>
	public static java.util.Map GetEmptyMap()
	{
		if (emptyMap == null)
		{
			emptyMap = new java.util.HashMap();
		}
		return emptyMap;
	}
}
