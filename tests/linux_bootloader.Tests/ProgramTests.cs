/*
 * Runs linux_bootloader.exe with HOME set to a new folder and XDG_CONFIG_HOME unset, and expects
 * the user data under HOME/.config/marcedit. The first run copies the docs, language, plugins,
 * template and tutorials folders there with their subfolders and creates temp. It keeps a file the
 * user already has. It rewrites the data files so macro and docs paths point at the user folder,
 * while XSLT paths stay under the program folder. A second run turns the backslashes in config.xml
 * and function_list.dat into slashes and logs copies to migrate_files.txt.
 */
using System.IO;
using Tests.Shared;
using Xunit;

namespace linux_bootloader.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void Migrate_CopiesTheFoldersAndRebasesTheDataFiles()
        {
            string program = MonoProcess.NewFolder(), home = MonoProcess.NewFolder();
            MonoProcess.CopyBeside(program, "linux_bootloader.exe");
            ProgramFolder.WriteDataFiles(program);
            foreach (string dir in new[] { "docs", "language", "plugins", "template", "tutorials" })
                Directory.CreateDirectory(Path.Combine(program, dir, "sub"));
            File.WriteAllText(Path.Combine(program, "docs", "sub", "readme.txt"), "docs");
            string user = Path.Combine(home, ".config", "marcedit");
            Directory.CreateDirectory(Path.Combine(user, "language"));
            File.WriteAllText(Path.Combine(user, "language", "own.txt"), "kept");
            // This file has the same name as the user's copy, which shows that an existing user
            // file is not overwritten.
            File.WriteAllText(Path.Combine(program, "language", "own.txt"), "program's");
            string exe = Path.Combine(program, "linux_bootloader.exe");

            var (code, output) = MonoProcess.Run(exe, "", ("HOME", home), ("XDG_CONFIG_HOME", null));
            Assert.True(code == 0, output);
            Assert.Equal("docs", File.ReadAllText(Path.Combine(user, "docs", "sub", "readme.txt")));
            Assert.True(Directory.Exists(Path.Combine(user, "tutorials", "sub")));
            Assert.True(Directory.Exists(Path.Combine(user, "temp")));
            Assert.Equal("kept", File.ReadAllText(Path.Combine(user, "language", "own.txt")));
            Assert.Equal(user + "/macros/m1.txt\n", ProgramFolder.Read(user, "macros", "_macros.txt"));
            string functions = ProgramFolder.Read(user, "configs", "function_list.dat");
            Assert.StartsWith("MARC=>MODS\t" + program + @"/XSLT\own.xsl", functions);
            Assert.Equal(12, functions.TrimEnd('\n').Split('\n').Length);
            Assert.Equal("<config><xslt>" + program + @"/xslt\a.xsl</xslt><path>" + user + @"/docs\</path></config>", ProgramFolder.Read(user, "configs", "config.xml"));

            // A second run finds the files in the user data folder and rewrites all three.
            (code, output) = MonoProcess.Run(exe, "", ("HOME", home), ("XDG_CONFIG_HOME", null));
            Assert.True(code == 0, output);
            Assert.Equal("<config><xslt>" + program + "/xslt/a.xsl</xslt><path>" + user + "/docs/</path></config>", ProgramFolder.Read(user, "configs", "config.xml"));
            Assert.StartsWith("MARC=>MODS\t" + program + "/xslt/own.xsl\t0\t2\n", ProgramFolder.Read(user, "configs", "function_list.dat"));
            Assert.Contains("Copying File: ", File.ReadAllText(Path.Combine(user, "migrate_files.txt")));
        }
    }
}
