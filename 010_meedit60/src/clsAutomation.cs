/*
 * Runs a PowerShell script against a source and a destination file and collects its output as
 * text.
 */
using System;
using System.Text;
using System.Management.Automation.Runspaces;
using System.Management.Automation;
using System.Threading;
using System.IO;


namespace meedit60
{
    class clsAutomation
    {
      private Encoding pEncoding;
      internal meedit60 parent_object;
      public Encoding FileEncoding
      {
        get
        {
          return pEncoding;
        }
        set
        {
          pEncoding = value;
        }
      }

        /// <summary>
        /// The script receives SourceFile and DestinationFile as parameters. It runs asynchronously
        /// while the parent's EventPump is called about once a second. Afterwards the string form
        /// of each output object becomes one line of sResults, which is also logged.
        /// </summary>
        internal void RunPowerShellScript(string sSource,string sDest, string scriptText, out string sResults)
        {
          sResults = "";
          using (PowerShell ps = PowerShell.Create())
          {
            ps.AddScript(scriptText);
            ps.AddParameter("SourceFile", sSource);
            ps.AddParameter("DestinationFile", sDest);

            PSDataCollection<PSObject> scriptResults_1 = new PSDataCollection<PSObject>();
            IAsyncResult asynResult_1 = ps.BeginInvoke<PSObject, PSObject>(null, scriptResults_1);
            while (asynResult_1.IsCompleted == false)
            {
              parent_object.EventPump("Waiting for script to complete");
              Thread.Sleep(1000);
            }

            StringBuilder stringBuilder = new StringBuilder();

            foreach (var item in scriptResults_1)
            {
              stringBuilder.AppendLine(item.ToString());
            }
            helpers.LogString("", "", "", stringBuilder.ToString());
            sResults = stringBuilder.ToString();
          }
        }
    }
}
