/*
 * Holds one dependency found while walking a document: a file path, an element-type code and a
 * file-type code. XPEDependencyWalkerHelper.CreateDepNode fills it with a canonical path and codes
 * from XPEDitaElemTypeGetter, and the getters and setters read and overwrite the three fields
 * without any checks.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

[Modifiers(Modifiers.Public), LineNumberTable(9)]
public class XPEDependencyNode : java.lang.Object
{
	private string filePath;

	private int elemType;

	private int fileType;

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 159, 151, 104, 103, 103, 103 })]
	public XPEDependencyNode()
	{
		this.filePath = null;
		this.elemType = 0;
		this.fileType = 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 159, 157, 104, 103, 103, 103 })]
	public XPEDependencyNode(string filePath, int elemType, int fileType)
	{
		this.filePath = filePath;
		this.elemType = elemType;
		this.fileType = fileType;
	}

	/// <summary>
	/// Copies all three fields from depNode; a null argument throws before any field is set.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining), LineNumberTable(new byte[] { 159, 163, 104, 108, 108, 108 })]
	public XPEDependencyNode(XPEDependencyNode depNode)
	{
		this.filePath = depNode.filePath;
		this.elemType = depNode.elemType;
		this.fileType = depNode.fileType;
	}

	public virtual string getFilePath()
	{
		return filePath;
	}

	public virtual int getElemType()
	{
		return elemType;
	}

	public virtual int getFileType()
	{
		return fileType;
	}

	public virtual void setFilePath(string path)
	{
		filePath = path;
	}

	public virtual void setElemType(int type)
	{
		elemType = type;
	}

	public virtual void setFileType(int type)
	{
		fileType = type;
	}
}
