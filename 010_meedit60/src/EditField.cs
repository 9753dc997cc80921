using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using TextCompare = meedit60.meedit60.TextCompare;

namespace meedit60
{
  /// <summary>
  /// Edits whole fields of a mnemonic file, record by record: their data, their indicators, or a
  /// copy under another tag. Also holds the record loop and the field rules that SwapField and
  /// SortClass share. A tag may be written with its "=" and with x for any digit, as in "6xx".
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
      string tag = sField, find = sFind, replace = sReplace;
      int n = 0;
      string result = Run(parent_Object, FileEncoding, sSource, isFile, records =>
      {
        if (string.IsNullOrEmpty(find)) { throw new ArgumentException("Nothing to find."); }
        Regex rfind = FindReplace.Matcher(find, int_case);
        return records.Select((record, r) =>
        {
          for (int i = 0; i < record.Count; i++)
          {
            int start = DataStart(record[i]);
            if (start < 0 || !TagMatch(record[i], tag) || !rfind.IsMatch(record[i].Substring(start))) { continue; }
            string data = record[i].Substring(start), changed;
            int c;
            if (int_case == (int)TextCompare.regex)
            {
              changed = helpers.specialRegExtensions(data, find, replace, out c);
            }
            else
            {
              c = rfind.Matches(data).Count;
              changed = rfind.Replace(data, replace.Replace("$", "$$"));
            }
            helpers.LogString((r + 1).ToString(), record[i], record[i].Substring(0, start) + changed, "Edit Field");
            record[i] = record[i].Substring(0, start) + changed;
            n += c;
          }
          return record;
        });
      });
      lCount = n;
      return result;
    }

    /// <summary>
    /// sargs is {tag, old indicators, new indicators}, two characters each, a blank as "\" (or a
    /// space). A "*" in the old ones takes any indicator there (so does an empty old), a "*" in the
    /// new ones keeps the indicator there. Only data fields of that tag change. lCount is the number
    /// of fields changed.
    /// </summary>
    internal string Change_Indicators(ref string sSource, ref string[] sargs, out int lCount, bool isFile)
    {
      string[] args = sargs;
      int n = 0;
      string result = Run(parent_Object, FileEncoding, sSource, isFile, records =>
      {
        if (args.Length < 3 || args[2].Length != 2) { throw new ArgumentException("Change_Indicators takes {tag, old indicators, new indicators}."); }
        string old = args[1].Length == 2 ? args[1].Replace(' ', '\\') : "**", set = args[2].Replace(' ', '\\');
        return records.Select((record, r) =>
        {
          for (int i = 0; i < record.Count; i++)
          {
            string line = record[i], ind = "";
            if (DataStart(line) != 8 || !TagMatch(line, args[0])) { continue; }
            for (int k = 0; k < 2 && ind != null; k++)
            {
              ind = (old[k] != '*' && old[k] != line[6 + k]) ? null : ind + (set[k] == '*' ? line[6 + k] : set[k]);
            }
            if (ind == null || ind == line.Substring(6, 2)) { continue; }
            record[i] = line.Substring(0, 6) + ind + line.Substring(8);
            helpers.LogString((r + 1).ToString(), line, record[i], "Change Indicators");
            n++;
          }
          return record;
        });
      });
      lCount = n;
      return result;
    }

    /// <summary>
    /// sargs is {tag, new tag}: every field of the tag that holds sFind (each one when sFind is
    /// empty) is copied, indicators and data, to a field of the new tag, put in tag order (a control
    /// field's data, to a data field, as $a with blank indicators). lCount is the number of fields made.
    /// </summary>
    internal string Copy_Fields(ref string sSource, ref string[] sargs, ref string sFind, out int lCount, bool isFile)
    {
      string[] args = sargs;
      string find = sFind ?? "";
      int n = 0;
      string result = Run(parent_Object, FileEncoding, sSource, isFile, records =>
      {
        if (args.Length < 2 || args[1].TrimStart('=').Length != 3) { throw new ArgumentException("Copy_Fields takes {tag, new tag}."); }
        return records.Select((record, r) =>
        {
          foreach (string line in record.Where(l => TagMatch(l, args[0]) && l.IndexOf(find) > -1).ToList())
          {
            string copy = "=" + args[1].TrimStart('=') + (DataStart(line) == 6 && TagNumber("=" + args[1].TrimStart('=')) >= 10 ? "  \\\\$a" + line.Substring(6) : line.Substring(4));
            InsertInOrder(record, copy);
            helpers.LogString((r + 1).ToString(), line, copy, "Copy Field");
            n++;
          }
          return record;
        });
      });
      lCount = n;
      return result;
    }

    /// <summary>
    /// The record loop of the field workers. The blank-line separated records of sSource (a file,
    /// or the text when isFile is false) go through job, and the records it gives back are written
    /// to a temp file, whose path is returned, or to the returned text. A failure returns "" and
    /// sets the parent's LastError, when there is a parent.
    /// </summary>
    internal static string Run(meedit60 parent, Encoding encoding, string sSource, bool isFile,
      Func<IEnumerable<List<string>>, IEnumerable<List<string>>> job)
    {
      string sDest = isFile ? helpers.GenerateTempFile() : "";
      StringBuilder output = new StringBuilder();
      try
      {
        using (TextReader tr = isFile ? (TextReader)new StreamReader(sSource, encoding, false) : new StringReader(sSource))
        using (TextWriter tw = isFile ? (TextWriter)new StreamWriter(sDest, false, encoding) : new StringWriter(output))
        {
          foreach (List<string> record in job(helpers.Records(tr)))
          {
            foreach (string sLine in record) { tw.WriteLine(sLine); }
            tw.WriteLine();
          }
        }
      }
      catch (Exception ex)
      {
        if (parent != null) { parent.LastError = ex.ToString(); }
        return "";
      }
      if (!isFile) { return output.ToString(); }
      helpers.PreserveTempFile(sDest);
      return sDest;
    }

    /// <summary>
    /// True when the line is a field of the tag.
    /// </summary>
    internal static bool TagMatch(string line, string tag)
    {
      tag = tag.TrimStart('=');
      if (line.Length < 4 || line[0] != '=' || tag.Length != 3) { return false; }
      for (int i = 0; i < 3; i++)
      {
        if (char.ToLower(tag[i]) != 'x' && char.ToUpper(tag[i]) != char.ToUpper(line[i + 1])) { return false; }
      }
      return true;
    }

    /// <summary>
    /// Where a field's data begins: 6 in the leader and the control fields (001-009), 8 after a
    /// data field's indicators; -1 for a line too short to be a field.
    /// </summary>
    internal static int DataStart(string line)
    {
      if (line.Length < 6 || line[0] != '=') { return -1; }
      int start = TagNumber(line) < 10 ? 6 : 8;
      return line.Length >= start ? start : -1;
    }

    /// <summary>
    /// The tag as a number to order fields by: -1 for the leader (and for what is not a field), 1000
    /// for a tag of letters.
    /// </summary>
    internal static int TagNumber(string line)
    {
      if (line.Length < 4 || line[0] != '=' || line.Substring(1, 3).ToUpper() == "LDR") { return -1; }
      return helpers.IsNumeric(line.Substring(1, 3)) ? int.Parse(line.Substring(1, 3)) : 1000;
    }

    /// <summary>
    /// Puts a field into the record in tag order: after every field whose tag is not greater.
    /// </summary>
    internal static void InsertInOrder(List<string> record, string field)
    {
      int at = record.FindIndex(l => TagNumber(l) > TagNumber(field));
      record.Insert(at < 0 ? record.Count : at, field);
    }
  }
}
