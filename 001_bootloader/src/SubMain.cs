/*
 * Registers or unregisters the MARCEngine assemblies depending on the command-line switches.
 * "-pre" and "-u" unregister assemblies from COM and remove them from the global assembly cache.
 * With neither switch, the program registers and caches them, copies native libraries into the
 * system folder, and rewrites three shipped files. That rewrite replaces a fixed build-folder path
 * with the install folder and appends missing default entries to function_list.dat. Every path is
 * built by AppPath, which relies on gslash being set by the static constructor.
 */
using System;
using System.Collections;
using System.Text;
using System.EnterpriseServices;
using System.EnterpriseServices.Internal;
using System.Diagnostics;


using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;


namespace bootloader
{
    public class SubMain
    {
	/// <summary>
	/// Directory separator as a string, used to join folder names and to force trailing separators;
	/// the static constructor sets it before Main or AppPath can read it.
	/// </summary>
	public static string gslash;

	static SubMain()
	{
		gslash = System.IO.Path.DirectorySeparatorChar.ToString();
	}

	/// <summary>
	/// Chooses one of three paths: "-pre" unregisters a subset and returns, "-u" unregisters the
	/// full set, and anything else installs and patches the files. BinarySearch returns a
	/// non-negative index only when it locates the switch, so each test compares against -1.
	/// </summary>
	[STAThread]
    	static void Main(string[] args)

        {
	    System.Diagnostics.Debug.WriteLine(AppPath());
	    if (Array.BinarySearch(args, "-pre") > -1)
	    {
	    	// Nothing is unregistered unless MARCEngine.dll sits in the install folder, but the
	    	// return below runs either way, so "-pre" never reaches the install branch.
	    	if (System.IO.File.Exists(AppPath() + "MARCEngine.dll"))	
	    	{
	    		System.Diagnostics.Debug.WriteLine("Start: Uninstall from GAC, Add registry items");
	       		// Each assembly is unregistered from COM before it is removed from the cache. One
	       		// try covers all calls, so the first exception silently skips every call after it.
	       		try
	       			{
	              			Publish p = new Publish();
	              			p.UnRegisterAssembly(AppPath() + "mengine60.dll");
	       				p.UnRegisterAssembly(AppPath() + "marc82utf8.dll");
	              			p.UnRegisterAssembly(AppPath() + "meUTF2MARC.dll");
					p.UnRegisterAssembly(AppPath() + "MARCEngine.dll");
					p.UnRegisterAssembly(AppPath() + "Zoom.Net.dll");
		p.UnRegisterAssembly(AppPath() + "Zoom.Net.YazSharp.dll");
					
					p.GacRemove(AppPath() + "MARCEngine.dll");
					p.GacRemove(AppPath() + "mengine60.dll");
	              			p.GacRemove(AppPath() + "marc82utf8.dll");
	              			p.GacRemove(AppPath() + "meUTF2MARC.dll");
					p.GacRemove(AppPath() + "Zoom.Net.dll");
					p.GacRemove(AppPath() + "Zoom.Net.YazSharp.dll");
					
	        		}
			catch{}
			}
				return;
		}
	if(Array.BinarySearch(args, "-u") > -1)
	    {
	    	if (System.IO.File.Exists(AppPath() + "MARCEngine.dll"))	
	    	{
	    		System.Diagnostics.Debug.WriteLine("Start: Uninstall from GAC, Add registry items");
	       		try
	       			{
	       				Publish p = new Publish();
	       				// Unlike "-pre", this list also covers MacroInterfaces and the IKVM and
	       				// saxon assemblies.
	       				p.UnRegisterAssembly(AppPath() + "MacroInterfaces.dll");
	              			p.UnRegisterAssembly(AppPath() + "mengine60.dll");
	       				p.UnRegisterAssembly(AppPath() + "marc82utf8.dll");
	              			p.UnRegisterAssembly(AppPath() + "meUTF2MARC.dll");
					p.UnRegisterAssembly(AppPath() + "MARCEngine.dll");
					

					p.UnRegisterAssembly(AppPath() + "IKVM.Runtime.dll"); 
					p.UnRegisterAssembly(AppPath() + "IKVM.GNU.Classpath.dll");
					p.UnRegisterAssembly(AppPath() + "saxon8.dll");
					p.UnRegisterAssembly(AppPath() + "saxon8api.dll");
					
					p.UnRegisterAssembly(AppPath() + "Zoom.Net.dll");
					p.UnRegisterAssembly(AppPath() + "Zoom.Net.YazSharp.dll");
					
					p.GacRemove(AppPath() + "MacroInterfaces.dll");
					p.GacRemove(AppPath() + "MARCEngine.dll");
					p.GacRemove(AppPath() + "mengine60.dll");
	              			p.GacRemove(AppPath() + "marc82utf8.dll");
	              			p.GacRemove(AppPath() + "meUTF2MARC.dll");
					p.GacRemove(AppPath() + "IKVM.Runtime.dll"); 
					p.GacRemove(AppPath() + "IKVM.GNU.Classpath.dll");
					p.GacRemove(AppPath() + "saxon8.dll");
					p.GacRemove(AppPath() + "saxon8api.dll");
					p.GacRemove(AppPath() + "Zoom.Net.dll");
					p.GacRemove(AppPath() + "Zoom.Net.YazSharp.dll");
					
	        		}
			catch{}
			}
			
		}
		else
		{
			/* Before installation resume, the engine needs to install some dll files */
			if (System.IO.File.Exists(AppPath() + "MARCEngine.dll"))	
			{
		       		// Registers each assembly for COM first, then installs it in the global
		       		// assembly cache; MARCEngine.dll is registered last but cached first. As
		       		// above, one exception ends the whole block.
		       		try
		       			{
		              			Publish p = new Publish();
		              			p.RegisterAssembly(AppPath() + "mengine60.dll");
		       				p.RegisterAssembly(AppPath() + "marc82utf8.dll");
		              			p.RegisterAssembly(AppPath() + "meUTF2MARC.dll");
						p.RegisterAssembly(AppPath() + "MacroInterfaces.dll");
						p.RegisterAssembly(AppPath() + "Zoom.Net.dll");	
						p.RegisterAssembly(AppPath() + "Zoom.Net.YazSharp.dll");	
					
						p.RegisterAssembly(AppPath() + "IKVM.Runtime.dll"); 
						p.RegisterAssembly(AppPath() + "IKVM.GNU.Classpath.dll");
						p.RegisterAssembly(AppPath() + "saxon8.dll");
						p.RegisterAssembly(AppPath() + "saxon8api.dll");
											p.RegisterAssembly(AppPath() + "MARCEngine.dll");
						
						p.GacInstall(AppPath() + "MARCEngine.dll");
						p.GacInstall(AppPath() + "mengine60.dll");
		              				p.GacInstall(AppPath() + "marc82utf8.dll");
		              				p.GacInstall(AppPath() + "meUTF2MARC.dll");
						p.GacInstall(AppPath() + "MacroInterfaces.dll");
						p.GacInstall(AppPath() + "IKVM.Runtime.dll"); 
						p.GacInstall(AppPath() + "IKVM.GNU.Classpath.dll");
						p.GacInstall(AppPath() + "saxon8.dll");
						p.GacInstall(AppPath() + "saxon8api.dll");
						p.GacInstall(AppPath() + "Zoom.Net.dll");	
						p.GacInstall(AppPath() + "Zoom.Net.YazSharp.dll");	
					
		        		}
		       		catch{}
				// File.Copy without an overwrite flag throws when the target exists, so a library
				// already in the system folder ends this block and the later copies are skipped.
				try
				{
					System.IO.File.Copy(AppPath() + "iconv.dll", SysDir() + "iconv.dll");							 
					System.IO.File.Copy(AppPath() + "libxml2.dll", SysDir() + "libxml2.dll");
					System.IO.File.Copy(AppPath() + "yaz.dll", SysDir() + "yaz.dll");
					System.IO.File.Copy(AppPath() + "zlib1.dll", SysDir() + "zlib1.dll");
				}
				catch{}
				}
			//After install--fix the file references in the configure file.
				

				string filecontents = "";
				// Runs whether or not MARCEngine.dll exists. The whole file is read, the build
				// path replaced with AppPath, and the result written back over the original;
				// unlike the steps above, a missing file here is not caught.
				StreamReader sr = new StreamReader(AppPath() + "configs" + gslash + "config.xml", Encoding.UTF8);
				filecontents = sr.ReadToEnd();
				sr.Close();
				filecontents = filecontents.Replace("C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\", AppPath());
				
				StreamWriter sw = new StreamWriter(AppPath() + "configs" + gslash + "config.xml", false, Encoding.UTF8);
				sw.Write(filecontents);
				sw.Close();
				
				sr = new StreamReader(AppPath() + "macros" + gslash + "_macros.txt", Encoding.UTF8);
				filecontents = sr.ReadToEnd();
				sr.Close();
				// This pattern includes "macros\", so each macro path is rebased onto the macros
				// folder of the install, e.g. "...\Debug\macros\a.txt" becomes "<AppPath>macros\a.txt".
				filecontents = filecontents.Replace("C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\macros\\", AppPath() + "macros" + gslash);
				sw = new StreamWriter(AppPath() + "macros" + gslash + "_macros.txt", false, Encoding.UTF8);
				sw.Write(filecontents);
				sw.Close();
				
				string newvalues = "";
				string[] Split_String;
				
				//Adding Batprocessing values 
		//[Name of menu item]	[Full Location]	[source]	[Destination]	[Preview]
				ArrayList origvalue = new ArrayList();
				// origvalue and newvalue are parallel lists: index i holds a default entry's menu
				// name and its full tab-separated line, so both are added to and removed from at
				// the same index.
				ArrayList newvalue = new ArrayList();
				
				origvalue.Add("MARC=>Dublin Core");
				// The numbers after the path fill the source and destination columns, and a
				// trailing yes or no, where present, fills Preview; the path still names the build
				// folder and is rebased after the merge.
				newvalue.Add("MARC=>Dublin Core\tC:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\MARC21slim2RDFDC.xsl\t0\t2");
				
				origvalue.Add("Dublin Core => MARC");
				newvalue.Add("Dublin Core => MARC\tC:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\RDFDC2MARC21slim.xsl\t2\t0\tyes");
				
				origvalue.Add("MARC=>MODS");
				newvalue.Add("MARC=>MODS\tC:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\MARC21slim2MODS3.xsl\t0\t2");

				origvalue.Add("MODS=>MARCXML");
				newvalue.Add("MODS=>MARCXML\tC:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\MODS2MARC21slim.xsl\t2\t2");
				
				origvalue.Add("OAIDC=>MARCXML");
				newvalue.Add("OAIDC=>MARCXML\tC:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\OAIDCtoMARCXML.xsl\t2\t1");	
				
				origvalue.Add("EAD=>HTML");
				newvalue.Add("EAD=>HTML\tC:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\EAD_2002_HTML_conv-1.xsl\t2\t2");
				
				origvalue.Add("OAIMARC21=>MARC21");
				newvalue.Add("OAIMARC21=>MARC21\tC:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\OAIMARC21XML.xsl\t2\t2");
				
				
				origvalue.Add("MODS=>MARC");
				newvalue.Add("MODS=>MARC\tC:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\MODS2MARC21slim.xsl\t2\t0");	
				
				origvalue.Add("EAD=>MARC");
				newvalue.Add("EAD=>MARC\tC:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\EADlitetoMARC21slimXML.xsl\t2\t0");
				
				origvalue.Add("MARC=>FGDC");
				newvalue.Add("MARC=>FGDC\tC:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\MARC21slim2FGDC.xsl\t0\t2");
				
				origvalue.Add("FGDC=>MARC");
				newvalue.Add("FGDC=>MARC\tC:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\fgdctoMARC21xml.xsl\t2\t0");
				
				origvalue.Add("MARC=>MADS");
				newvalue.Add("MARC=>MADS\tC:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\XSLT\\MARC21slim2MADS.xsl\t0\t2\tno");

				sr = new StreamReader(AppPath() + "configs" + gslash + "function_list.dat", Encoding.UTF8);
				// Copies each existing line, rebased, into newvalues joined by "\n", and drops any
				// default whose name equals the line's first tab field so that entry is not
				// appended twice.
				while (sr.Peek() > -1)
				{
				   filecontents = sr.ReadLine();
				   filecontents = filecontents.Replace("C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\", AppPath());			   
				   Split_String = filecontents.Split("\t".ToCharArray());
				   for (int i = 0; i < origvalue.Count; i++)
				     {
				        if ((string)origvalue[i] == Split_String[0])
					{
						 origvalue.RemoveAt(i);
						 newvalue.RemoveAt(i);
					}
  				     }
				
				newvalues += filecontents + "\n";
				}
				sr.Close();
				
				// Defaults still listed after the scan are absent from the file and are appended
				// after its existing lines.
				if (origvalue.Count > 0)
				{
				   for (int i = 0; i < origvalue.Count; i++)
				   {
				     	newvalues += newvalue[i] + "\n";
				   }

				}
				// Needed because the appended defaults still carry the build path, e.g.
				// "C:\net_marcedit\C#\MProgram\MarcEdit\bin\Debug\XSLT\MARC21slim2MADS.xsl"
				// becomes "<AppPath>XSLT\MARC21slim2MADS.xsl"; lines read from the file were
				// already rebased.
				newvalues = newvalues.Replace("C:\\net_marcedit\\C#\\MProgram\\MarcEdit\\bin\\Debug\\", AppPath());
				sw = new StreamWriter(AppPath() + "configs" + gslash + "function_list.dat", false, Encoding.UTF8);
				sw.Write(newvalues);
				sw.Close();
		}
	}


        		/// <summary>
        		/// Takes the startup folder, removes every occurrence of the separator followed by
        		/// "Temp", and adds a trailing separator if absent, e.g. "D:\Setup\Temp" becomes
        		/// "D:\Setup\". Callers append file and folder names directly, so the trailing
        		/// separator is required.
        		/// </summary>
        		static string AppPath()
        		{
           		string apppath = Application.StartupPath;
            		apppath = apppath.Replace(gslash + "Temp", "");
            		if (!apppath.EndsWith(gslash)) { apppath += gslash; }
            		return apppath;
        		}
	    		/// <summary>
	    		/// System folder with a trailing separator, the target of the native library copies
	    		/// in Main.
	    		/// </summary>
	    		static string SysDir()
        		{
           		string sysdir = System.Environment.SystemDirectory;
            		if (!sysdir.EndsWith(gslash)) { sysdir += gslash; }
            		return sysdir;
        		}
    }
}
