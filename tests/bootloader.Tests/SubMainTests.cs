/*
 * Runs bootloader.exe as a separate process in a new folder that holds the shared data files, then
 * checks what each run mode does to those files. With no argument, it rewrites the paths in
 * config.xml, _macros.txt and function_list.dat so they start with the program folder. It also
 * leaves function_list.dat with 12 lines, ending in the MARC=>MADS entry. The -pre and -u modes
 * keep the original prefix. A run without the data files exits non-zero and names config.xml in
 * its output.
 */
using System.IO;
using System.Linq;
using Tests.Shared;
using Xunit;

namespace bootloader.Tests
{
    public class SubMainTests
    {
        /// <summary>
        /// Each test gets its own folder with the executable and the data files, so no test reads
        /// files rewritten by another.
        /// </summary>
        static string Install()
        {
            string folder = MonoProcess.NewFolder();
            MonoProcess.CopyBeside(folder, "bootloader.exe");
            ProgramFolder.WriteDataFiles(folder);
            return folder;
        }

        [Fact]
        public void Install_RebasesTheDataFilesAndAppendsTheMissingConversions()
        {
            string folder = Install();
            var (code, output) = MonoProcess.Run(Path.Combine(folder, "bootloader.exe"), "");
            Assert.True(code == 0, output);
            // The expected paths join the folder and a slash to Windows-style relative parts, so
            // the separators mix, as in folder/XSLT\a.xsl.
            string app = folder + "/";
            Assert.Equal("<config><xslt>" + app + @"XSLT\a.xsl</xslt><path>" + app + @"docs\</path></config>", ProgramFolder.Read(folder, "configs", "config.xml"));
            Assert.Equal(app + "macros/m1.txt\n", ProgramFolder.Read(folder, "macros", "_macros.txt"));
            string[] lines = ProgramFolder.Read(folder, "configs", "function_list.dat").TrimEnd('\n').Split('\n');
            Assert.Equal("MARC=>MODS\t" + app + @"XSLT\own.xsl" + "\t0\t2", lines[0]);
            Assert.Equal(12, lines.Length);
            // The user's own MARC=>MODS line stays first and appears once, even though the
            // conversions are appended after it.
            Assert.Single(lines, l => l.StartsWith("MARC=>MODS\t"));
            Assert.Equal("MARC=>MADS\t" + app + @"XSLT\MARC21slim2MADS.xsl" + "\t0\t2\tno", lines.Last());
        }

        [Theory]
        [InlineData("-pre")]
        [InlineData("-u")]
        public void PreAndUninstall_LeaveTheDataFilesAlone(string mode)
        {
            string folder = Install();
            // A MARCEngine.dll that is not a library is placed in the folder; these modes must
            // still exit with code 0 and leave the data files alone.
            File.WriteAllText(Path.Combine(folder, "MARCEngine.dll"), "not a library");
            var (code, output) = MonoProcess.Run(Path.Combine(folder, "bootloader.exe"), mode);
            Assert.True(code == 0, output);
            Assert.StartsWith("MARC=>MODS\t" + ProgramFolder.Prefix, ProgramFolder.Read(folder, "configs", "function_list.dat"));
            Assert.Contains(ProgramFolder.Prefix, ProgramFolder.Read(folder, "configs", "config.xml"));
        }

        [Fact]
        public void Install_WithoutTheDataFiles_Fails()
        {
            string folder = MonoProcess.NewFolder();
            MonoProcess.CopyBeside(folder, "bootloader.exe");
            var (code, output) = MonoProcess.Run(Path.Combine(folder, "bootloader.exe"), "");
            Assert.NotEqual(0, code);
            Assert.Contains("config.xml", output);
        }
    }
}
