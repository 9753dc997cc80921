using System.IO;
using Tests.Shared;
using Xunit;

namespace RunAsX86.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void RunsTheNamedExeInProcess_FromItsOwnFolder()
        {
            string folder = MonoProcess.NewFolder();
            MonoProcess.CopyBeside(folder, "RunAsX86.exe", "bootloader.exe");
            ProgramFolder.WriteDataFiles(folder);
            // The target is named relative to the folder, so it is found beside RunAsX86.exe.
            var (code, output) = MonoProcess.Run(Path.Combine(folder, "RunAsX86.exe"), "bootloader.exe");
            Assert.True(code == 0, output);
            // The prefix is replaced by the folder and the backslash by '/': Prefix +
            // @"macros\m1.txt" becomes folder + "/macros/m1.txt".
            Assert.Equal(folder + "/macros/m1.txt\n", ProgramFolder.Read(folder, "macros", "_macros.txt"));
        }

        [Fact]
        public void AMissingTarget_GoesToTheErrorMessage()
        {
            string folder = MonoProcess.NewFolder();
            MonoProcess.CopyBeside(folder, "RunAsX86.exe");
            // Without a display the message box itself throws, which shows the path that was taken.
            var (code, output) = MonoProcess.Run(Path.Combine(folder, "RunAsX86.exe"), "missing.exe", ("DISPLAY", null));
            Assert.NotEqual(0, code);
            Assert.Contains("MessageBox.Show", output);
        }
    }
}
