using System;
using org.w3c.dom;

public class XPEDependencyWalker : java.lang.Object
{
	private const int TEXT_NODE = 3;

	private static XPEDependencyWalker instance;

	private XPEDependencyWalker()
	{
	}

	/// <summary>
	/// Walks one batch of matched nodes, reading the named attribute from each. It resolves the
	/// value against the file that holds it and adds new dependencies to the shared store. Every
	/// node is cast to Element, so callers pass only element-selecting queries.
	/// </summary>
	private static void InsertNodesInDependencyList(java.io.File xmlFile, NodeList newNodes, string attributeType, XPEdependentsDataStore dataStore, int depModeFlag)
	{
		for (int i = 0; i < newNodes.getLength(); i++)
		{
			Node originalNode = newNodes.item(i);
			Element newNodeElement = (Element)originalNode;
			string nodeHref = newNodeElement.getAttribute(attributeType);
			int eleDitaType = XPEDitaElemTypeGetter.GetDitaElementType(attributeType, newNodeElement);

			// Mail links and external links are only logged. They never reach the map, the queue
			// or the result list.
			if (XPEDitaElemTypeGetter.AttributeIsMaito(nodeHref))
			{
				XPELogger.WriteStringToLog(new java.lang.StringBuilder("found a mail to attribute ").append(nodeHref).toString());
			}
			else if (XPEDitaElemTypeGetter.IsExternalLink(newNodeElement))
			{
				XPELogger.WriteStringToLog(new java.lang.StringBuilder("External Link skipped:  ").append(nodeHref).toString());
			}
			else
			{
				// For element types 2 and 5 the attribute value is kept whole; every other type
				// has its value passed through GetNodeNameAfterSlicing before it is resolved.
				switch (eleDitaType)
				{
					case XPEDitaElemTypeGetter.IMAGE_TYPE:
					case XPEDitaElemTypeGetter.MEDIA_SRC_TYPE:
					break;
					default:
						nodeHref = XPEDependencyWalkerHelper.GetNodeNameAfterSlicing(newNodeElement.getAttribute(attributeType));
						break;
				}

				if (!XPEDependencyWalkerHelper.ExcludeDependency(depModeFlag, eleDitaType))
				{
					java.io.File resFile = XPEDependencyWalkerHelper.GetResolvedFilePath(xmlFile, nodeHref);

					// A resolved file is queued and recorded only the first time it is seen. The
					// map also holds the start file, so a link back to it adds nothing. Later
					// references to the same file are dropped even if they come from other
					// elements.
					if (!XPEDependencyWalkerHelper.IsAttrNodePresentInMap(dataStore.GetDependentsMap(), resFile) && XPEDependencyWalkerHelper.isValidUrl(nodeHref))
					{
						dataStore.GetDependentsMap().put(resFile, java.lang.Boolean.valueOf(true));
						dataStore.GetDependentsQueue().add(resFile);
						dataStore.GetDependentsPairList().add(XPEDependencyWalkerHelper.CreateDepNode(resFile, nodeHref, originalNode, attributeType));
					}
				}
			}
		}
	}

	/// <summary>
	/// Dependency graph will start from here - xmlfilepath
	/// </summary>
	/// <param name="xmlFilePath"> </param>
	/// <returns> </returns>
	private static java.util.List CreateDependencyList(java.io.File xmlFilePath, int depModeFlag)
	{
		// Breadth-first walk from the start file. Each newly found file is pushed on the queue, so
		// files reached through other files are walked too. The uniqueness map stops cycles from
		// looping forever.
		try
		{
			java.util.LinkedList currentDependencyListPerRun = new java.util.LinkedList();
			java.util.HashMap uniqueFiles = new java.util.HashMap();
			java.util.LinkedList xmlFileQueue = new java.util.LinkedList();

			xmlFileQueue.add(xmlFilePath);
			uniqueFiles.put(xmlFilePath, java.lang.Boolean.valueOf(true));

			XPEdependentsDataStore dataStore = new XPEdependentsDataStore(currentDependencyListPerRun, uniqueFiles, xmlFileQueue);

			XPEDocumentBuilder.GetDocumentBuilder(xmlFilePath);

			// while all files are parsed, return the result list
			while (!xmlFileQueue.isEmpty())
			{
				xmlFilePath = (java.io.File)xmlFileQueue.poll();

				// A missing file only skips that entry. An error anywhere else ends the whole walk
				// and returns the empty list.
				try
				{
					if (!XPEDependencyWalkerHelper.FileTypeIsXml(xmlFilePath))
					{
						// special case, do nothing for now
						continue;
					}

					// SVG files are not walked
					if (XPEDependencyWalkerHelper.FileTypeIsSvg(xmlFilePath))
					{
						// SVG files stay in the result as dependencies, but their own references
						// are not followed.
						continue;
					}
				}
				catch (java.io.FileNotFoundException ex)
				{
					XPELogger.WriteStringToLog(java.lang.Throwable.instancehelper_toString(ex));

					// skip all other steps in the loop
					continue;
				}

				Document docInner = XPEDocumentBuilder.GetDocumentBuilder(xmlFilePath);
				// The href and conref queries run before the media queries, so when one resolved
				// file is reached both ways, the record kept carries the href or conref node and
				// attribute.
				NodeList newNodes = XPathQueryUtil.GetNodesListfromXpathQuery(docInner, "//*[@href]");
				InsertNodesInDependencyList(xmlFilePath, newNodes, "href", dataStore, depModeFlag);
				newNodes = XPathQueryUtil.GetNodesListfromXpathQuery(docInner, "//*[@conref]");
				InsertNodesInDependencyList(xmlFilePath, newNodes, "conref", dataStore, depModeFlag);

				// SVG Dependencies
				newNodes = XPathQueryUtil.GetNodesListfromXpathQuery(docInner, "//object[@data]");
				InsertNodesInDependencyList(xmlFilePath, newNodes, "data", dataStore, depModeFlag);

				// SVG 'object-param'
				newNodes = XPathQueryUtil.GetNodesListfromXpathQuery(docInner, "//object/param[@name='poster']");
				InsertNodesInDependencyList(xmlFilePath, newNodes, "value", dataStore, depModeFlag);


				// Media Files

				// audio case is already covered in the "object/param"
				// But the new audio directives are cleaner, they must be linked

				newNodes = XPathQueryUtil.GetNodesListfromXpathQuery(docInner, "//media-source");
				InsertNodesInDependencyList(xmlFilePath, newNodes, "value", dataStore, depModeFlag);


				// Video
				newNodes = XPathQueryUtil.GetNodesListfromXpathQuery(docInner, "//video/video-poster");
				InsertNodesInDependencyList(xmlFilePath, newNodes, "value", dataStore, depModeFlag);
			}

			// Entries are in discovery order, level by level from the start file; the start file
			// itself is never added.
			return dataStore.GetDependentsPairList();
		}
		catch (Exception ee)
		{
			XPELogger.WriteStackToLog(ee);
			return XPEdependentsDataStore.GetEmptyDepNodeList();
		}
	}

	/// <summary>
	/// Returns singleton instance
	/// </summary>
	/// <returns> </returns>
	public static XPEDependencyWalker getInstance()
	{
		if (instance == null)
		{
			instance = new XPEDependencyWalker();
		}
		return instance;
	}

	private java.util.List getDependencyList(string xmlfilepath, string logFilepath, int depModeFlag)
	{
		XPELogger.SetLogFilePath(logFilepath);

		java.io.File xmlFile = new java.io.File(xmlfilepath);

		return CreateDependencyList(xmlFile, depModeFlag);
	}

	/// <summary>
	/// 
	/// Utility function to calculate the title of the fragment identifier, where there is a possibility - this could be any element in the DITA Tree,
	/// including the heading class="- topic/topic " or any other element which has no title associated
	/// </summary>
	/// <param name="xmlFilePath"> </param>
	/// <param name="fragmentIdentifier"> </param>
	/// <returns> </returns>
	public virtual Pair ElementLocator(java.io.File xmlFilePath, string fragmentIdentifier)
	{
		java.lang.StringBuilder subText = new java.lang.StringBuilder();
		Document document = XPEDocumentBuilder.GetDocumentBuilder(xmlFilePath);
		Pair result = new Pair(null, 0);

		// The fragment keeps its leading '#'. "#t1/p2" yields parent "t1" and child "p2"; "#t1"
		// yields "t1" with no child.
		int index = fragmentIdentifier.IndexOf('/');
		try
		{
			if (index != -1)
			{
				string parentId = fragmentIdentifier.Substring(1, index - 1);
				string childId = fragmentIdentifier.Substring(index + 1);

				/// Want to select the title class within the Id Specified in the HREF - or
				/// first occurance of the title. Is it possible to do these things in XPath 1.0
				NodeList nodeList = XPathQueryUtil.GetNodesListfromXpathQuery(document, "//*[@id='" + parentId + "']//*[@id='" + childId + "']");
				// If no element matches, the cast or the child lookup throws; the catch logs it
				// and the result stays (null, 0).
				Element element = (Element)nodeList.item(0);
				NodeList childnodes = element.getChildNodes();

				// When there is no text and title, just markup as a simple element, return empty string
				Node firstChild = element.getFirstChild();
				if (firstChild != null)
				{
					if (childnodes.getLength() == 1 && firstChild.getNodeType() == TEXT_NODE)
					{
						subText.append(java.lang.String.instancehelper_trim(java.lang.String.instancehelper_replaceAll(element.getTextContent(), "\\s+", " ")));
					}
					else
					{
						// Whitespace-only text before the first element child is skipped by taking
						// the second child. Only one such node is skipped.
						if (firstChild.getNodeType() == TEXT_NODE && java.lang.String.instancehelper_trim(firstChild.getTextContent()).Length == 0)
						{
							firstChild = childnodes.item(1);
						}

						Element titleElement = (Element)firstChild;

						// Text is taken only when the class, trimmed, ends in "/title"; any other
						// first child leaves the text empty.
						java.lang.Boolean classWithTitle = java.lang.Boolean.valueOf(java.lang.String.instancehelper_matches(java.lang.String.instancehelper_trim(titleElement.getAttribute("class")), "(.*)/title"));
						if (classWithTitle.booleanValue())
						{
							subText.append(java.lang.String.instancehelper_trim(java.lang.String.instancehelper_replaceAll(titleElement.getTextContent(), "\\s+", " ")));
						}
					}
				}
			}
			else
			{
				string parentId = fragmentIdentifier.Substring(1);
				// Only the first topic carrying this id is searched. Its direct children whose
				// class contains "topic/title" are candidates.
				NodeList nodeList = XPathQueryUtil.GetNodesListfromXpathQuery(document, "//*[@id='" + parentId
					+ "'][contains(@class, ' topic/topic')][1] /*[contains(@class, 'topic/title')]");

				for (int i = 0; i < nodeList.getLength(); i++)
				{
					Node titleNode = nodeList.item(i);
					Element titleElement = (Element)titleNode;
					if (java.lang.String.instancehelper_matches(java.lang.String.instancehelper_trim(titleElement.getAttribute("class")), "(.*)/title"))
					{
						/// To be seen what all subtext will we need as in the case there could be multiple topic/title within the Element with Id -specified
						subText.append(java.lang.String.instancehelper_trim(java.lang.String.instancehelper_replaceAll(titleElement.getTextContent(), "\\s+", " ")));

						result.setSecond(1);

						// the first title found with the matched initial ID - take that, break
						break;
					}
				}

			}

			// The second value is 1 only when some text was found; an empty title counts as not
			// found.
			result.setFirst(subText.toString());

			if (subText.toString().Length != 0)
			{
				result.setSecond(1);
			}
			else
			{
				// Mark title as invalid if not found
				result.setSecond(0);
			}
		}
		catch (Exception ee)
		{
			XPELogger.WriteStackToLog(ee);
		}

		return result;
	}

	/// <summary>
	/// Interface for native call from C
	/// </summary>
	/// <param name="xmlFilepath"> </param>
	/// <returns> </returns>
	public virtual java.util.List GetXmlFileDependencyList(string xmlFilepath, string logFilepath, int depModeFlag)
	{
		try
		{
			XPEDependencyWalker handle = XPEDependencyWalker.getInstance();
			return handle.getDependencyList(xmlFilepath, logFilepath, depModeFlag);
		}
		catch (Exception ee)
		{
			XPELogger.WriteStackToLog(ee);
			return XPEdependentsDataStore.GetEmptyDepNodeList();
		}

	}

	public virtual Pair GetElementText(string xmlFilepath, string href)
	{
		java.io.File xmlFile = new java.io.File(xmlFilepath);
		// The href must contain '#'. "a.dita#t1" resolves "a.dita" relative to xmlFilepath; "#t1"
		// looks in xmlFilepath itself.
		string hrefFileName = href.Substring(0, href.IndexOf('#'));
		string fragIdentifier = href.Substring(href.IndexOf('#'));
		Pair elementTextPair = new Pair(null, 0);

		if (hrefFileName != null && hrefFileName.Length != 0)
		{
			java.io.File resolvedFile = XPEDependencyWalkerHelper.GetResolvedFilePath(xmlFile, hrefFileName);
			elementTextPair = ElementLocator(resolvedFile, fragIdentifier);
		}
		else
		{
			elementTextPair = ElementLocator(xmlFile, fragIdentifier);
		}

		return elementTextPair;
	}
}
