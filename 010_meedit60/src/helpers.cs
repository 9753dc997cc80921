using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace meedit60
{
  /// <summary>
  /// Functions and state that every worker of the assembly shares: the temp files a run
  /// creates, the change log, the normalization flags and the small text routines.
  /// </summary>
  internal static class helpers
  {
    internal static meedit60 _parent_object;
    internal static StreamWriter private_LogFileHandle;
    internal static bool EnforceNormalizataion = false;
    internal static bool MARC21Rules = false;
    internal static bool b880SpecialRules = false;

    /// <summary>
    /// Every temp file made by GenerateTempFile that has not been deleted yet.
    /// </summary>
    internal static List<string> tmpColl = new List<string>();
    private static List<string> preserved = new List<string>();

    internal static int TempSize()
    {
      return tmpColl.Count;
    }

    internal static string GenerateTempFile()
    {
      string sfile = Path.GetTempFileName();
      tmpColl.Add(sfile);
      return sfile;
    }

    /// <summary>
    /// Keeps a file that is handed back to the caller out of DeleteTempFiles.
    /// </summary>
    internal static void PreserveTempFile(string sfile)
    {
      if (!preserved.Contains(sfile))
      {
        preserved.Add(sfile);
      }
    }

    /// <summary>
    /// Deletes the temp files of earlier runs, except fpreserve and the preserved ones.
    /// </summary>
    internal static void DeleteTempFiles(string fpreserve)
    {
      foreach (string sfile in tmpColl.ToArray())
      {
        if (sfile == fpreserve || preserved.Contains(sfile))
        {
          continue;
        }
        try
        {
          if (File.Exists(sfile))
          {
            File.Delete(sfile);
          }
          tmpColl.Remove(sfile);
        }
        catch { }
      }
    }

    /// <summary>
    /// Writes one line to the log that the caller set through LogFileHandle:
    /// record number, old text, new text and action, tab separated. Nothing is written without a log.
    /// </summary>
    internal static void LogString(string record, string old_text, string new_text, string action)
    {
      if (private_LogFileHandle == null)
      {
        return;
      }
      private_LogFileHandle.WriteLine(record + "\t" + old_text + "\t" + new_text + "\t" + action);
      private_LogFileHandle.Flush();
    }

    /// <summary>
    /// allowed lists extra characters accepted beside digits; an empty or blank allowed means
    /// digits only.
    /// </summary>
    internal static bool IsNumeric(string s, string allowed = "")
    {
      if (string.IsNullOrEmpty(s))
      {
        return false;
      }
      for (int i = 0; i < s.Length; i++)
      {
        if (!char.IsNumber(s[i]) && (allowed.Trim().Length == 0 || allowed.IndexOf(s[i]) == -1))
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Expands the date functions in a field's text: {date} gives today as yyyyMMdd and {datetime}
    /// the time stamp of a 005 field, yyyyMMddHHmmss.f.
    /// </summary>
    internal static string Expand_Functions(string s)
    {
      if (string.IsNullOrEmpty(s))
      {
        return s;
      }
      DateTime now = DateTime.Now;
      return s.Replace("{datetime}", now.ToString("yyyyMMddHHmmss.f", CultureInfo.InvariantCulture))
              .Replace("{date}", now.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// The data of every subfield code in a mnemonic field line, in order; null when there is none.
    /// </summary>
    internal static string[] ExtractSubfield(string line, string code)
    {
      List<string> values = new List<string>();
      string[] parts = line.Split('$');
      for (int i = 1; i < parts.Length; i++)
      {
        if (parts[i].StartsWith(code))
        {
          values.Add(parts[i].Substring(code.Length));
        }
      }
      return values.Count > 0 ? values.ToArray() : null;
    }

    /// <summary>
    /// A regular expression replace whose replacement may wrap text in ucase(...), lcase(...) or
    /// titlecase(...), for example "ucase($1)": the wrapped text, after group substitution, is
    /// changed to upper, lower or title case, whatever parentheses the groups' text holds; the
    /// call ends at the ")" that closes it in the replacement as written. count is the number of
    /// matches replaced.
    /// </summary>
    internal static string specialRegExtensions(string text, string pattern, string replacement, out int count)
    {
      count = 0;
      // The calls of the replacement as written, each up to the ")" that closes it; a call that
      // is never closed, or stands inside another, stays text.
      List<Match> calls = new List<Match>();
      List<int> ends = new List<int>();
      int from = 0;
      foreach (Match f in new Regex(@"(ucase|lcase|titlecase)\(").Matches(replacement))
      {
        int end = f.Index + f.Length;
        for (int depth = 1; end < replacement.Length; end++)
        {
          if (replacement[end] == '(')
          {
            depth++;
          }
          else if (replacement[end] == ')' && --depth == 0)
          {
            break;
          }
        }
        if (f.Index < from || end == replacement.Length)
        {
          continue;
        }
        calls.Add(f);
        ends.Add(end);
        from = end + 1;
      }
      StringBuilder result = new StringBuilder();
      int last = 0;
      foreach (Match m in Regex.Matches(text, pattern))
      {
        count++;
        result.Append(text, last, m.Index - last);
        from = 0;
        for (int i = 0; i < calls.Count; i++)
        {
          Match f = calls[i];
          result.Append(m.Result(replacement.Substring(from, f.Index - from)));
          string inner = m.Result(replacement.Substring(f.Index + f.Length, ends[i] - f.Index - f.Length));
          switch (f.Groups[1].Value)
          {
            case "ucase":
              result.Append(inner.ToUpper());
              break;
            case "lcase":
              result.Append(inner.ToLower());
              break;
            default:
              result.Append(CultureInfo.CurrentCulture.TextInfo.ToTitleCase(inner.ToLower()));
              break;
          }
          from = ends[i] + 1;
        }
        result.Append(m.Result(replacement.Substring(from)));
        last = m.Index + m.Length;
      }
      result.Append(text.Substring(last));
      return result.ToString();
    }

    /// <summary>
    /// Turns the numeric character references that users type (&amp;#x00E9; or &amp;#233;) into
    /// the characters they stand for. A reference out of range (above 0x10FFFF, or a surrogate
    /// D800-DFFF) stays as it is.
    /// </summary>
    internal static string CatchEntities(string s)
    {
      if (string.IsNullOrEmpty(s))
      {
        return s;
      }
      StringBuilder result = new StringBuilder();
      int last = 0;
      foreach (Match m in Regex.Matches(s, @"&#(x[0-9A-Fa-f]+|[0-9]+);"))
      {
        string n = m.Groups[1].Value;
        long code;
        bool valid = n.StartsWith("x") ? long.TryParse(n.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code) : long.TryParse(n, out code);
        result.Append(s, last, m.Index - last);
        if (valid && code >= 0 && code <= 0x10FFFF && (code < 0xD800 || code > 0xDFFF))
        {
          result.Append(char.ConvertFromUtf32((int)code));
        }
        else
        {
          result.Append(m.Value);
        }
        last = m.Index + m.Length;
      }
      result.Append(s.Substring(last));
      return result.ToString();
    }

    /// <summary>
    /// The lines of the next record of a mnemonic file or text: its non-blank lines up to its blank
    /// line or the end of the file. An empty list when only blank lines were left.
    /// </summary>
    internal static List<string> ReadRecord(TextReader tr)
    {
      List<string> record = new List<string>();
      while (tr.Peek() > -1)
      {
        string sLine = tr.ReadLine();
        if (sLine.Trim().Length > 0)
        {
          record.Add(sLine);
        }
        else if (record.Count > 0)
        {
          break;
        }
      }
      return record;
    }

    /// <summary>
    /// Closes the reader and the writer that a failed run left open; either may be null.
    /// </summary>
    internal static void Close(TextReader tr, TextWriter tw)
    {
      if (tr != null)
      {
        tr.Close();
      }
      if (tw != null)
      {
        tw.Close();
      }
    }

    /// <summary>
    /// The records in the lines of one helpers.ReadRecord block: a leader that follows other lines
    /// with no blank line between them starts the next record.
    /// </summary>
    internal static List<List<string>> SplitAtLeaders(List<string> lines)
    {
      List<List<string>> records = new List<List<string>>();
      List<string> record = new List<string>();
      foreach (string sLine in lines)
      {
        if (IsLeader(sLine) && record.Count > 0)
        {
          records.Add(record);
          record = new List<string>();
        }
        record.Add(sLine);
      }
      records.Add(record);
      return records;
    }

    /// <summary>
    /// True for a leader line: =LDR in any case, or =000.
    /// </summary>
    internal static bool IsLeader(string sLine)
    {
      return sLine.ToLower().StartsWith("=ldr") || sLine.StartsWith("=000");
    }

    /// <summary>
    /// The reader of a worker's source: the file sSource, or the text itself where isFile is false.
    /// </summary>
    internal static TextReader OpenReader(string sSource, bool isFile, Encoding encoding)
    {
      if (isFile)
      {
        return new StreamReader(sSource, encoding, false);
      }
      return new StringReader(sSource);
    }

    /// <summary>
    /// The writer of a worker's result: the file sDest, or output where isFile is false.
    /// </summary>
    internal static TextWriter OpenWriter(string sDest, bool isFile, Encoding encoding, StringBuilder output)
    {
      if (isFile)
      {
        return new StreamWriter(sDest, false, encoding);
      }
      return new StringWriter(output);
    }

    /// <summary>
    /// Writes a record's lines and the blank line that ends it.
    /// </summary>
    internal static void WriteRecord(TextWriter tw, List<string> record)
    {
      foreach (string sLine in record)
      {
        tw.WriteLine(sLine);
      }
      tw.WriteLine();
    }

    /// <summary>
    /// For the workers that read files only: the text of a string-mode call, put in a temp file.
    /// </summary>
    internal static string TextToFile(string text, Encoding encoding)
    {
      string sfile = GenerateTempFile();
      File.WriteAllText(sfile, text, encoding);
      return sfile;
    }

    /// <summary>
    /// The text of a worker's output file, for a string-mode call; "" when the worker failed.
    /// </summary>
    internal static string FileToText(string sfile, Encoding encoding)
    {
      return string.IsNullOrEmpty(sfile) ? "" : File.ReadAllText(sfile, encoding);
    }

    /// <summary>
    /// True when the line is a field of the tag.
    /// </summary>
    internal static bool TagMatch(string line, string tag)
    {
      tag = tag.TrimStart('=');
      if (line.Length < 4 || line[0] != '=' || tag.Length != 3)
      {
        return false;
      }
      for (int i = 0; i < 3; i++)
      {
        if (char.ToLower(tag[i]) != 'x' && char.ToUpper(tag[i]) != char.ToUpper(line[i + 1]))
        {
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Where a field's data begins: 6 in the leader and the control fields (001-009), 8 after a
    /// data field's indicators; -1 for a line too short to be a field.
    /// </summary>
    internal static int DataStart(string line)
    {
      if (line.Length < 6 || line[0] != '=')
      {
        return -1;
      }
      int start = 8;
      if (TagNumber(line) < 10)
      {
        start = 6;
      }
      if (line.Length < start)
      {
        return -1;
      }
      return start;
    }

    /// <summary>
    /// The tag as a number to order fields by: -1 for the leader (and for what is not a field), 1000
    /// for a tag of letters.
    /// </summary>
    internal static int TagNumber(string line)
    {
      if (line.Length < 4 || line[0] != '=' || line.Substring(1, 3).ToUpper() == "LDR")
      {
        return -1;
      }
      if (IsNumeric(line.Substring(1, 3)))
      {
        return int.Parse(line.Substring(1, 3));
      }
      return 1000;
    }

    /// <summary>
    /// Puts a field into the record in tag order: after every field whose tag is not greater.
    /// </summary>
    internal static void InsertInOrder(List<string> record, string field)
    {
      int at = record.Count;
      for (int i = 0; i < record.Count; i++)
      {
        if (TagNumber(record[i]) > TagNumber(field))
        {
          at = i;
          break;
        }
      }
      record.Insert(at, field);
    }

    // The record-line helpers of rda, shared with DedupMerge.

    /// <summary>
    /// The three characters of a line's tag as written; "" for a line that is not a field.
    /// </summary>
    internal static string Tag(string line)
    {
      if (line.Length >= 4 && line[0] == '=')
      {
        return line.Substring(1, 3);
      }
      return "";
    }

    /// <summary>
    /// True for the tag of the leader (LDR) and of a control field (00x).
    /// </summary>
    internal static bool IsControl(string tag)
    {
      return tag.StartsWith("00") || tag == "LDR";
    }

    /// <summary>
    /// The data of a field: from [6] in control fields, after the indicators in others.
    /// </summary>
    internal static string Data(string line)
    {
      int start = 8;
      if (IsControl(Tag(line)))
      {
        start = 6;
      }
      if (line.Length > start)
      {
        return line.Substring(start);
      }
      return "";
    }

    /// <summary>
    /// Each subfield of a data field: its code then its data.
    /// </summary>
    internal static List<string> Subfields(string line)
    {
      return new List<string>(Data(line).Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries));
    }

    /// <summary>
    /// The first line whose tag starts with tag, or -1.
    /// </summary>
    internal static int Index(List<string> rec, string tag)
    {
      for (int i = 0; i < rec.Count; i++)
      {
        if (Tag(rec[i]).StartsWith(tag))
        {
          return i;
        }
      }
      return -1;
    }

    /// <summary>
    /// Puts field before the first line after the record's first line whose tag, compared as text,
    /// is greater than its own (at the end when there is none). Unlike InsertInOrder, the first line
    /// stays first, leader or not, and a tag of letters sorts by its letters.
    /// </summary>
    internal static void Insert(List<string> rec, string field)
    {
      int at = 1;
      while (at < rec.Count && string.CompareOrdinal(Tag(rec[at]), Tag(field)) <= 0)
      {
        at++;
      }
      rec.Insert(Math.Min(at, rec.Count), field);
    }
  }
}
