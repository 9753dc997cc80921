using System;
using System.Collections.Generic;
using System.IO;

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
      StreamReader tr = null;
      StreamWriter tw = null;
      try
      {
        HashSet<int> named = new HashSet<int>();
        tr = new StreamReader(logfile, parent.FileEncoding, true);
        while (tr.Peek() > -1)
        {
          string[] parts = tr.ReadLine().Split('\t');
          if (parts.Length < 4 || !helpers.IsNumeric(parts[0].Trim()))
          {
            continue;
          }
          bool found = tags.Length == 0;
          foreach (string t in tags)
          {
            if (parts[1].StartsWith("=" + t) || parts[2].StartsWith("=" + t))
            {
              found = true;
            }
          }
          if (found)
          {
            named.Add(Convert.ToInt32(parts[0].Trim()));
          }
        }
        tr.Close();

        if (string.IsNullOrEmpty(changed_records))
        {
          changed_records = helpers.GenerateTempFile();
          helpers.PreserveTempFile(changed_records);
        }
        tw = new StreamWriter(changed_records, false, parent.FileEncoding);
        tr = new StreamReader(recordfile, parent.FileEncoding, false);
        int lRecordCount = 0;
        while (tr.Peek() > -1)
        {
          List<string> record = helpers.ReadRecord(tr);
          if (record.Count == 0)
          {
            continue;
          }
          // A leader also starts a record where no blank line comes before it.
          foreach (List<string> part in helpers.SplitAtLeaders(record))
          {
            lRecordCount++;
            if (named.Contains(lRecordCount))
            {
              helpers.WriteRecord(tw, part);
            }
          }
        }
        tr.Close();
        tw.Close();
      }
      catch (Exception ex)
      {
        helpers.Close(tr, tw);
        parent.LastError = ex.ToString();
      }
    }
  }
}
