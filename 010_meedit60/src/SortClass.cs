using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace meedit60
{
  /// <summary>
  /// Sorts the fields within each record of a mnemonic file, or the records of the file. The
  /// field sorts give the path of the sorted temp file with bfile (the text otherwise), the record
  /// sorts always. Fields of one tag, and records of one key, keep their order.
  /// </summary>
  internal class SortClass
  {
    internal Encoding FileEncoding;
    internal meedit60 parent_Object;

    /// <summary>
    /// Sorts the fields of each record by tag, the leader first. With b880 the 880 fields go by
    /// the tag that their $6 links them to, among themselves; with b880interfile each linked 880
    /// stands right after the field that it is linked to.
    /// </summary>
    internal string SortFields(ref string sSource, bool b880, bool b880interfile, bool bfile)
    {
      return SortEachRecord(sSource, "tag", b880, b880interfile, null, bfile);
    }

    /// <summary>
    /// Sorts the fields of each record in the order of the tags in fields (x for any digit), the
    /// leader first; the fields of tags not listed follow, in their order.
    /// </summary>
    internal string SortCustomFields(ref string sSource, ref string[] fields, bool bfile)
    {
      return SortEachRecord(sSource, "custom", false, false, fields, bfile);
    }

    /// <summary>
    /// Sorts the records by the first field of the tag, without case; with bool_nonfiling its
    /// nonfiling characters are passed over. reversesort sorts them descending.
    /// </summary>
    internal string SortByTag(ref string sSource, string tag, bool bool_nonfiling, bool reversesort)
    {
      return SortRecordFile(sSource, "tag", tag, null, bool_nonfiling, reversesort);
    }

    /// <summary>
    /// Writes the records last to first when reversesort is set, else as they stand.
    /// </summary>
    internal string ReverseOrder(ref string sSource, bool reversesort)
    {
      return SortRecordFile(sSource, "none", null, null, false, reversesort);
    }

    /// <summary>
    /// Sorts the records by the control number in the tag: the numbers first, by value, then the
    /// others in ordinal text order.
    /// </summary>
    internal string SortByControlNumber(ref string sSource, string tag)
    {
      return SortRecordFile(sSource, "control", tag, null, false, false);
    }

    /// <summary>
    /// Sorts the records by author, then by title (its nonfiling characters passed over); a record
    /// without an author files under its title.
    /// </summary>
    internal string SortByAuthor(ref string sSource, string author_tag, string title_tag)
    {
      return SortRecordFile(sSource, "author", author_tag, title_tag, false, false);
    }

    /// <summary>
    /// Sorts the 0xx fields (001-099) of each record by tag, in the places that they hold; the
    /// other fields stay where they are.
    /// </summary>
    internal string Sort0xxFields(ref string sSource, bool bfile)
    {
      return SortEachRecord(sSource, "0xx", false, false, null, bfile);
    }

    /// <summary>
    /// Sorts the fields of each record of the file (of the text where bfile is false) by mode:
    /// "tag" as SortFields does, with b880 and b880interfile; "custom" in the order of the tags in
    /// tags, as SortCustomFields does; "0xx" the 0xx fields in their places. Gives the path of the
    /// sorted temp file with bfile, the text otherwise; "" and LastError when it cannot be read.
    /// </summary>
    private string SortEachRecord(string sSource, string mode, bool b880, bool b880interfile, string[] tags, bool bfile)
    {
      string sDest = bfile ? helpers.GenerateTempFile() : "";
      StringBuilder output = new StringBuilder();
      TextReader tr = null;
      TextWriter tw = null;
      try
      {
        tr = helpers.OpenReader(sSource, bfile, FileEncoding);
        tw = helpers.OpenWriter(sDest, bfile, FileEncoding, output);
        while (tr.Peek() > -1)
        {
          List<string> record = helpers.ReadRecord(tr);
          if (record.Count == 0)
          {
            continue;
          }
          if (mode == "tag")
          {
            List<string> fields = new List<string>();
            List<double> keys = new List<double>();
            List<string> linked = new List<string>();
            List<double> linked_keys = new List<double>();
            foreach (string l in record)
            {
              if (b880interfile && Link(l) != null)
              {
                linked.Add(l);
                linked_keys.Add(FieldKey(l, true));
              }
              else
              {
                fields.Add(l);
                keys.Add(FieldKey(l, b880));
              }
            }
            SortByKeys(fields, keys);
            SortByKeys(linked, linked_keys);
            foreach (string l in linked)
            {
              int at = -1;
              for (int i = 0; i < fields.Count; i++)
              {
                if (!fields[i].StartsWith("=880") && fields[i].IndexOf("$6880-" + Link(l).Substring(4)) > -1)
                {
                  at = i;
                  break;
                }
              }
              if (at < 0)
              {
                helpers.InsertInOrder(fields, l);
                continue;
              }
              while (at + 1 < fields.Count && fields[at + 1].StartsWith("=880"))
              {
                at++;
              }
              fields.Insert(at + 1, l);
            }
            record = fields;
          }
          else if (mode == "custom")
          {
            List<double> keys = new List<double>();
            foreach (string l in record)
            {
              int k = -1;
              for (int t = 0; t < tags.Length; t++)
              {
                if (helpers.TagMatch(l, tags[t]))
                {
                  k = t;
                  break;
                }
              }
              if (helpers.TagNumber(l) < 0)
              {
                keys.Add(-1);
              }
              else if (k < 0)
              {
                keys.Add(tags.Length);
              }
              else
              {
                keys.Add(k);
              }
            }
            SortByKeys(record, keys);
          }
          else
          {
            List<int> at = new List<int>();
            List<string> sorted = new List<string>();
            List<double> keys = new List<double>();
            for (int i = 0; i < record.Count; i++)
            {
              int tag = helpers.TagNumber(record[i]);
              if (tag > 0 && tag < 100)
              {
                at.Add(i);
                sorted.Add(record[i]);
                keys.Add(tag);
              }
            }
            SortByKeys(sorted, keys);
            for (int k = 0; k < at.Count; k++)
            {
              record[at[k]] = sorted[k];
            }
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
      if (!bfile)
      {
        return output.ToString();
      }
      helpers.PreserveTempFile(sDest);
      return sDest;
    }

    /// <summary>
    /// Reads the records of the file and writes them to a temp file, whose path it gives, sorted
    /// by mode: "tag" by the first field of the tag, its nonfiling characters passed over with
    /// nonfiling; "control" by the control number in the tag; "author" by the tag, then by
    /// title_tag; "none" as they stand. reversesort sorts them descending, or with "none" writes
    /// them last to first. "" and LastError when the file cannot be read.
    /// </summary>
    private string SortRecordFile(string sSource, string mode, string tag, string title_tag, bool nonfiling, bool reversesort)
    {
      string sDest = helpers.GenerateTempFile();
      StreamReader tr = null;
      StreamWriter tw = null;
      try
      {
        tr = new StreamReader(sSource, FileEncoding, false);
        tw = new StreamWriter(sDest, false, FileEncoding);
        List<List<string>> records = new List<List<string>>();
        List<string> keys = new List<string>();
        List<string> titles = null;
        if (mode == "author")
        {
          titles = new List<string>();
        }
        while (tr.Peek() > -1)
        {
          List<string> record = helpers.ReadRecord(tr);
          if (record.Count == 0)
          {
            continue;
          }
          records.Add(record);
          if (mode == "author")
          {
            string author = Key(record, tag, false);
            string title = Key(record, title_tag, true);
            if (author.Length > 0)
            {
              keys.Add(author);
            }
            else
            {
              keys.Add(title);
            }
            titles.Add(title);
          }
          else if (mode != "none")
          {
            keys.Add(Key(record, tag, nonfiling));
          }
        }
        if (mode != "none")
        {
          records = SortRecords(records, keys, titles, mode == "control", reversesort);
        }
        else if (reversesort)
        {
          records.Reverse();
        }
        foreach (List<string> record in records)
        {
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
      helpers.PreserveTempFile(sDest);
      return sDest;
    }

    /// <summary>
    /// Sorts the fields of a record by their keys, in place and together with them; fields of one
    /// key keep their order.
    /// </summary>
    private static void SortByKeys(List<string> fields, List<double> keys)
    {
      for (int i = 1; i < fields.Count; i++)
      {
        string field = fields[i];
        double key = keys[i];
        int j = i - 1;
        while (j >= 0 && keys[j] > key)
        {
          fields[j + 1] = fields[j];
          keys[j + 1] = keys[j];
          j--;
        }
        fields[j + 1] = field;
        keys[j + 1] = key;
      }
    }

    /// <summary>
    /// The records sorted by their keys, without case, then by keys2 when it is given; with
    /// control by ControlNumberOrder instead, and descending with reverse. Records of one key keep
    /// their order (a merge sort).
    /// </summary>
    private static List<List<string>> SortRecords(List<List<string>> records, List<string> keys, List<string> keys2, bool control, bool reverse)
    {
      int[] order = new int[records.Count];
      int[] merged = new int[records.Count];
      for (int i = 0; i < order.Length; i++)
      {
        order[i] = i;
      }
      for (int width = 1; width < order.Length; width *= 2)
      {
        for (int lo = 0; lo < order.Length; lo += 2 * width)
        {
          int mid = Math.Min(lo + width, order.Length);
          int hi = Math.Min(lo + 2 * width, order.Length);
          int a = lo;
          int b = mid;
          for (int k = lo; k < hi; k++)
          {
            int c = 0;
            if (a < mid && b < hi)
            {
              if (control)
              {
                c = ControlNumberOrder(keys[order[a]], keys[order[b]]);
              }
              else
              {
                c = StringComparer.OrdinalIgnoreCase.Compare(keys[order[a]], keys[order[b]]);
                if (c == 0 && keys2 != null)
                {
                  c = StringComparer.OrdinalIgnoreCase.Compare(keys2[order[a]], keys2[order[b]]);
                }
              }
              if (reverse)
              {
                c = -c;
              }
            }
            if (b >= hi || (a < mid && c <= 0))
            {
              merged[k] = order[a];
              a++;
            }
            else
            {
              merged[k] = order[b];
              b++;
            }
          }
        }
        int[] swap = order;
        order = merged;
        merged = swap;
      }
      List<List<string>> sorted = new List<List<string>>();
      foreach (int i in order)
      {
        sorted.Add(records[i]);
      }
      return sorted;
    }

    /// <summary>
    /// The tag to order a field by; with b880, an 880 linked by $6 comes just after 880 plus its
    /// linked tag in thousandths.
    /// </summary>
    private static double FieldKey(string line, bool b880)
    {
      string link = null;
      if (b880)
      {
        link = Link(line);
      }
      if (link != null && helpers.IsNumeric(link.Substring(0, 3)))
      {
        return 880 + int.Parse(link.Substring(0, 3)) / 1000.0;
      }
      return helpers.TagNumber(line);
    }

    /// <summary>
    /// The link in an 880 field's $6, linked tag and occurrence, as "245-01"; null for any other
    /// field, and for an 880 with no link or occurrence 00.
    /// </summary>
    private static string Link(string line)
    {
      string[] six = null;
      if (line.StartsWith("=880"))
      {
        six = helpers.ExtractSubfield(line, "6");
      }
      if (six == null || six[0].Length < 6 || six[0][3] != '-' || six[0].Substring(4, 2) == "00")
      {
        return null;
      }
      return six[0].Substring(0, 6);
    }

    /// <summary>
    /// A record's sort key: the data of its first field of the tag, without subfield codes and
    /// without its $6 and $8 subfields; with nonfiling, less the characters that the nonfiling
    /// indicator counts (the first indicator of 130, 630, 730 and 740, the second of 222, 240, 242,
    /// 243, 245, 440 and 830; other tags have none). "" when there is no such field.
    /// </summary>
    private static string Key(List<string> record, string tag, bool nonfiling)
    {
      string line = null;
      foreach (string l in record)
      {
        if (helpers.TagMatch(l, tag))
        {
          line = l;
          break;
        }
      }
      int start = -1;
      if (line != null)
      {
        start = helpers.DataStart(line);
      }
      if (start < 0)
      {
        return "";
      }
      string data = Regex.Replace(Regex.Replace(line.Substring(start), @"\$[68][^$]*", ""), @"\s*\$.\s*", " ").Trim();
      char ind = ' ';
      if (start == 8 && "130 630 730 740".Contains(line.Substring(1, 3)))
      {
        ind = line[6];
      }
      else if (start == 8 && "222 240 242 243 245 440 830".Contains(line.Substring(1, 3)))
      {
        ind = line[7];
      }
      if (nonfiling && char.IsDigit(ind))
      {
        return data.Substring(Math.Min(ind - '0', data.Length));
      }
      return data;
    }

    private static int ControlNumberOrder(string a, string b)
    {
      if (helpers.IsNumeric(a) != helpers.IsNumeric(b))
      {
        return helpers.IsNumeric(a) ? -1 : 1;
      }
      if (helpers.IsNumeric(a) && helpers.IsNumeric(b))
      {
        a = a.TrimStart('0');
        b = b.TrimStart('0');
        if (a.Length != b.Length)
        {
          return a.Length - b.Length;
        }
      }
      return string.CompareOrdinal(a, b);
    }
  }
}
