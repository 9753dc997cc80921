/*
 * Recursively scans a folder tree into a shared static map from bare file name to absolute path,
 * then looks paths up by file name. CreateDTDFilesMap must run first: it replaces the map, and
 * getDTDFilePath reads it without a null check.
 */
using System;

public class DTDFilesMapper : java.lang.Object
{
	internal static java.util.Map dtdFilesMap;

	private static void putFilesinMap(java.io.File[] listFiles)
	{
		java.io.File[] array = listFiles;
		for (int i = 0; i < array.Length; i++)
		{
			java.io.File file = array[i];
			if (file.isDirectory())
			{
				putFilesinMap(file.listFiles());
			}
			else
			{
				// Keyed by name alone, so same-named files in different subfolders keep only the
				// path put last.
				dtdFilesMap.put(file.getName(), file.getAbsolutePath());
			}
		}
	}

	public DTDFilesMapper()
	{
	}

	public static void CreateDTDFilesMap()
	{
		dtdFilesMap = new java.util.HashMap();
		// The scan starts from one fixed install folder. If that folder is absent, listFiles
		// returns null and the map stays empty.
		java.io.File[] listFiles = new java.io.File("C:/Program Files/Adobe/Adobe FrameMaker 2018/structure/xml/DITA_1.3/app").listFiles();
		if (listFiles != null)
		{
			putFilesinMap(listFiles);
		}
	}

	public static string getDTDFilePath(string fileName)
	{
		java.util.Iterator itr = dtdFilesMap.entrySet().iterator();
		while (itr.hasNext())
		{
			java.util.Map.Entry pair = (java.util.Map.Entry)itr.next();
			if (fileName.Equals(pair.getKey()))
			{
				return (string)pair.getValue();
			}
		}
		return null;
	}
}
