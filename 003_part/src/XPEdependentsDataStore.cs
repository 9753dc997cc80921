/*
 * Bundles three collections used by a dependency walk: a list of XPEDependencyNode results, a map
 * from File to Boolean and a queue of files. The constructor keeps the given references and the
 * getters return those same references, so a change made through one getter is seen by every
 * holder.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using org.w3c.dom;
using java.lang;
using java.util;

[Modifiers(Modifiers.Public), LineNumberTable(9)]
public class XPEdependentsDataStore : java.lang.Object
{
	[Signature("Ljava/util/List<LXPEDependencyNode;>;")]
	private List depNodeList;

	[Signature("Ljava/util/Map<Ljava/io/File;Ljava/lang/Boolean;>;")]
	private Map dependentsMap;

	[Signature("Ljava/util/Queue<Ljava/io/File;>;")]
	private Queue queue;

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 159, 185, 104, 103, 103, 103 }), Signature("(Ljava/util/List<LXPEDependencyNode;>;Ljava/util/Map<Ljava/io/File;Ljava/lang/Boolean;>;Ljava/util/Queue<Ljava/io/File;>;)V")]
	public XPEdependentsDataStore(List list, Map map, Queue q)
	{
		this.depNodeList = list;
		this.dependentsMap = map;
		this.queue = q;
	}

	[Signature("()Ljava/util/List<LXPEDependencyNode;>;")]
	public virtual List GetDependentsPairList()
	{
		return depNodeList;
	}

	/// <summary>
	/// Returns a new list on each call, unlike XPEDependencyWalkerHelper.GetEmptyPairList, which
	/// hands out one shared list.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(62), Signature("()Ljava/util/LinkedList<LXPEDependencyNode;>;")]
	public static LinkedList GetEmptyDepNodeList()
	{
		return new LinkedList();
	}

	[Signature("()Ljava/util/Map<Ljava/io/File;Ljava/lang/Boolean;>;")]
	public virtual Map GetDependentsMap()
	{
		return dependentsMap;
	}

	[Signature("()Ljava/util/Queue<Ljava/io/File;>;")]
	public virtual Queue GetDependentsQueue()
	{
		return queue;
	}

	/// <summary>
	/// With this constructor every getter returns null, because the class has no setters.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 159, 179, 104, 103, 103, 103 })]
	public XPEdependentsDataStore()
	{
		this.depNodeList = null;
		this.dependentsMap = null;
		this.queue = null;
	}
}
