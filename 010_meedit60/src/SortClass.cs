using System;
using System.Collections.Generic;
using System.Linq;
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
      return EditField.Run(parent_Object, FileEncoding, sSource, bfile, records => records.Select(record =>
      {
        List<string> fields = record.Where(l => !b880interfile || Link(l) == null).OrderBy(l => FieldKey(l, b880)).ToList();
        foreach (string l in record.Where(l => b880interfile && Link(l) != null).OrderBy(l => FieldKey(l, true)))
        {
          int at = fields.FindIndex(f => !f.StartsWith("=880") && f.IndexOf("$6880-" + Link(l).Substring(4)) > -1);
          if (at < 0) { helpers.InsertInOrder(fields, l); continue; }
          while (at + 1 < fields.Count && fields[at + 1].StartsWith("=880")) { at++; }
          fields.Insert(at + 1, l);
        }
        return fields;
      }));
    }

    /// <summary>
    /// Sorts the fields of each record in the order of the tags in fields (x for any digit), the
    /// leader first; the fields of tags not listed follow, in their order.
    /// </summary>
    internal string SortCustomFields(ref string sSource, ref string[] fields, bool bfile)
    {
      string[] order = fields;
      return EditField.Run(parent_Object, FileEncoding, sSource, bfile, records => records.Select(record =>
        record.OrderBy(l =>
        {
          int k = Array.FindIndex(order, t => helpers.TagMatch(l, t));
          return helpers.TagNumber(l) < 0 ? -1 : k < 0 ? order.Length : k;
        }).ToList()));
    }

    /// <summary>
    /// Sorts the records by the first field of the tag, without case; with bool_nonfiling its
    /// nonfiling characters are passed over. reversesort sorts them descending.
    /// </summary>
    internal string SortByTag(ref string sSource, string tag, bool bool_nonfiling, bool reversesort)
    {
      return EditField.Run(parent_Object, FileEncoding, sSource, true, records => reversesort ?
        records.OrderByDescending(r => Key(r, tag, bool_nonfiling), StringComparer.OrdinalIgnoreCase) :
        records.OrderBy(r => Key(r, tag, bool_nonfiling), StringComparer.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Writes the records last to first when reversesort is set, else as they stand.
    /// </summary>
    internal string ReverseOrder(ref string sSource, bool reversesort)
    {
      return EditField.Run(parent_Object, FileEncoding, sSource, true, records => reversesort ? records.Reverse() : records);
    }

    /// <summary>
    /// Sorts the records by the control number in the tag: the numbers first, by value, then the
    /// others in ordinal text order.
    /// </summary>
    internal string SortByControlNumber(ref string sSource, string tag)
    {
      return EditField.Run(parent_Object, FileEncoding, sSource, true, records =>
        records.OrderBy(r => Key(r, tag, false), Comparer<string>.Create(ControlNumberOrder)));
    }

    /// <summary>
    /// Sorts the records by author, then by title (its nonfiling characters passed over); a record
    /// without an author files under its title.
    /// </summary>
    internal string SortByAuthor(ref string sSource, string author_tag, string title_tag)
    {
      return EditField.Run(parent_Object, FileEncoding, sSource, true, records => records
        .Select(r => new { r, author = Key(r, author_tag, false), title = Key(r, title_tag, true) })
        .OrderBy(x => x.author.Length > 0 ? x.author : x.title, StringComparer.OrdinalIgnoreCase)
        .ThenBy(x => x.title, StringComparer.OrdinalIgnoreCase)
        .Select(x => x.r));
    }

    /// <summary>
    /// Sorts the 0xx fields (001-099) of each record by tag, in the places that they hold; the
    /// other fields stay where they are.
    /// </summary>
    internal string Sort0xxFields(ref string sSource, bool bfile)
    {
      return EditField.Run(parent_Object, FileEncoding, sSource, bfile, records => records.Select(record =>
      {
        List<int> at = Enumerable.Range(0, record.Count).Where(i => helpers.TagNumber(record[i]) > 0 && helpers.TagNumber(record[i]) < 100).ToList();
        List<string> sorted = at.Select(i => record[i]).OrderBy(helpers.TagNumber).ToList();
        for (int k = 0; k < at.Count; k++) { record[at[k]] = sorted[k]; }
        return record;
      }));
    }

    /// <summary>
    /// The tag to order a field by; with b880, an 880 linked by $6 comes just after 880 plus its
    /// linked tag in thousandths.
    /// </summary>
    private static double FieldKey(string line, bool b880)
    {
      string link = b880 ? Link(line) : null;
      return link != null && helpers.IsNumeric(link.Substring(0, 3)) ? 880 + int.Parse(link.Substring(0, 3)) / 1000.0 : helpers.TagNumber(line);
    }

    /// <summary>
    /// The link in an 880 field's $6, linked tag and occurrence, as "245-01"; null for any other
    /// field, and for an 880 with no link or occurrence 00.
    /// </summary>
    private static string Link(string line)
    {
      string[] six = line.StartsWith("=880") ? helpers.ExtractSubfield(line, "6") : null;
      if (six == null || six[0].Length < 6 || six[0][3] != '-' || six[0].Substring(4, 2) == "00") { return null; }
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
      string line = record.FirstOrDefault(l => helpers.TagMatch(l, tag));
      int start = line == null ? -1 : helpers.DataStart(line);
      if (start < 0) { return ""; }
      string data = Regex.Replace(Regex.Replace(line.Substring(start), @"\$[68][^$]*", ""), @"\s*\$.\s*", " ").Trim();
      char ind = start != 8 ? ' ' : "130 630 730 740".Contains(line.Substring(1, 3)) ? line[6] : "222 240 242 243 245 440 830".Contains(line.Substring(1, 3)) ? line[7] : ' ';
      return nonfiling && char.IsDigit(ind) ? data.Substring(Math.Min(ind - '0', data.Length)) : data;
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
        if (a.Length != b.Length) { return a.Length - b.Length; }
      }
      return string.CompareOrdinal(a, b);
    }
  }
}
