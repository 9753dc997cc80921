using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace meedit60
{
  /// <summary>
  /// The clean-up and call number jobs of the façade's "Normalize Data" group. Each job reads a
  /// mnemonic file (or, where isFile is false, its text) record by record, edits the fields and
  /// writes the records to a temp file, whose path it returns (or the text); "" on failure.
  /// </summary>
  internal class NormalizeData
  {
    internal Encoding FileEncoding;
    internal meedit60 parent_Object;

    // Smart characters and the plain ones they become where the caller gives no mapping: the first
    // character of each entry is replaced by the rest.
    private static readonly string[] smart_defaults = {
      "\u2018'", "\u2019'", "\u201A'", "\u201B'", "\u201C\"", "\u201D\"", "\u201E\"", "\u201F\"",
      "\u2013-", "\u2014--", "\u2026..." };

    // ISBD punctuation (a spaced / : ; or =) that ends a subfield or the field: removed from every
    // data field where the caller gives no rules.
    private const string ISBD_DEFAULT = @"\s+[/:;=]\s*(?=\$|$)";

    // The LC Cutter table: the figure of a letter is that of the last letter listed at or before it.
    private const string AFTER_VOWEL = "b2d3l4n5p6r7s8u9", AFTER_S = "a2e4h5m6t7u8w9",
      AFTER_QU = "a3e4i5o6r7t8y9", AFTER_CONSONANT = "a3e4i5o6r7u8y9", EXPANSION = "a3e4i5m6p7t8w9";

    // A whole call number in $a: class letters and number, then the item number (LC: a Cutter;
    // MicroLIF: the letters after a Dewey number or a shelf word such as FIC).
    private static readonly Regex lc_call = new Regex(@"^\s*(?<c>[A-Za-z]{1,3}\s*\d+(?:\.\d+)?)(?:\s*\.?\s*(?<i>[A-Za-z]\d.*?))?\s*$");
    private static readonly Regex microlif_call = new Regex(@"^\s*(?<c>\d{3}(?:\.\d+)?|[A-Za-z]+)(?:\s+(?<i>\S.*?))?\s*$");

    internal string ReplaceNRCNotations(string sSource, out bool bChange, out int iChanges, bool isFile)
    {
      string sResult = EachField(sSource, isFile, "Replace NRC Notations", null, null, null, out iChanges);
      bChange = iChanges > 0;
      return sResult;
    }

    internal string FixLeftRightParen(string sSource, out bool bChanged, bool isFile)
    {
      int iChanges;
      string sResult = EachField(sSource, isFile, "Fix Left/Right Parenthesis", null, null, null, out iChanges);
      bChanged = iChanges > 0;
      return sResult;
    }

    /// <summary>
    /// key_value: a field tag (or "*" for every data field) mapped to the ISBD_Options rule that is
    /// applied to that field's data; with no rules the ISBD_DEFAULT one is applied.
    /// </summary>
    internal string CleanISBDPunctuation(string sSource, Hashtable key_value, out bool bChanged, out int iChanges, bool isFile)
    {
      if (key_value == null || key_value.Count == 0)
      {
        key_value = new Hashtable();
        key_value["*"] = new meedit60.ISBD_Options { IsRegEx = true, spattern = ISBD_DEFAULT, sreplacement = "" };
      }
      string sResult = EachField(sSource, isFile, "Clean ISBD Punctuation", null, key_value, null, out iChanges);
      bChanged = iChanges > 0;
      return sResult;
    }

    /// <summary>
    /// key_value: each text to find mapped to its replacement; with none, smart_defaults.
    /// </summary>
    internal string CleanSmartCharaters(string sSource, Hashtable key_value, out bool bChanged, out int iChanges, bool isFile)
    {
      if (key_value == null || key_value.Count == 0)
      {
        key_value = new Hashtable();
        foreach (string s in smart_defaults)
        {
          key_value[s.Substring(0, 1)] = s.Substring(1);
        }
      }
      string sResult = EachField(sSource, isFile, "Clean Smart Characters", null, key_value, null, out iChanges);
      bChanged = iChanges > 0;
      return sResult;
    }

    /// <summary>
    /// values names the tag and the subfields, as in "034$d$e$f$g" (the default); each hdddmmss
    /// coordinate in them becomes signed decimal degrees, +ddd.dddddd.
    /// </summary>
    internal string ConvertToDecimalDegrees(string input, string values, out int lCount, bool isFile)
    {
      if (string.IsNullOrEmpty(values))
      {
        values = "034$d$e$f$g";
      }
      values = values.TrimStart('=');
      string tag = values.Substring(0, 3);
      StringBuilder codes = new StringBuilder();
      foreach (char c in values.Substring(3))
      {
        if (char.IsLetterOrDigit(c))
        {
          codes.Append(c);
        }
      }
      Regex coordinate = new Regex(@"\$([" + (codes.Length > 0 ? codes.ToString() : "defg") + @"])([NSEW])(\d{3})(\d{2})(\d{2}(?:\.\d+)?)(?=\$|$)");
      return EachField(input, isFile, "Convert To Decimal Degrees", new string[] { tag }, null, coordinate, out lCount);
    }

    internal string NormalizeLC(ref string sSource)
    {
      int lCount;
      return EachField(sSource, true, "Normalize LC", new string[] { "050", "090" }, null, lc_call, out lCount);
    }

    internal string NormalizeMicrolif(ref string sSource)
    {
      int lCount;
      return EachField(sSource, true, "Normalize Microlif", new string[] { "092" }, null, microlif_call, out lCount);
    }

    /// <summary>
    /// Appends the Cutter number of each record's main entry to its call_field ("090" or "=090") as
    /// a $b after the $a: ".S65" from the LC table, or the Cutter–Sanborn number from sanborn3.txt.
    /// A call field that has a $b already is left, unless hOptions["ReplaceIfFound"] is true.
    /// </summary>
    internal string GenerateCutter(ref string sSource, string call_field, bool bTitleOverride, meedit60.CutterTypes ctype, Hashtable hOptions, bool isFile)
    {
      string tag = call_field.TrimStart('=').Substring(0, 3);
      bool bReplace = hOptions != null && Convert.ToBoolean(hOptions["ReplaceIfFound"]);
      List<KeyValuePair<string, string>> table = null;
      long record_number = 0;
      string sDest = null;
      if (isFile)
      {
        sDest = helpers.GenerateTempFile();
      }
      StringBuilder sText = new StringBuilder();
      TextReader tr = null;
      TextWriter tw = null;
      try
      {
        tr = helpers.OpenReader(sSource, isFile, FileEncoding);
        tw = helpers.OpenWriter(sDest, isFile, FileEncoding, sText);
        if (!isFile && parent_Object != null)
        {
          record_number = parent_Object.by_record_task_index;
        }
        while (tr.Peek() > -1)
        {
          List<string> record = helpers.ReadRecord(tr);
          if (record.Count == 0)
          {
            continue;
          }
          record_number++;
          int f = -1;
          for (int i = 0; i < record.Count; i++)
          {
            if (record[i].StartsWith("=" + tag))
            {
              f = i;
              break;
            }
          }
          if (f > -1)
          {
            if (ctype == meedit60.CutterTypes.sanborn3 && table == null)
            {
              table = LoadSanborn();
            }
            string sName = MainEntry(record, bTitleOverride);
            string sCutter;
            if (table == null)
            {
              sCutter = "." + cutter(sName);
            }
            else
            {
              sCutter = Sanborn(table, sName);
            }
            string sField = record[f];
            int b = sField.IndexOf("$b");
            if (sCutter.Trim('.').Length > 0 && (b < 0 || bReplace))
            {
              int a = b > -1 ? b : sField.IndexOf("$a");
              int e = a < 0 ? -1 : sField.IndexOf('$', a + 2);
              if (e < 0)
              {
                e = sField.Length;
              }
              if (b > -1)
              {
                sField = sField.Substring(0, b) + "$b" + sCutter + sField.Substring(e);
              }
              else
              {
                sField = sField.Insert(e, "$b" + sCutter);
              }
              if (sField != record[f])
              {
                helpers.LogString(record_number.ToString(), record[f], sField, "Generate Cutter");
                record[f] = sField;
              }
            }
          }
          helpers.WriteRecord(tw, record);
        }
        tr.Close();
        tw.Close();
        if (!isFile)
        {
          return sText.ToString();
        }
        helpers.PreserveTempFile(sDest);
        return sDest;
      }
      catch (Exception ex)
      {
        helpers.Close(tr, tw);
        if (parent_Object != null)
        {
          parent_Object.LastError = "At record number: " + record_number + "\n" + ex.ToString();
        }
        return "";
      }
    }

    /// <summary>
    /// The LC Cutter number of a name, with two figures.
    /// </summary>
    internal string cutter(string userinput)
    {
      return cutter(userinput, 2);
    }

    /// <summary>
    /// The LC Cutter number of a name: its initial in capitals and at most max figures, the first
    /// from the table for its initial, the rest from the expansion table.
    /// </summary>
    internal string cutter(string userinput, int max)
    {
      string s = Letters(userinput);
      if (s.Length == 0)
      {
        return "";
      }
      string sCutter = s.Substring(0, 1).ToUpper();
      int next = 1;
      if ("aeiou".IndexOf(s[0]) > -1)
      {
        sCutter += Figure(s, ref next, AFTER_VOWEL);
      }
      else if (s.StartsWith("sch"))
      {
        sCutter += "3";
        next = 3;
      }
      else if (s[0] == 's')
      {
        sCutter += Figure(s, ref next, AFTER_S);
      }
      else if (s.StartsWith("qu"))
      {
        next = 2;
        sCutter += Figure(s, ref next, AFTER_QU);
      }
      else if (s[0] == 'q')
      {
        // Qa-Qt: 2, then the expansion figures
        sCutter += "2";
      }
      else
      {
        sCutter += Figure(s, ref next, AFTER_CONSONANT);
      }
      while (sCutter.Length <= max && next < s.Length)
      {
        sCutter += Figure(s, ref next, EXPANSION);
      }
      return sCutter.Substring(0, Math.Min(sCutter.Length, max + 1));
    }

    private static string Figure(string s, ref int next, string table)
    {
      if (next >= s.Length)
      {
        return "";
      }
      char c = s[next++];
      string f = table.Substring(1, 1);
      for (int i = 0; i < table.Length; i += 2)
      {
        if (table[i] <= c)
        {
          f = table.Substring(i + 1, 1);
        }
      }
      return f;
    }

    // The letters of s in lower case, without their diacritics: what a Cutter number is read from.
    private static string Letters(string s)
    {
      StringBuilder sLetters = new StringBuilder();
      foreach (char c in (s ?? "").Normalize(NormalizationForm.FormD).ToLowerInvariant())
      {
        if (c >= 'a' && c <= 'z')
        {
          sLetters.Append(c);
        }
      }
      return sLetters.ToString();
    }

    // The $a of the record's 1xx field, or the title (245 $a without its nonfiling characters)
    // where bTitleOverride is set or the record has no 1xx.
    private static string MainEntry(List<string> record, bool bTitleOverride)
    {
      string sField = null;
      if (!bTitleOverride)
      {
        foreach (string s in record)
        {
          if (Regex.IsMatch(s, @"^=1(00|10|11|30)  "))
          {
            sField = s;
            break;
          }
        }
      }
      int skip = 0;
      if (sField == null)
      {
        foreach (string s in record)
        {
          if (s.StartsWith("=245  "))
          {
            sField = s;
            break;
          }
        }
        if (sField == null)
        {
          return "";
        }
        if (sField.Length > 7 && char.IsDigit(sField[7]))
        {
          skip = sField[7] - '0';
        }
      }
      string[] a = helpers.ExtractSubfield(sField, "a");
      return a == null ? "" : a[0].Substring(Math.Min(skip, a[0].Length));
    }

    // The rows of sanborn3.txt beside the assembly, "name<TAB>Cutter number" a line, keyed by the
    // letters of the name and in their order.
    private static List<KeyValuePair<string, string>> LoadSanborn()
    {
      string sFile = Path.Combine(Path.GetDirectoryName(typeof(NormalizeData).Assembly.Location), "sanborn3.txt");
      List<KeyValuePair<string, string>> table = new List<KeyValuePair<string, string>>();
      foreach (string sLine in File.ReadAllLines(sFile))
      {
        string[] r = sLine.Split('\t');
        if (r.Length < 2)
        {
          continue;
        }
        string key = Letters(r[0]);
        // A row goes after the rows whose key is at or before its own, so rows of one key keep
        // the file's order.
        int at = table.Count;
        while (at > 0 && string.CompareOrdinal(table[at - 1].Key, key) > 0)
        {
          at--;
        }
        table.Insert(at, new KeyValuePair<string, string>(key, r[1].Trim()));
      }
      return table;
    }

    // The number of the row that is the name, or the last row before it under the same initial.
    private static string Sanborn(List<KeyValuePair<string, string>> table, string sName)
    {
      string key = Letters(sName);
      for (int i = table.Count - 1; i >= 0; i--)
      {
        string p = table[i].Key;
        if (key.Length > 0 && p.Length > 0 && p[0] == key[0] && string.CompareOrdinal(p, key) <= 0)
        {
          return table[i].Value;
        }
      }
      return "";
    }

    // An unmatched "(" gets its ")" at the end of its subfield, before the closing punctuation; an
    // unmatched ")" gets its "(" at the start of its subfield. A pair may span subfields.
    private static string BalanceParen(string data)
    {
      Stack<int> open = new Stack<int>();
      List<KeyValuePair<int, string>> inserts = new List<KeyValuePair<int, string>>();
      for (int i = 0; i < data.Length; i++)
      {
        if (data[i] == '(')
        {
          open.Push(i);
        }
        else if (data[i] == ')' && open.Count > 0)
        {
          open.Pop();
        }
        else if (data[i] == ')')
        {
          int start = data.LastIndexOf('$', i);
          inserts.Add(new KeyValuePair<int, string>(start < 0 ? 0 : Math.Min(start + 2, i), "("));
        }
      }
      foreach (int i in open)
      {
        int end = data.IndexOf('$', i);
        if (end < 0)
        {
          end = data.Length;
        }
        while (end > i + 1 && " .,;:/=".IndexOf(data[end - 1]) > -1)
        {
          end--;
        }
        inserts.Add(new KeyValuePair<int, string>(end, ")"));
      }
      // The inserts are made from the end of data back, each after those at a later position and
      // those at its own that were found before it.
      List<KeyValuePair<int, string>> backwards = new List<KeyValuePair<int, string>>();
      foreach (KeyValuePair<int, string> p in inserts)
      {
        int at = 0;
        while (at < backwards.Count && backwards[at].Key >= p.Key)
        {
          at++;
        }
        backwards.Insert(at, p);
      }
      foreach (KeyValuePair<int, string> p in backwards)
      {
        data = data.Insert(p.Key, p.Value);
      }
      return data;
    }

    // Writes the $a call number of a field of the job's tags in its normal form: the class part
    // without spaces and in capitals, and an item part that stands in $a moved to a $b (for
    // "Normalize LC" a "." and the Cutter's initials in capitals, else all in capitals). A field
    // with a $b already, or whose $a is no call number, stays as it is.
    private static string NormalizeCall(string data, Regex call, string action)
    {
      if (!data.StartsWith("$a") || data.IndexOf("$b") > -1)
      {
        return data;
      }
      int end = data.IndexOf('$', 2);
      if (end < 0)
      {
        end = data.Length;
      }
      Match m = call.Match(data.Substring(2, end - 2));
      if (!m.Success)
      {
        return data;
      }
      string sCall = Regex.Replace(m.Groups["c"].Value, @"\s", "").ToUpper();
      if (m.Groups["i"].Success)
      {
        string sItem = m.Groups["i"].Value;
        if (action == "Normalize LC")
        {
          MatchCollection initials = Regex.Matches(sItem, @"\b[a-z](?=\d)");
          foreach (Match initial in initials)
          {
            sItem = sItem.Substring(0, initial.Index) + initial.Value.ToUpper() + sItem.Substring(initial.Index + 1);
          }
          sItem = "." + sItem;
        }
        else
        {
          sItem = sItem.ToUpper();
        }
        sCall += "$b" + sItem;
      }
      return "$a" + sCall + data.Substring(end);
    }

    // Each hdddmmss coordinate that coordinate finds in data, as signed decimal degrees.
    private static string DecimalDegrees(string data, Regex coordinate)
    {
      StringBuilder sNew = new StringBuilder();
      int last = 0;
      Match m = coordinate.Match(data);
      while (m.Success)
      {
        double d = int.Parse(m.Groups[3].Value) + int.Parse(m.Groups[4].Value) / 60.0 + double.Parse(m.Groups[5].Value, CultureInfo.InvariantCulture) / 3600;
        string sign = "+";
        if (m.Groups[2].Value == "W" || m.Groups[2].Value == "S")
        {
          sign = "-";
        }
        sNew.Append(data, last, m.Index - last);
        sNew.Append("$" + m.Groups[1].Value + sign + d.ToString("000.000000", CultureInfo.InvariantCulture));
        last = m.Index + m.Length;
        m = m.NextMatch();
      }
      sNew.Append(data, last, data.Length - last);
      return sNew.ToString();
    }

    // The new data of a field for the job named by action: tag is the field's, key_value holds the
    // rules of the ISBD and smart character jobs, pattern the coordinate or call number of the
    // others.
    private static string EditData(string action, string tag, string data, Hashtable key_value, Regex pattern)
    {
      if (action == "Replace NRC Notations")
      {
        return helpers.CatchEntities(data);
      }
      if (action == "Fix Left/Right Parenthesis")
      {
        return BalanceParen(data);
      }
      if (action == "Clean ISBD Punctuation")
      {
        if (tag.StartsWith("00"))
        {
          return data;
        }
        foreach (DictionaryEntry rule in key_value)
        {
          if ((string)rule.Key != "*" && (string)rule.Key != tag)
          {
            continue;
          }
          meedit60.ISBD_Options o = (meedit60.ISBD_Options)rule.Value;
          if (o.IsRegEx)
          {
            int n;
            data = helpers.specialRegExtensions(data, o.spattern, o.sreplacement, out n);
          }
          else
          {
            data = data.Replace(o.spattern, o.sreplacement);
          }
        }
        return data;
      }
      if (action == "Clean Smart Characters")
      {
        foreach (DictionaryEntry pair in key_value)
        {
          data = data.Replace((string)pair.Key, Convert.ToString(pair.Value));
        }
        return data;
      }
      if (action == "Convert To Decimal Degrees")
      {
        return DecimalDegrees(data, pattern);
      }
      return NormalizeCall(data, pattern, action);
    }

    // Reads sSource (a file, or the text where isFile is false) record by record, records being
    // separated by blank lines, and gives EditData the tag and the data (after the indicators; a
    // control field's from its start) of each field but the leader; with tags, of the fields with
    // one of those tags only. A field whose data changes is logged and counted once. The records go
    // to a temp file, whose path is returned (or the text). On failure: "" and
    // parent_Object.LastError.
    private string EachField(string sSource, bool isFile, string action, string[] tags, Hashtable key_value, Regex pattern, out int lCount)
    {
      lCount = 0;
      long record_number = 0;
      string sDest = null;
      if (isFile)
      {
        sDest = helpers.GenerateTempFile();
      }
      StringBuilder sText = new StringBuilder();
      TextReader tr = null;
      TextWriter tw = null;
      try
      {
        tr = helpers.OpenReader(sSource, isFile, FileEncoding);
        tw = helpers.OpenWriter(sDest, isFile, FileEncoding, sText);
        if (!isFile && parent_Object != null)
        {
          record_number = parent_Object.by_record_task_index;
        }
        while (tr.Peek() > -1)
        {
          List<string> record = helpers.ReadRecord(tr);
          if (record.Count == 0)
          {
            continue;
          }
          record_number++;
          for (int i = 0; i < record.Count; i++)
          {
            string sLine = record[i];
            string tag = sLine.Length < 6 ? "" : sLine.Substring(1, 3).ToUpper();
            if (tag == "" || tag == "LDR" || tag == "000")
            {
              continue;
            }
            if (tags != null && Array.IndexOf(tags, tag) < 0)
            {
              continue;
            }
            int k = Math.Min(tag.StartsWith("00") ? 6 : 8, sLine.Length);
            string sNew = sLine.Substring(0, k) + EditData(action, tag, sLine.Substring(k), key_value, pattern);
            if (sNew == sLine)
            {
              continue;
            }
            helpers.LogString(record_number.ToString(), sLine, sNew, action);
            record[i] = sNew;
            lCount++;
          }
          helpers.WriteRecord(tw, record);
        }
        tr.Close();
        tw.Close();
        if (!isFile)
        {
          return sText.ToString();
        }
        helpers.PreserveTempFile(sDest);
        return sDest;
      }
      catch (Exception ex)
      {
        helpers.Close(tr, tw);
        if (parent_Object != null)
        {
          parent_Object.LastError = "At record number: " + record_number + "\n" + ex.ToString();
        }
        lCount = 0;
        return "";
      }
    }
  }
}
