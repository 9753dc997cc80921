using System;
using System.Diagnostics;
using System.IO;

namespace Tests.Shared
{
    /// <summary>A stand-in server of stubs/servers, built into the test's output folder, run under Mono until disposed.</summary>
    public sealed class StandInServer : IDisposable
    {
        readonly Process process;

        public StandInServer(string exe, string args = "")
        {
            process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + "\" " + args)
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            });
            // Its first line says that it listens.
            process.StandardOutput.ReadLine();
        }

        /// <summary>Closing its standard input ends it.</summary>
        public void Dispose()
        {
            process.StandardInput.Close();
            if (!process.WaitForExit(5000)) process.Kill();
        }
    }
}
