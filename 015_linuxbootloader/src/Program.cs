/*
 * Runs at startup to move this application's settings into a per-user data folder. It rewrites
 * stored paths so they point at the current install and use the local directory separator. Main
 * first calls SetOs, whose IsWindows result decides where UserDataPath places that folder. Main
 * then rewrites config.xml, the macros file and function_list.dat, appending default function
 * entries the file lacks. Next it copies old folders from the install directory into the user
 * folder without overwriting, and repeats the path rewrite. Each of the two phases reports any
 * exception in a message box; folder copying logs each item and ignores its own failures.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace linux_bootloader
{
    static class Program
    {
		/// <summary>
		/// Directory separator as a one-character string: a backslash on Windows, a forward slash
		/// on Unix-like systems. Every path built here concatenates it, so all paths follow the
		/// running platform.
		/// </summary>
		public static string gslash = System.IO.Path.DirectorySeparatorChar.ToString();
		/// <summary>
		/// Starts true but SetOs always overwrites it. SetOs must run before the first UserDataPath
		/// call, because that call reads this flag to choose the folder.
		/// </summary>
		public static bool IsWindows = true;

		/// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
		private static void Main()
		{
			// Must come first: every UserDataPath call below depends on IsWindows, which this
			// sets.
			SetOs();

			// Any exception in this first phase ends the phase and shows a message box, but the
			// second phase below still runs.
			try
			{
				string sLine = "";

				//check to make sure that config.xml's root directory is what it suppose to be.
				if (File.Exists(UserDataPath() + "configs" + gslash + "config.xml"))
				{
					var sr = new System.IO.StreamReader(UserDataPath() + "configs" + gslash + "config.xml", UTF8Encoding.UTF8);
					sLine = sr.ReadToEnd();
					sr.Close();

					// The XSLT prefix is longer than the bare build prefix on the next line, so it
					// must be replaced first. Otherwise the shorter prefix would match first and
					// send stylesheet paths to the user data folder instead of the install's xslt
					// folder.
					sLine = sLine.Replace(@"C:\net_marcedit\C#\MProgram\MarcEdit\bin\Debug\XSLT\", AppPath() + "xslt\\");
					sLine = sLine.Replace(@"C:\net_marcedit\C#\MProgram\MarcEdit\bin\Debug\", UserDataPath());
					// Runs after the prefix replacements because those prefixes contain
					// backslashes. On Windows this changes nothing; elsewhere it turns every
					// remaining backslash in the file into a forward slash.
					sLine = sLine.Replace(@"\", gslash);
					// Append is false, so the rewritten text replaces the file's whole contents.
					var sw1 = new System.IO.StreamWriter(UserDataPath() + "configs" + gslash + "config.xml", false, UTF8Encoding.UTF8);
					sw1.Write(sLine);
					sw1.Close();
				}

				//fix keyboard macros saves file
				if (File.Exists(UserDataPath() + "macros" + gslash + "_macros.txt"))
				{
					var sr = new System.IO.StreamReader(UserDataPath() + "macros" + gslash + "_macros.txt", UTF8Encoding.UTF8);
					sLine = sr.ReadToEnd();
					sr.Close();

					sLine = sLine.Replace(@"C:\net_marcedit\C#\MProgram\MarcEdit\bin\Debug\macros\", UserDataPath() + "macros" + gslash);
					sLine = sLine.Replace(@"\", gslash);
					var sw1 = new System.IO.StreamWriter(UserDataPath() + "macros" + gslash + "_macros.txt", false, UTF8Encoding.UTF8);
					sw1.Write(sLine);
					sw1.Close();
				}

				//read the function listing file to make sure the directory is correct
				string sOutput = "";
				string[] theWordArray;
				// Al1 holds function names and Al2 the matching complete default lines, kept in
				// parallel. Index i in both lists refers to the same function, so removals are
				// done in pairs.
				ArrayList Al1 = new ArrayList();
				ArrayList Al2 = new ArrayList();
				Al1.Add("MARC=>Dublin Core");
				// Default line format: name, tab, stylesheet path under the build prefix, then
				// further tab-separated fields copied through unchanged.
				Al2.Add("MARC=>Dublin Core	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\MARC21slim2RDFDC.xsl	0	2");
				Al1.Add("Dublin Core => MARC");
				Al2.Add("Dublin Core => MARC	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\RDFDC2MARC21slim.xsl	2	0	yes");
				Al1.Add("MARC=>MODS");
				Al2.Add("MARC=>MODS	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\MARC21slim2MODS3.xsl	0	2");
				Al1.Add("MODS=>MARCXML");
				Al2.Add("MODS=>MARCXML	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\MODS2MARC21slim.xsl	2	2");
				Al1.Add("OAIDC=>MARCXML");
				Al2.Add("OAIDC=>MARCXML	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\OAIDCtoMARCXML.xsl	2	1");
				Al1.Add("EAD=>HTML");
				Al2.Add("EAD=>HTML	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\EAD_2002_HTML_conv-1.xsl	2	2");
				Al1.Add("OAIMARC21=>MARC21");
				Al2.Add("OAIMARC21=>MARC21	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\OAIMARC21XML.xsl	2	2");
				Al1.Add("MODS=>MARC");
				Al2.Add("MODS=>MARC	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\MODS2MARC21slim.xsl	2	0");
				Al1.Add("EAD=>MARC");
				Al2.Add("EAD=>MARC	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\EADlitetoMARC21slimXML.xsl	2	0");
				Al1.Add("MARC=>FGDC");
				Al2.Add("MARC=>FGDC	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\MARC21slim2FGDC.xsl	0	2");
				Al1.Add("FGDC=>MARC");
				Al2.Add("FGDC=>MARC	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\fgdctoMARC21xml.xsl	2	0");
				Al1.Add("MARC=>MADS");
				Al2.Add("MARC=>MADS	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\MARC21slim2MADS.xsl	0	2	no");

				if (File.Exists(UserDataPath() + "configs" + gslash + "function_list.dat"))
				{
					var sr = new System.IO.StreamReader(UserDataPath() + "configs" + gslash + "function_list.dat", UTF8Encoding.UTF8);

					// Peek returns -1 at end of stream, so this reads every line.
					while (sr.Peek() > -1)
					{
						sLine = sr.ReadLine();
						sLine = sLine.Replace(@"C:\net_marcedit\C#\MProgram\MarcEdit\bin\Debug\", AppPath());
						sLine = sLine.Replace(@"\", gslash);
						// The text before the first tab is the function name, and it is compared
						// with Al1 by exact, case-sensitive match.
						theWordArray = sLine.Split("\t".ToCharArray());
						for (int i = 0; i < Al1.Count; i++)
						{
							// A name already present in the file drops its default, so existing
							// entries are never duplicated by the append below.
							if ((string)Al1[i] == theWordArray[0])
							{
								Al1.RemoveAt(i);
								Al2.RemoveAt(i);
							}
						}
						sOutput = sOutput + sLine + "\n";
					}
					sr.Close();

					// Only defaults whose names never appeared in the file remain here and get
					// appended.
					if (Al1.Count > 0)
					{
						for (int i = 0; i < Al1.Count; i++)
						{
							sOutput = sOutput + Al2[i] + "\n";
						}
					}

					// Repeated on the whole output so the appended defaults, which still carry the
					// build prefix, are rewritten too. Example: AppPath is /opt/app/ and a MODS
					// default is appended. Its prefix becomes /opt/app/, the backslashes become
					// slashes, and the next lines give /opt/app/xslt/MARC21slim2MODS3.xsl.
					sOutput = sOutput.Replace(@"C:\net_marcedit\C#\MProgram\MarcEdit\bin\Debug\", AppPath());
					sOutput = sOutput.Replace(@"\", gslash);
					// Lower-cases the stylesheet folder segment so these entries match the xslt
					// folder name used for config.xml, which matters on case-sensitive file
					// systems.
					sOutput = sOutput.Replace(gslash + "XSLT", gslash + "xslt");
					var sw = new System.IO.StreamWriter(UserDataPath() + "configs" + gslash + "function_list.dat", false, UTF8Encoding.UTF8);
					sw.Write(sOutput);
					sw.Close();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}

			//Need to fix all the old settings values to ensure that they will work on the new systems.
            try
            {
                string sLine = "";

                //First, copy all information from old directory that don't exist in new directory
				string[] OldNewDirs = new string[] { "configs", "docs", "language", "macros", "plugins", "template", "tutorials" };

				// Strips temp segments from the install path to locate the old settings folders.
				// Example: /opt/app/Temp/ becomes /opt/app/.
				string oldConfigs = AppPath().Replace("Temp" + Path.DirectorySeparatorChar, "");
				oldConfigs = oldConfigs.Replace("temp" + Path.DirectorySeparatorChar, "");

                // On Unix-like systems UserDataPath does not create its shadow folder, so this
                // creates it.
                if (!Directory.Exists(UserDataPath()))
                {
					Directory.CreateDirectory(UserDataPath());
                }

                foreach (string OldNewDir in OldNewDirs)
                {
                    if (Directory.Exists(oldConfigs + OldNewDir))
                    {
						// Copies without overwriting, so files already in the user folder keep
						// their current contents.
						CopyFolder(oldConfigs + OldNewDir, UserDataPath() + OldNewDir);
                    }
                }

				if (!Directory.Exists(UserDataPath() + "temp"))
                {
					Directory.CreateDirectory(UserDataPath() + "temp");
                }

                //Post processing
				if (File.Exists(UserDataPath() + "configs" + gslash + "config.xml"))
                {
					var sr = new System.IO.StreamReader(UserDataPath() + "configs" + gslash + "config.xml", UTF8Encoding.UTF8);
                    sLine = sr.ReadToEnd();
                    sr.Close();


					// The same prefix rewrite as the first phase, now also covering files just
					// copied in. Backslashes are left as they are in this phase.
					sLine = sLine.Replace(@"C:\net_marcedit\C#\MProgram\MarcEdit\bin\Debug\XSLT\", AppPath() + "xslt\\");
					sLine = sLine.Replace(@"C:\net_marcedit\C#\MProgram\MarcEdit\bin\Debug\", UserDataPath());
					var sw1 = new System.IO.StreamWriter(UserDataPath() + "configs" + gslash + "config.xml", false, UTF8Encoding.UTF8);
                    sw1.Write(sLine);
                    sw1.Close();
                }


				if (File.Exists(UserDataPath() + "macros" + gslash + "_macros.txt"))
                {
					var sr = new System.IO.StreamReader(UserDataPath() + "macros" + gslash + "_macros.txt", UTF8Encoding.UTF8);
                    sLine = sr.ReadToEnd();
                    sr.Close();


					sLine = sLine.Replace(@"C:\net_marcedit\C#\MProgram\MarcEdit\bin\Debug\macros\", UserDataPath() + "macros" + gslash);
					var sw1 = new System.IO.StreamWriter(UserDataPath() + "macros" + gslash + "_macros.txt", false, UTF8Encoding.UTF8);
                    sw1.Write(sLine);
                    sw1.Close();

                }

                //read the function listing file to make sure the directory is correct
                string sOutput = "";
                string[] theWordArray;
                ArrayList Al1 = new ArrayList();
                ArrayList Al2 = new ArrayList();
                Al1.Add("MARC=>Dublin Core");
                Al2.Add("MARC=>Dublin Core	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\MARC21slim2RDFDC.xsl	0	2");
                Al1.Add("Dublin Core => MARC");
                Al2.Add("Dublin Core => MARC	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\RDFDC2MARC21slim.xsl	2	0	yes");
                Al1.Add("MARC=>MODS");
                Al2.Add("MARC=>MODS	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\MARC21slim2MODS3.xsl	0	2");
                Al1.Add("MODS=>MARCXML");
                Al2.Add("MODS=>MARCXML	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\MODS2MARC21slim.xsl	2	2");
                Al1.Add("OAIDC=>MARCXML");
                Al2.Add("OAIDC=>MARCXML	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\OAIDCtoMARCXML.xsl	2	1");
                Al1.Add("EAD=>HTML");
                Al2.Add("EAD=>HTML	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\EAD_2002_HTML_conv-1.xsl	2	2");
                Al1.Add("OAIMARC21=>MARC21");
                Al2.Add("OAIMARC21=>MARC21	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\OAIMARC21XML.xsl	2	2");
                Al1.Add("MODS=>MARC");
                Al2.Add("MODS=>MARC	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\MODS2MARC21slim.xsl	2	0");
                Al1.Add("EAD=>MARC");
                Al2.Add("EAD=>MARC	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\EADlitetoMARC21slimXML.xsl	2	0");
                Al1.Add("MARC=>FGDC");
                Al2.Add("MARC=>FGDC	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\MARC21slim2FGDC.xsl	0	2");
                Al1.Add("FGDC=>MARC");
                Al2.Add("FGDC=>MARC	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\fgdctoMARC21xml.xsl	2	0");
                Al1.Add("MARC=>MADS");
                Al2.Add("MARC=>MADS	C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\MARC21slim2MADS.xsl	0	2	no");

				if (File.Exists(UserDataPath() + "configs" + gslash + "function_list.dat"))
                {
					var sr = new System.IO.StreamReader(UserDataPath() + "configs" + gslash + "function_list.dat", UTF8Encoding.UTF8);

                    // Same merge as the first phase: file lines are kept, and defaults missing
                    // from the file are appended.
                    while (sr.Peek() > -1)
                    {
                        sLine = sr.ReadLine();
						sLine = sLine.Replace(@"C:\net_marcedit\C#\MProgram\MarcEdit\bin\Debug\", AppPath());
                        theWordArray = sLine.Split("\t".ToCharArray());
                        for (int i = 0; i < Al1.Count; i++)
                        {
                            if ((string)Al1[i] == theWordArray[0])
                            {
                                Al1.RemoveAt(i);
                                Al2.RemoveAt(i);
                            }
                        }
                        sOutput = sOutput + sLine + "\n";
                    }
                    sr.Close();
                    if (Al1.Count > 0)
                    {
                        for (int i = 0; i < Al1.Count; i++)
                        {
                            sOutput = sOutput + Al2[i] + "\n";
                        }
                    }

					sOutput = sOutput.Replace(@"C:\net_marcedit\C#\MProgram\MarcEdit\bin\Debug\", AppPath());
					var sw = new System.IO.StreamWriter(UserDataPath() + "configs" + gslash + "function_list.dat", false, UTF8Encoding.UTF8);
                    sw.Write(sOutput);
                    sw.Close();
                }

			}
			catch (Exception ex)
			{
				
				MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Uses the executable's folder with temp segments removed and a trailing separator added.
		/// Example: /opt/app/temp becomes /opt/app/.
		/// </summary>
		private static String AppPath()
		{
			string zLine = Application.StartupPath;


			zLine = zLine.Replace(gslash + "temp", "");
			zLine = zLine.Replace(gslash + "Temp", "");

			if (!zLine.EndsWith(gslash))
			{
				zLine += gslash;
			}
			return zLine;
		}

		private static void CopyFolder(string sourceFolder, string destFolder)
        {
            CopyFolder(sourceFolder, destFolder, false);
        }

        /// <summary>
        /// Copies recursively: first this folder's files, then each subfolder by a recursive call.
        /// Destination folders are created as needed. With overwrite false, File.Copy throws when a
        /// destination file exists; the empty catch absorbs any exception and ends this call's
        /// remaining work.
        /// </summary>
        private static void CopyFolder(string sourceFolder, string destFolder, bool overwrite)
        {
            try
            {
                if (!Directory.Exists(destFolder))
                    Directory.CreateDirectory(destFolder);

                string[] files = Directory.GetFiles(sourceFolder);
                foreach (string file in files)
                {
                    string name = Path.GetFileName(file);
                    string dest = Path.Combine(destFolder, name);
                    // Each copied item is appended to the log in the user data folder.
                    WriteLog("Copying File: " + file + " to: " + dest);
                    File.Copy(file, dest, overwrite);
                }

                string[] folders = Directory.GetDirectories(sourceFolder);
                foreach (string folder in folders)
                {
                    string name = Path.GetFileName(folder);
                    string dest = Path.Combine(destFolder, name);
                    WriteLog("Copying Folder: " + folder + " to: " + dest);
                    CopyFolder(folder, dest, overwrite);
                }
            }
            catch { }
        }

		private static void SetOs()
		{
			// Gets the name of the class the runtime uses to represent types, which differs
			// between runtimes. Only System.RuntimeType sets IsWindows to true; every other name,
			// including unknown ones, sets it to false.
			string t = typeof(System.Object).GetType().FullName;

			string vsType = t;
			switch (t)
			{
			case "System.RuntimeType":
				vsType = "Microsoft .NET Framework";
				break;

			case "System.MonoType":
				vsType = "Mono";
				break;

			case "System.Reflection.ClrType":
				vsType = "DotGNU Portable.NET";
				break;

			default:
				vsType = string.Format("Unknown ({0})", vsType);
				break;
			}
			if (vsType == "Microsoft .NET Framework")
			{
				IsWindows = true;
			}
			else
			{
				IsWindows = false;
			}
		}

		/// <summary>
		/// On Windows this returns a fixed subfolder of the roaming application-data folder,
		/// creating it if missing. Otherwise it returns the shadow folder under AppPath, which is
		/// not created here. The result always ends with a separator, so callers append names
		/// directly.
		/// </summary>
		private static string UserDataPath()
		{
			string ApplicationSettingsFolder = "";
			if (IsWindows)
			{
				ApplicationSettingsFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
						+ Path.DirectorySeparatorChar
						+ "marcedit"
						+ Path.DirectorySeparatorChar;

				if (!Directory.Exists(ApplicationSettingsFolder))
				{
					Directory.CreateDirectory(ApplicationSettingsFolder);
				}
			}
			else
			{
				ApplicationSettingsFolder = AppPath() + "shadow" + Path.DirectorySeparatorChar;
			}
			return ApplicationSettingsFolder;
		}

		/// <summary>
		/// Returns the system directory with a trailing separator, so file names can be appended to
		/// it directly.
		/// </summary>
		private static string SysDir()
		{
			//Fetch the system directory(32-bit or wow64)
			string sysdir = Environment.SystemDirectory;
			if ((!sysdir.EndsWith(gslash)))
			{
				sysdir += gslash;
			}
			return sysdir;
		}

		/// <summary>
		/// Removes the log file. If deletion fails, the error is written to that same log through
		/// WriteLog.
		/// </summary>
		private static void DeleteLog()
		{
			if (File.Exists(UserDataPath() + @"migrate_files.txt"))
			{
				try
				{
					File.Delete(UserDataPath() + @"migrate_files.txt");
				}
				catch (System.Exception ex)
				{
					WriteLog(ex.ToString());
				}
			}
		}

        /// <summary>
        /// Appends one line to the log file in the user data folder, creating the file if needed.
        /// Any failure is ignored, so logging never interrupts copying.
        /// </summary>
        private static void WriteLog(string t)
        {
            try
            {
                var sw = new System.IO.StreamWriter(UserDataPath() + @"migrate_files.txt", true);
                sw.WriteLine(t);
                sw.Close();
            }
            catch { }
        }
    }
}
