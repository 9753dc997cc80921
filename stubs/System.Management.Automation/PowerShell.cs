// Stand-in for Windows PowerShell's hosting API (System.Management.Automation), which does not
// exist on Linux: only the members 010's clsAutomation calls. The script runs in the PowerShell
// 7 command `pwsh` (the dotnet tool "PowerShell"), its parameters passed by name, and each line
// of its output comes back as one PSObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace System.Management.Automation
{
    public class PowerShell : IDisposable
    {
        readonly List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
        string script = "";
        string scriptFile;

        PowerShell() { }

        public static PowerShell Create()
        {
            return new PowerShell();
        }

        public PowerShell AddScript(string script)
        {
            this.script = script;
            return this;
        }

        public PowerShell AddParameter(string parameterName, object value)
        {
            parameters.Add(new KeyValuePair<string, object>(parameterName, value));
            return this;
        }

        /// <summary>Starts pwsh on the script; the output lines are added to output as they come.</summary>
        public IAsyncResult BeginInvoke<TInput, TOutput>(PSDataCollection<TInput> input, PSDataCollection<TOutput> output)
        {
            scriptFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ps1");
            File.WriteAllText(scriptFile, script, new UTF8Encoding(true));
            var arguments = new StringBuilder("-NoProfile -NonInteractive -File " + Quote(scriptFile));
            foreach (var parameter in parameters)
            {
                arguments.Append(" -" + parameter.Key + " " + Quote(Convert.ToString(parameter.Value)));
            }
            var start = new ProcessStartInfo(Pwsh(), arguments.ToString())
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8
            };
            Process process = Process.Start(start);
            Task errors = process.StandardError.ReadToEndAsync();
            return Task.Run(() =>
            {
                string line;
                while ((line = process.StandardOutput.ReadLine()) != null)
                {
                    output.Add((TOutput)(object)new PSObject(line));
                }
                errors.Wait();
                process.WaitForExit();
                process.Dispose();
            });
        }

        /// <summary>pwsh from the PATH, or from the dotnet tools folder where `dotnet tool install --global` puts it.</summary>
        static string Pwsh()
        {
            string tool = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".dotnet", "tools", "pwsh");
            return File.Exists(tool) ? tool : "pwsh";
        }

        static string Quote(string value)
        {
            return "\"" + value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        public void Dispose()
        {
            if (scriptFile != null && File.Exists(scriptFile))
            {
                try { File.Delete(scriptFile); } catch { }
            }
        }
    }

    public class PSDataCollection<T> : IEnumerable<T>
    {
        readonly List<T> items = new List<T>();

        public void Add(T item)
        {
            lock (items) { items.Add(item); }
        }

        public IEnumerator<T> GetEnumerator()
        {
            lock (items) { return new List<T>(items).GetEnumerator(); }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class PSObject
    {
        readonly object value;

        public PSObject(object value)
        {
            this.value = value;
        }

        public override string ToString()
        {
            return Convert.ToString(value);
        }
    }
}

namespace System.Management.Automation.Runspaces
{
    // clsAutomation names this namespace in a using directive; nothing in it is called.
    internal static class RunspaceNamespace { }
}
