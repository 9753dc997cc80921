using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace meedit60
{
  /// <summary>
  /// Reads a change log written by helpers.LogString (record number, old text, new text and
  /// action, tab separated) and copies the records of recordfile that it names to changed_records.
  /// </summary>
  internal class Logger
  {
    internal meedit60 parent;

    /// <summary>
    /// field_options lists tags (comma or space separated, e.g. "245,650"): only log lines whose
    /// old or new text is a field of one of them count; empty means every line. An empty
    /// changed_records gets a temp file, handed back through the reference. Each named record is
    /// written once, in its order in recordfile.
    /// </summary>
    internal void ProcessLog(ref string logfile, ref string recordfile, ref string changed_records, ref string field_options)
    {
      string[] tags = (field_options ?? "").Split(", ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
      try
      {
        HashSet<int> named = new HashSet<int>();
        foreach (string sLine in File.ReadAllLines(logfile, parent.FileEncoding))
        {
          string[] parts = sLine.Split('\t');
          if (parts.Length < 4 || !helpers.IsNumeric(parts[0].Trim())) { continue; }
          if (tags.Length == 0 || tags.Any(t => parts[1].StartsWith("=" + t) || parts[2].StartsWith("=" + t)))
          {
            named.Add(Convert.ToInt32(parts[0].Trim()));
          }
        }

        if (string.IsNullOrEmpty(changed_records))
        {
          changed_records = helpers.GenerateTempFile();
          helpers.PreserveTempFile(changed_records);
        }
        using (StreamWriter tw = new StreamWriter(changed_records, false, parent.FileEncoding))
        {
          int lRecordCount = 0;
          foreach (string[] record in Reporting.Records(recordfile, parent.FileEncoding))
          {
            lRecordCount++;
            if (named.Contains(lRecordCount))
            {
              tw.WriteLine(string.Join(Environment.NewLine, record) + Environment.NewLine);
            }
          }
        }
      }
      catch (Exception ex)
      {
        parent.LastError = ex.ToString();
      }
    }
  }
}
