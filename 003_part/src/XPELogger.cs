/*
 * Appends log messages and exception stack traces to one log file whose path is held in static
 * state shared by every caller. Before each formatted write, SetUserAreaDir makes sure the file
 * exists. If it cannot be created, logFilePath moves to a fixed file in a version-numbered folder
 * under the APPDATA directory. m_enableLogging switches formatted logging off, and write errors
 * are discarded so logging does not interrupt the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class XPELogger
{
	private static string userAreaDir = java.lang.System.getenv("APPDATA") + "\\Adobe\\FrameMaker";
	public static java.util.Stack dateStack = new java.util.Stack();
	public static bool m_enableLogging = true;
	private static string fileName = "xpedependencywalkerj.log";
	public static string logFilePath = "";
	public static string majorVersion = "17";
	public XPELogger()
	{
	}

	public static void ClearLogStack()
	{
		dateStack.clear();
	}

	public static void SetLogFilePath(string logFilepath)
	{
		logFilePath = logFilepath;
	}

	public static void WriteStackToLog(Exception t)
	{
		WriteStackToLog(t, "");
	}

	/// <summary>
	/// Writes the text exactly as given: no enable check, no file setup, no node prefix and no
	/// trailing newline.
	/// </summary>
	public static void WriteStackToLog(string message)
	{
		writeStringToFile(logFilePath, message);
	}

	public static void WriteStackToLog(Exception t, string nodePath)
	{
		string crunchifyErrorAsString = getStackTrace(t);
		WriteStringToLog(crunchifyErrorAsString, nodePath);
	}

	private static string getStackTrace(Exception c)
	{
		java.io.StringWriter stringWriter = new java.io.StringWriter();
		java.lang.Throwable.instancehelper_printStackTrace(c, new java.io.PrintWriter(stringWriter));
		return stringWriter.toString();
	}

	public static void WriteStringToLog(string message)
	{
		WriteStringToLog(message, "", false);
	}

	public static void WriteStringToLog(string message, bool end)
	{
		int num = (end ? 1 : 0);
		WriteStringToLog(message, "", num != 0);
	}

	public static void WriteStringToLog(string message, string nodePath)
	{
		WriteStringToLog(message, nodePath, false);
	}

	/// <summary>
	/// The written line is the optional " [nodePath]" prefix, then the message, then a newline. Any
	/// exception during setup or writing is swallowed.
	/// </summary>
	public static void WriteStringToLog(string message, string nodePath, bool end)
	{
		if (!m_enableLogging)
		{
			return;
		}
		try
		{
			SetUserAreaDir();
			string prefix = "";
			if (!java.lang.String.instancehelper_isEmpty(nodePath))
			{
				prefix = new java.lang.StringBuilder(" [").append(nodePath).append("]").toString();
			}
			writeStringToFile(logFilePath, new java.lang.StringBuilder(java.lang.String.valueOf(prefix)).append(message).append("\n").toString());
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// If logFilePath cannot be created, the version number is appended to userAreaDir once, the
	/// folder is created if needed, and logFilePath becomes that folder plus fileName. userAreaDir
	/// and fileName are then reset from whichever file was chosen, so later calls reuse that
	/// location.
	/// </summary>
	private static void SetUserAreaDir()
	{
		java.io.File file_ref = new java.io.File(logFilePath);
		if (!file_ref.exists())
		{
			try
			{
				file_ref.createNewFile();
			}
			catch (Exception)
			{
				if (!IsSetMajorVersionDirectory())
				{
					userAreaDir = userAreaDir + "\\" + majorVersion;
				}
				file_ref = new java.io.File(userAreaDir);
				if (!file_ref.exists())
				{
					try
					{
						file_ref.mkdir();
					}
					catch (Exception)
					{
					}
				}
				logFilePath = userAreaDir + "\\" + fileName;
				file_ref = new java.io.File(logFilePath);
			}
		}
		userAreaDir = file_ref.getAbsoluteFile().getParent();
		fileName = file_ref.getName();
	}

	private static bool IsSetMajorVersionDirectory()
	{
		return java.lang.String.instancehelper_endsWith(userAreaDir, majorVersion);
	}

	/// <summary>
	/// Opens the file in append mode on every call and closes it afterwards. Any failure, including
	/// one in creating the file, is silently dropped.
	/// </summary>
	public static void writeStringToFile(string fName, string data)
	{
		try
		{
			java.io.File file_ref = new java.io.File(fName);
			if (!file_ref.exists())
			{
				file_ref.createNewFile();
			}
			java.io.FileWriter fileWriter = new java.io.FileWriter(file_ref.getAbsoluteFile(), true);
			java.io.BufferedWriter bufferedWriter = new java.io.BufferedWriter(fileWriter);
			bufferedWriter.write(data);
			bufferedWriter.close();
			fileWriter.close();
		}
		catch (Exception)
		{
		}
	}
}
