using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace meedit60
{
  /// <summary>
  /// Removes duplicate records from a mnemonic file, and merges the fields of matching records into
  /// master records. A field is named by its tag and, for a data field, a subfield code: "001",
  /// "020$a" or "020a"; a data field named by its tag alone stands for its $a.
  /// </summary>
  internal class DedupMerge
  {
    internal meedit60 parent_Object;
    internal double merge_confidence_value;
    internal meedit60.Merge_Options private_merge_options;
    private bool overlay, overlayexisting;

    private Encoding FileEncoding
    {
      get
      {
        if (parent_Object != null && parent_Object.FileEncoding != null)
        {
          return parent_Object.FileEncoding;
        }
        return new UTF8Encoding(false);
      }
    }

    /// <summary>
    /// A record is a duplicate of an earlier one when their sControlField values are the same, or
    /// their sDedupField values are the same (with fuzzymatch: FuzzyEquals at iConfidence percent).
    /// The first of each goes to the returned temp file; with removedups the duplicates go to
    /// sDedupFile, with printunique they are dropped. count is the number of duplicates.
    /// </summary>
    internal string DeDupRecords(string sSource, string sDedupFile, string sControlField, string sDedupField, meedit60.DedupOptions opts, out int count, bool fuzzymatch, int iConfidence)
    {
      count = 0;
      List<string> seen_ids = new List<string>(), seen_titles = new List<string>();
      StreamReader tr = null;
      StreamWriter tw = null;
      StreamWriter dw = null;
      try
      {
        string sDest = helpers.GenerateTempFile();
        helpers.PreserveTempFile(sDest);
        tw = new StreamWriter(sDest, false, FileEncoding);
        if (opts == meedit60.DedupOptions.removedups)
        {
          dw = new StreamWriter(sDedupFile, false, FileEncoding);
        }
        tr = new StreamReader(sSource, FileEncoding, false);
        while (tr.Peek() > -1)
        {
          List<string> rec = helpers.ReadRecord(tr);
          if (rec.Count == 0)
          {
            continue;
          }
          List<string> ids = Keys(rec, sControlField, false, 0), titles = Keys(rec, sDedupField, true, 0);
          if (Matches(seen_ids, ids, false, 0) || Matches(seen_titles, titles, fuzzymatch, iConfidence / 100.0))
          {
            count++;
            if (dw != null)
            {
              helpers.WriteRecord(dw, rec);
            }
            continue;
          }
          seen_ids.AddRange(ids);
          seen_titles.AddRange(titles);
          helpers.WriteRecord(tw, rec);
        }
        tr.Close();
        tw.Close();
        if (dw != null)
        {
          dw.Close();
        }
        return sDest;
      }
      catch (Exception ex)
      {
        helpers.Close(tr, tw);
        if (dw != null)
        {
          dw.Close();
        }
        if (parent_Object != null)
        {
          parent_Object.LastError = ex.ToString();
        }
        return "";
      }
    }

    /// <summary>
    /// Merges into each master record of sSave the records of sSource with the same identifier
    /// (User_Defined_Field when given; from position on in its value; stype "fuzzy" compares with
    /// FuzzyEquals at merge_confidence_value) and writes the masters to sDest. The merge options
    /// select what is merged: by default only what the master lacks is added; boverlay replaces
    /// the master's data with the source's; boverlayexisting replaces only data the master has.
    /// Returns the number of master records merged; 0, with LastError, on failure.
    /// </summary>
    internal int Merge_MARC21_Records(string sSource, string sSave, string sDest, string identifier, int position, string stype, bool boverlay, string User_Defined_Field, bool boverlayexisting)
    {
      overlay = boverlay;
      overlayexisting = boverlayexisting;
      string spec = string.IsNullOrEmpty(User_Defined_Field) ? identifier : User_Defined_Field;
      bool fuzzy = string.Equals(stype, "fuzzy", StringComparison.OrdinalIgnoreCase);
      int lCount = 0;
      long record_number = 0;
      StreamReader tr = null;
      StreamWriter tw = null;
      try
      {
        List<List<string>> children = new List<List<string>>();
        List<List<string>> child_keys = new List<List<string>>();
        tr = new StreamReader(sSource, FileEncoding, false);
        while (tr.Peek() > -1)
        {
          List<string> child = helpers.ReadRecord(tr);
          if (child.Count == 0)
          {
            continue;
          }
          children.Add(child);
        }
        tr.Close();
        foreach (List<string> child in children)
        {
          child_keys.Add(Keys(child, spec, fuzzy, position));
        }

        tw = new StreamWriter(sDest, false, FileEncoding);
        tr = new StreamReader(sSave, FileEncoding, false);
        while (tr.Peek() > -1)
        {
          List<string> master = helpers.ReadRecord(tr);
          if (master.Count == 0)
          {
            continue;
          }
          record_number++;
          List<string> keys = Keys(master, spec, fuzzy, position);
          bool merged = false;
          for (int i = 0; i < children.Count; i++)
          {
            if (Matches(keys, child_keys[i], fuzzy, merge_confidence_value))
            {
              Merge(master, children[i]);
              merged = true;
            }
          }
          if (merged)
          {
            lCount++;
            helpers.LogString(record_number.ToString(), "", keys[0], "Record Merged:");
          }
          helpers.WriteRecord(tw, master);
        }
        tr.Close();
        tw.Close();
        return lCount;
      }
      catch (Exception ex)
      {
        helpers.Close(tr, tw);
        if (parent_Object != null)
        {
          parent_Object.LastError = ex.ToString();
        }
        return 0;
      }
    }

    /// <summary>
    /// True when a value of mine and a value of theirs are the same (with fuzzy: mine's FuzzyEquals
    /// theirs at confidence).
    /// </summary>
    private static bool Matches(List<string> mine, List<string> theirs, bool fuzzy, double confidence)
    {
      foreach (string t in theirs)
      {
        foreach (string m in mine)
        {
          if (fuzzy ? m.FuzzyEquals(t, confidence) : m == t)
          {
            return true;
          }
        }
      }
      return false;
    }

    private void Merge(List<string> master, List<string> child)
    {
      meedit60.Merge_Options o = private_merge_options;
      Position(master, child, "LDR", 6, 1, o.b_ldr6);
      Position(master, child, "LDR", 7, 1, o.b_ldr7);
      Position(master, child, "008", 35, 3, o.f008_lang);
      Position(master, child, "008", 23, 1, o.f008_form);
      Position(master, child, "008", 6, 9, o.f008_dates);
      Fields(master, child, "001", "", o.f001);
      Fields(master, child, "010", "a", o.f010_a);
      Fields(master, child, "019", "a", o.f019_a);
      Fields(master, child, "020", "a", o.f020_a);
      Fields(master, child, "022", "a", o.f022_a);
      Fields(master, child, "035", "a", o.f035_a);
      Fields(master, child, "035", "z", o.f035_z);
      Fields(master, child, "086", "a", o.f086_a);
      Fields(master, child, "1", "", o.f1xx);
      Fields(master, child, "776", "w", o.f776_w);
      Fields(master, child, "856", "u", o.f856_u);
      foreach (char code in "abchnp")
      {
        Subfield(master, child, "245", code, new[] { o.f245_a, o.f245_b, o.f245_c, o.f245_h, o.f245_n, o.f245_p }["abchnp".IndexOf(code)]);
      }
      Subfield(master, child, "250", 'a', o.f250_a);
      Subfield(master, child, "260", 'b', o.f260_b);
      Subfield(master, child, "300", 'a', o.f300_a);
    }

    /// <summary>Whether the source's data is taken, when the master has it or lacks it.</summary>
    private bool Take(bool has)
    {
      if (overlayexisting)
      {
        return has;
      }
      return overlay || !has;
    }

    /// <summary>Positions start..start+length of a fixed field (a blank master position counts as lacking).</summary>
    private void Position(List<string> master, List<string> child, string tag, int start, int length, bool flag)
    {
      int m = helpers.Index(master, tag), c = helpers.Index(child, tag), at = 6 + start;
      if (!flag || m < 0 || c < 0 || master[m].Length < at + length || child[c].Length < at + length)
      {
        return;
      }
      string value = child[c].Substring(at, length);
      if (value.Trim(' ', '\\', '|').Length > 0 && Take(master[m].Substring(at, length).Trim(' ', '\\', '|').Length > 0))
      {
        master[m] = master[m].Remove(at, length).Insert(at, value);
      }
    }

    /// <summary>
    /// The fields of tag (with a subfield code) of the source. Added: those whose code value the
    /// master lacks (for 001, 010 and 1xx only when the master has none); overlaid: they replace
    /// the master's.
    /// </summary>
    private void Fields(List<string> master, List<string> child, string tag, string code, bool flag)
    {
      if (!flag)
      {
        return;
      }
      List<string> mine = OfTag(master, tag, code), theirs = OfTag(child, tag, code);
      if (theirs.Count == 0)
      {
        return;
      }
      if (overlay || overlayexisting)
      {
        if (!Take(mine.Count > 0))
        {
          return;
        }
        foreach (string l in mine)
        {
          master.Remove(l);
        }
        foreach (string l in theirs)
        {
          helpers.Insert(master, l);
        }
      }
      else if (mine.Count == 0 || !(tag == "001" || tag == "010" || tag == "1"))
      {
        List<string> values = new List<string>();
        foreach (string l in mine)
        {
          values.Add(Id(code.Length == 0 ? helpers.Data(l) : helpers.ExtractSubfield(l, code)[0]));
        }
        foreach (string l in theirs)
        {
          if (!values.Contains(Id(code.Length == 0 ? helpers.Data(l) : helpers.ExtractSubfield(l, code)[0])))
          {
            helpers.Insert(master, l);
          }
        }
      }
    }

    /// <summary>The fields of rec whose tag starts with tag (and that have a subfield code, when one is given).</summary>
    private static List<string> OfTag(List<string> rec, string tag, string code)
    {
      List<string> found = new List<string>();
      foreach (string l in rec)
      {
        if (helpers.Tag(l).StartsWith(tag) && (code.Length == 0 || helpers.ExtractSubfield(l, code) != null))
        {
          found.Add(l);
        }
      }
      return found;
    }

    /// <summary>One subfield of the first field of tag; where the master lacks the field, the source's field.</summary>
    private void Subfield(List<string> master, List<string> child, string tag, char code, bool flag)
    {
      int m = helpers.Index(master, tag), c = helpers.Index(child, tag);
      if (!flag || c < 0)
      {
        return;
      }
      string theirs = null;
      foreach (string s in helpers.Subfields(child[c]))
      {
        if (s[0] == code)
        {
          theirs = s;
          break;
        }
      }
      if (theirs == null)
      {
        return;
      }
      if (m < 0)
      {
        if (Take(false))
        {
          helpers.Insert(master, child[c]);
        }
        return;
      }
      List<string> subfields = helpers.Subfields(master[m]);
      int at = -1;
      for (int i = 0; i < subfields.Count; i++)
      {
        if (subfields[i][0] == code)
        {
          at = i;
          break;
        }
      }
      if (!Take(at > -1))
      {
        return;
      }
      if (at > -1)
      {
        subfields[at] = theirs;
      }
      else
      {
        string order = tag == "245" ? "anphbc" : "abcdefghijklmnopqrstuvwxyz";
        at = subfields.Count;
        for (int i = 0; i < subfields.Count; i++)
        {
          if (order.IndexOf(subfields[i][0]) > order.IndexOf(code))
          {
            at = i;
            break;
          }
        }
        subfields.Insert(at, theirs);
      }
      master[m] = master[m].Substring(0, 8) + "$" + string.Join("$", subfields);
    }

    /// <summary>
    /// The values of the field that spec names in rec (with more than one subfield code, the named
    /// subfields of a field as one value): titles and the values of fields from 1xx on in lower
    /// case without closing punctuation, 0xx identifiers as their first word without hyphens.
    /// </summary>
    private static List<string> Keys(List<string> rec, string spec, bool title, int position)
    {
      List<string> keys = new List<string>();
      if (string.IsNullOrEmpty(spec) || spec.Replace("$", "").Length < 3)
      {
        return keys;
      }
      string tag = spec.Substring(0, 3), code = spec.Replace("$", "").Substring(3);
      if (code.Length == 0 && !helpers.IsControl(tag))
      {
        code = "a";
      }
      foreach (string line in rec)
      {
        if (helpers.Tag(line) != tag)
        {
          continue;
        }
        string[] values = code.Length == 0 ? new[] { helpers.Data(line) } : helpers.ExtractSubfield(line, code) ?? new string[0];
        if (code.Length > 1)
        {
          List<string> named = new List<string>();
          foreach (string sf in helpers.Subfields(line))
          {
            if (code.IndexOf(sf[0]) > -1)
            {
              named.Add(sf.Substring(1));
            }
          }
          values = new[] { string.Join(" ", named) };
        }
        foreach (string value in values)
        {
          string v = position > 0 && position < value.Length ? value.Substring(position) : value;
          v = title || !tag.StartsWith("0") ? Regex.Replace(v.ToLowerInvariant(), @"[\s/:;,.=]+$", "").Trim() : Id(v);
          if (v.Length > 0)
          {
            keys.Add(v);
          }
        }
      }
      return keys;
    }

    private static string Id(string value)
    {
      string[] words = value.Trim().Split(' ');
      return words[0].Replace("-", "").ToLowerInvariant();
    }
  }
}
