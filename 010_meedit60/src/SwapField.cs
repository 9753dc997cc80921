using System;
using System.Collections.Generic;
using System.Linq;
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
      string[] src = SourceArgs, dst = DestArgs;
      bool keep = lOptions != null && lOptions.Length > 0 && lOptions[0] == 1;
      int n = 0;
      string result = EditField.Run(parent_Object, FileEncoding, sSource, isFile, records =>
      {
        if (src.Length < 1 || dst.Length < 1 || dst[0].TrimStart('=').Length != 3) { throw new ArgumentException("Swap_Fields takes {tag, subfields} and {tag, subfield, indicators}."); }
        string codes = src.Length > 1 ? src[1] : "", code = dst.Length > 1 ? dst[1] : "";
        string tag = "=" + dst[0].TrimStart('='), ind = dst.Length > 2 ? dst[2].Replace(' ', '\\') : "";
        bool control = EditField.TagNumber(tag) < 10;
        return records.Select((record, r) =>
        {
          List<string> made = new List<string>();
          for (int i = 0; i < record.Count; i++)
          {
            string line = record[i];
            int start = EditField.DataStart(line);
            if (start < 0 || !EditField.TagMatch(line, src[0])) { continue; }
            string[] parts = start == 6 ? new[] { "", "a" + line.Substring(6) } : line.Substring(8).Split('$');
            List<string> moved = new List<string>(), kept = new List<string> { parts[0] };
            for (int k = 1; k < parts.Length; k++)
            {
              bool take = parts[k].Length > 0 && (start == 6 || codes.Length == 0 || codes.IndexOf(parts[k][0]) > -1);
              (take ? moved : kept).Add(parts[k]);
            }
            if (moved.Count == 0) { continue; }
            string field = tag + "  " + (control ? string.Concat(moved.Select(p => p.Substring(1))) :
              (ind.Length == 2 ? ind : start == 8 ? line.Substring(6, 2) : "\\\\") +
              string.Concat(moved.Select(p => "$" + (code.Length > 0 ? code + p.Substring(1) : p))));
            made.Add(field);
            helpers.LogString((r + 1).ToString(), line, field, "Swap Field");
            if (!keep) { record[i] = kept.Count == 1 ? meedit60.SWAP_FIELD : line.Substring(0, 8) + string.Join("$", kept); }
          }
          record.RemoveAll(l => l == meedit60.SWAP_FIELD);
          made.ForEach(f => EditField.InsertInOrder(record, f));
          n += made.Count;
          return record;
        });
      });
      lCount = n;
      return result;
    }
  }
}
