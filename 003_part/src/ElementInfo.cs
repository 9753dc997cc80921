/*
 * Holds an element's name, text and id as three strings, set once through the factory, the
 * three-argument constructor or the copy constructor, and read back through the virtual getters.
 */
using System;

public class ElementInfo : java.lang.Object
{
	internal string elemName;

	internal string elemText;

	internal string elemId;

	/// <summary>
	/// Returns a new empty map on every call, so callers never share one.
	/// </summary>
	public static java.util.Map GetEmptyElementInfoMapList()
	{
		return new java.util.HashMap();
	}

	internal static ElementInfo SetElementInfo(string name, string text, string id)
	{
		ElementInfo info = new ElementInfo();
		info.elemName = name;
		info.elemText = text;
		info.elemId = id;
		return info;
	}

	private ElementInfo()
	{
	}

	public ElementInfo(string name, string text, string id)
		: this()
	{
		this.elemName = name;
		this.elemText = text;
		this.elemId = id;
	}

	public virtual string getName()
	{
		return elemName;
	}

	public virtual string getText()
	{
		return elemText;
	}

	public virtual string getId()
	{
		return elemId;
	}

	public ElementInfo(ElementInfo p)
		: this()
	{
		this.elemName = p.elemName;
		this.elemText = p.elemText;
		this.elemId = p.elemId;
	}
}
