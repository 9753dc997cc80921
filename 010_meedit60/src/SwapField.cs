using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace meedit60
{
  /// <summary>
  /// Moves subfields, or whole fields, into new fields of another tag, record by record.
  /// </summary>
  internal class SwapField
  {
    internal Encoding FileEncoding;
    internal meedit60 parent_Object;

    /// <summary>
    /// SourceArgs is {tag, subfield codes}, DestArgs is {tag, subfield code, indicators}. From each
    /// field of the source tag, the subfields of those codes (all of them when no code is given; a
    /// control field's data, as $a) go into one new field of the destination tag, put in tag order:
    /// under the destination code (their own when none is given), with the indicators given (the
    /// source field's when none are given), or as bare data in a control field. The moved
    /// subfields leave the source field, and a field left without any is dropped, unless
    /// lOptions[0] is 1, which copies instead. lCount is the number of fields made.
    /// </summary>
    internal string Swap_Fields(ref string sSource, ref string[] SourceArgs, ref string[] DestArgs, ref int[] lOptions, out int lCount, bool isFile)
    {
      bool keep = lOptions != null && lOptions.Length > 0 && lOptions[0] == 1;
      string sDest = isFile ? helpers.GenerateTempFile() : "";
      StringBuilder output = new StringBuilder();
      TextReader tr = null;
      TextWriter tw = null;
      int lRecordCount = 0;
      lCount = 0;
      try
      {
        tr = helpers.OpenReader(sSource, isFile, FileEncoding);
        tw = helpers.OpenWriter(sDest, isFile, FileEncoding, output);
        if (SourceArgs.Length < 1 || DestArgs.Length < 1 || DestArgs[0].TrimStart('=').Length != 3)
        {
          throw new ArgumentException("Swap_Fields takes {tag, subfields} and {tag, subfield, indicators}.");
        }
        string codes = SourceArgs.Length > 1 ? SourceArgs[1] : "";
        string code = DestArgs.Length > 1 ? DestArgs[1] : "";
        string tag = "=" + DestArgs[0].TrimStart('=');
        string ind = DestArgs.Length > 2 ? DestArgs[2].Replace(' ', '\\') : "";
        bool control = helpers.TagNumber(tag) < 10;

        while (tr.Peek() > -1)
        {
          List<string> record = helpers.ReadRecord(tr);
          if (record.Count == 0)
          {
            continue;
          }
          lRecordCount++;
          List<string> made = new List<string>();
          for (int i = 0; i < record.Count; i++)
          {
            string line = record[i];
            int start = helpers.DataStart(line);
            if (start < 0 || !helpers.TagMatch(line, SourceArgs[0]))
            {
              continue;
            }
            string[] parts;
            if (start == 6)
            {
              parts = new string[] { "", "a" + line.Substring(6) };
            }
            else
            {
              parts = line.Substring(8).Split('$');
            }
            List<string> moved = new List<string>();
            List<string> kept = new List<string>();
            kept.Add(parts[0]);
            for (int k = 1; k < parts.Length; k++)
            {
              if (parts[k].Length > 0 && (start == 6 || codes.Length == 0 || codes.IndexOf(parts[k][0]) > -1))
              {
                moved.Add(parts[k]);
              }
              else
              {
                kept.Add(parts[k]);
              }
            }
            if (moved.Count == 0)
            {
              continue;
            }
            StringBuilder field = new StringBuilder(tag + "  ");
            if (!control)
            {
              if (ind.Length == 2)
              {
                field.Append(ind);
              }
              else if (start == 8)
              {
                field.Append(line.Substring(6, 2));
              }
              else
              {
                field.Append("\\\\");
              }
            }
            foreach (string p in moved)
            {
              if (control)
              {
                field.Append(p.Substring(1));
              }
              else if (code.Length > 0)
              {
                field.Append("$" + code + p.Substring(1));
              }
              else
              {
                field.Append("$" + p);
              }
            }
            made.Add(field.ToString());
            helpers.LogString(lRecordCount.ToString(), line, field.ToString(), "Swap Field");
            if (!keep)
            {
              record[i] = kept.Count == 1 ? meedit60.SWAP_FIELD : line.Substring(0, 8) + string.Join("$", kept);
            }
          }
          for (int i = record.Count - 1; i >= 0; i--)
          {
            if (record[i] == meedit60.SWAP_FIELD)
            {
              record.RemoveAt(i);
            }
          }
          foreach (string f in made)
          {
            helpers.InsertInOrder(record, f);
          }
          lCount += made.Count;

          helpers.WriteRecord(tw, record);
        }
        tr.Close();
        tw.Close();
      }
      catch (Exception ex)
      {
        helpers.Close(tr, tw);
        if (parent_Object != null)
        {
          parent_Object.LastError = ex.ToString();
        }
        return "";
      }
      if (!isFile)
      {
        return output.ToString();
      }
      helpers.PreserveTempFile(sDest);
      return sDest;
    }
  }
}
