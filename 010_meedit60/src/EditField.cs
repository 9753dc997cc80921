using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using TextCompare = meedit60.meedit60.TextCompare;

namespace meedit60
{
  /// <summary>
  /// Edits whole fields of a mnemonic file, record by record: their data, their indicators, or a
  /// copy under another tag. The field rules that it shares with SwapField and SortClass are in
  /// helpers. A tag may be written with its "=" and with x for any digit, as in "6xx".
  /// </summary>
  internal class EditField
  {
    internal Encoding FileEncoding;
    internal meedit60 parent_Object;

    /// <summary>
    /// Replaces sFind with sReplace, compared as int_case (a TextCompare), in the data of every
    /// field tagged sField: a data field's data after its indicators, a control field's whole data.
    /// lCount is the number of replacements.
    /// </summary>
    internal string Edit_Field(ref string sSource, ref string sField, ref string sFind, ref string sReplace, int int_case, out int lCount, bool isFile)
    {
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
        if (string.IsNullOrEmpty(sFind))
        {
          throw new ArgumentException("Nothing to find.");
        }
        Regex rfind = FindReplace.Matcher(sFind, int_case);

        while (tr.Peek() > -1)
        {
          List<string> record = helpers.ReadRecord(tr);
          if (record.Count == 0)
          {
            continue;
          }
          lRecordCount++;
          for (int i = 0; i < record.Count; i++)
          {
            int start = helpers.DataStart(record[i]);
            if (start < 0 || !helpers.TagMatch(record[i], sField) || !rfind.IsMatch(record[i].Substring(start)))
            {
              continue;
            }
            string data = record[i].Substring(start);
            string changed;
            int c;
            if (int_case == (int)TextCompare.regex)
            {
              changed = helpers.specialRegExtensions(data, sFind, sReplace, out c);
            }
            else
            {
              c = rfind.Matches(data).Count;
              changed = rfind.Replace(data, sReplace.Replace("$", "$$"));
            }
            helpers.LogString(lRecordCount.ToString(), record[i], record[i].Substring(0, start) + changed, "Edit Field");
            record[i] = record[i].Substring(0, start) + changed;
            lCount += c;
          }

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

    /// <summary>
    /// sargs is {tag, old indicators, new indicators}, two characters each, a blank as "\" (or a
    /// space). A "*" in the old ones takes any indicator there (so does an empty old), a "*" in the
    /// new ones keeps the indicator there. Only data fields of that tag change. lCount is the number
    /// of fields changed.
    /// </summary>
    internal string Change_Indicators(ref string sSource, ref string[] sargs, out int lCount, bool isFile)
    {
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
        if (sargs.Length < 3 || sargs[2].Length != 2)
        {
          throw new ArgumentException("Change_Indicators takes {tag, old indicators, new indicators}.");
        }
        string old = "**";
        if (sargs[1].Length == 2)
        {
          old = sargs[1].Replace(' ', '\\');
        }
        string set = sargs[2].Replace(' ', '\\');

        while (tr.Peek() > -1)
        {
          List<string> record = helpers.ReadRecord(tr);
          if (record.Count == 0)
          {
            continue;
          }
          lRecordCount++;
          for (int i = 0; i < record.Count; i++)
          {
            string line = record[i];
            if (helpers.DataStart(line) != 8 || !helpers.TagMatch(line, sargs[0]))
            {
              continue;
            }
            string ind = "";
            for (int k = 0; k < 2 && ind != null; k++)
            {
              if (old[k] != '*' && old[k] != line[6 + k])
              {
                ind = null;
              }
              else if (set[k] == '*')
              {
                ind += line[6 + k];
              }
              else
              {
                ind += set[k];
              }
            }
            if (ind == null || ind == line.Substring(6, 2))
            {
              continue;
            }
            record[i] = line.Substring(0, 6) + ind + line.Substring(8);
            helpers.LogString(lRecordCount.ToString(), line, record[i], "Change Indicators");
            lCount++;
          }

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

    /// <summary>
    /// sargs is {tag, new tag}: every field of the tag that holds sFind (each one when sFind is
    /// empty) is copied, indicators and data, to a field of the new tag, put in tag order (a control
    /// field's data, to a data field, as $a with blank indicators). lCount is the number of fields made.
    /// </summary>
    internal string Copy_Fields(ref string sSource, ref string[] sargs, ref string sFind, out int lCount, bool isFile)
    {
      string find = sFind;
      if (find == null)
      {
        find = "";
      }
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
        if (sargs.Length < 2 || sargs[1].TrimStart('=').Length != 3)
        {
          throw new ArgumentException("Copy_Fields takes {tag, new tag}.");
        }
        string tag = "=" + sargs[1].TrimStart('=');

        while (tr.Peek() > -1)
        {
          List<string> record = helpers.ReadRecord(tr);
          if (record.Count == 0)
          {
            continue;
          }
          lRecordCount++;
          List<string> found = new List<string>();
          foreach (string line in record)
          {
            if (helpers.TagMatch(line, sargs[0]) && line.IndexOf(find) > -1)
            {
              found.Add(line);
            }
          }
          foreach (string line in found)
          {
            string copy;
            if (helpers.DataStart(line) == 6 && helpers.TagNumber(tag) >= 10)
            {
              copy = tag + "  \\\\$a" + line.Substring(6);
            }
            else
            {
              copy = tag + line.Substring(4);
            }
            helpers.InsertInOrder(record, copy);
            helpers.LogString(lRecordCount.ToString(), line, copy, "Copy Field");
            lCount++;
          }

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
