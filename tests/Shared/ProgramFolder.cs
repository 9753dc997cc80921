using System.IO;

namespace Tests.Shared
{
    /// <summary>The three data files of an installed program folder, still holding the developer prefix.</summary>
    public static class ProgramFolder
    {
        /// <summary>
        /// The tests expect this exact prefix to be rewritten to the program's folder in each data
        /// file.
        /// </summary>
        public const string Prefix = @"C:\net_marcedit\C#\MProgram\MarcEdit\bin\Debug\";

        public static void WriteDataFiles(string folder)
        {
            Directory.CreateDirectory(Path.Combine(folder, "configs"));
            Directory.CreateDirectory(Path.Combine(folder, "macros"));
            // Both XSLT paths and the docs path start with the prefix.
            File.WriteAllText(Path.Combine(folder, "configs", "config.xml"), "<config><xslt>" + Prefix + @"XSLT\a.xsl</xslt><path>" + Prefix + @"docs\</path></config>");
            File.WriteAllText(Path.Combine(folder, "macros", "_macros.txt"), Prefix + @"macros\m1.txt" + "\n");
            // The line is tab-separated; only its second field holds the prefix.
            File.WriteAllText(Path.Combine(folder, "configs", "function_list.dat"), "MARC=>MODS\t" + Prefix + @"XSLT\own.xsl" + "\t0\t2\n");
        }

        public static string Read(string folder, string dir, string file) => File.ReadAllText(Path.Combine(folder, dir, file));
    }
}
