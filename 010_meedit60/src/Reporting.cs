using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace meedit60
{
  /// <summary>
  /// The reports on a mnemonic (.mrk) file, written to sDest in the façade's FileEncoding. A field
  /// is named as in BuildNewField: "245" gives each 245 field's data from index 6 on, "245$a" each
  /// of its $a subfields. On failure nothing more is written and pParent.LastError holds the error.
  /// </summary>
  internal class Reporting
  {
    internal meedit60 pParent;

    /// <summary>
    /// One line per record: sformat is a composite format string whose {0}, {1}... are filled with
    /// the fields that sargs names, in order; a repeated field gives its values joined by "; ".
    /// </summary>
    internal void GenerateCustomUserReport(string sSource, string sDest, string sformat, string[] sargs)
    {
      StreamWriter tw = null;
      StreamReader tr = null;
      try
      {
        tw = new StreamWriter(sDest, false, pParent.FileEncoding);
        tr = new StreamReader(sSource, pParent.FileEncoding, false);
        while (tr.Peek() > -1)
        {
          List<string> lines = helpers.ReadRecord(tr);
          if (lines.Count == 0)
          {
            continue;
          }
          foreach (List<string> record in helpers.SplitAtLeaders(lines))
          {
            object[] args = new object[sargs.Length];
            for (int i = 0; i < sargs.Length; i++)
            {
              args[i] = string.Join("; ", Values(record, sargs[i]));
            }
            tw.WriteLine(string.Format(sformat, args));
          }
        }
        tr.Close();
        tw.Close();
      }
      catch (Exception ex)
      {
        pParent.LastError = ex.ToString();
        helpers.Close(tr, tw);
      }
    }

    /// <summary>
    /// One line per record: the value of sControl (the record number where it is missing) and the
    /// number of fields, the leader aside. With bUseThreshold only records whose field count is
    /// below (iOption 0), equal to (1) or above (2) sNum are listed; another iOption lists all.
    /// </summary>
    internal void GenerateCustomRecordReport(string sSource, string sDest, string sControl, bool bUseThreshold, int iOption, string sNum)
    {
      if (bUseThreshold && !helpers.IsNumeric(sNum))
      {
        pParent.LastError = "Not a number: " + sNum;
        return;
      }
      StreamWriter tw = null;
      StreamReader tr = null;
      try
      {
        tw = new StreamWriter(sDest, false, pParent.FileEncoding);
        int lRecordCount = 0;
        tw.WriteLine(sControl + "\tFields");
        tr = new StreamReader(sSource, pParent.FileEncoding, false);
        while (tr.Peek() > -1)
        {
          List<string> lines = helpers.ReadRecord(tr);
          if (lines.Count == 0)
          {
            continue;
          }
          foreach (List<string> record in helpers.SplitAtLeaders(lines))
          {
            lRecordCount++;
            int lFields = 0;
            foreach (string sLine in record)
            {
              if (!helpers.IsLeader(sLine))
              {
                lFields++;
              }
            }
            if (!bUseThreshold || iOption < 0 || iOption > 2 || Math.Sign(lFields.CompareTo(Convert.ToInt32(sNum))) == iOption - 1)
            {
              tw.WriteLine(Key(record, sControl, lRecordCount) + "\t" + lFields);
            }
          }
        }
        tr.Close();
        tw.Close();
      }
      catch (Exception ex)
      {
        pParent.LastError = ex.ToString();
        helpers.Close(tr, tw);
      }
    }

    /// <summary>
    /// The values of sSearch (a field, or with bRegEx a pattern whose matches on the field lines
    /// are the values), each under its record's sGroupBy value (the record number where it is
    /// missing). bGroup: one line per group with its values joined by "; ", bTotalCount adds the
    /// number of values, bTotalInRecords the number of records holding them. Without bGroup: one
    /// line per value, and those totals on their own lines at the end.
    /// </summary>
    internal void GenerateCustomReport(string sSource, string sDest, string sSearch, string sGroupBy, bool bRegEx, bool bGroup, bool bTotalCount, bool bTotalInRecords)
    {
      StreamWriter tw = null;
      StreamReader tr = null;
      try
      {
        tw = new StreamWriter(sDest, false, pParent.FileEncoding);
        List<string> keys = new List<string>();
        Dictionary<string, List<string>> values = new Dictionary<string, List<string>>();
        Dictionary<string, int> records = new Dictionary<string, int>();
        Regex re = bRegEx ? new Regex(sSearch) : null;
        int lRecordCount = 0;
        tr = new StreamReader(sSource, pParent.FileEncoding, false);
        while (tr.Peek() > -1)
        {
          List<string> lines = helpers.ReadRecord(tr);
          if (lines.Count == 0)
          {
            continue;
          }
          foreach (List<string> record in helpers.SplitAtLeaders(lines))
          {
            lRecordCount++;
            List<string> found;
            if (bRegEx)
            {
              found = new List<string>();
              foreach (string sLine in record)
              {
                foreach (Match m in re.Matches(sLine))
                {
                  found.Add(m.Value);
                }
              }
            }
            else
            {
              found = Values(record, sSearch);
            }
            if (found.Count == 0)
            {
              continue;
            }
            string key = Key(record, sGroupBy, lRecordCount);
            if (!values.ContainsKey(key))
            {
              keys.Add(key);
              values[key] = new List<string>();
              records[key] = 0;
            }
            values[key].AddRange(found);
            records[key]++;
          }
        }
        tr.Close();
        tw.WriteLine(sGroupBy + "\t" + sSearch + (bGroup && bTotalCount ? "\tTotal" : "") + (bGroup && bTotalInRecords ? "\tRecords" : ""));
        int lTotal = 0;
        int lRecords = 0;
        foreach (string key in keys)
        {
          lTotal += values[key].Count;
          lRecords += records[key];
          if (!bGroup)
          {
            foreach (string value in values[key])
            {
              tw.WriteLine(key + "\t" + value);
            }
            continue;
          }
          tw.WriteLine(key + "\t" + string.Join("; ", values[key]) + (bTotalCount ? "\t" + values[key].Count : "") + (bTotalInRecords ? "\t" + records[key] : ""));
        }
        if (!bGroup && bTotalCount)
        {
          tw.WriteLine("Total\t" + lTotal);
        }
        if (!bGroup && bTotalInRecords)
        {
          tw.WriteLine("Records\t" + lRecords);
        }
        tw.Close();
      }
      catch (Exception ex)
      {
        pParent.LastError = ex.ToString();
        helpers.Close(tr, tw);
      }
    }

    /// <summary>
    /// Per tag, in tag order, the number of records holding it and its number of occurrences, as
    /// tab-delimited text, XML or an HTML table. The leader is not counted.
    /// </summary>
    internal void Field_Count(string sSource, string sDest, meedit60.ReportType rtype)
    {
      SortedDictionary<string, int[]> counts = new SortedDictionary<string, int[]>(StringComparer.Ordinal);
      StreamReader tr = null;
      try
      {
        tr = new StreamReader(sSource, pParent.FileEncoding, false);
        while (tr.Peek() > -1)
        {
          List<string> lines = helpers.ReadRecord(tr);
          if (lines.Count == 0)
          {
            continue;
          }
          foreach (List<string> record in helpers.SplitAtLeaders(lines))
          {
            List<string> tags = new List<string>();
            foreach (string sLine in record)
            {
              if (helpers.IsLeader(sLine) || sLine.Length < 4)
              {
                continue;
              }
              string tag = sLine.Substring(1, 3);
              if (!counts.ContainsKey(tag))
              {
                counts[tag] = new int[2];
              }
              if (!tags.Contains(tag))
              {
                tags.Add(tag);
                counts[tag][0]++;
              }
              counts[tag][1]++;
            }
          }
        }
        tr.Close();
      }
      catch (Exception ex)
      {
        pParent.LastError = ex.ToString();
        helpers.Close(tr, null);
        return;
      }
      if (rtype == meedit60.ReportType.xml)
      {
        using (XmlWriter xw = XmlWriter.Create(sDest, new XmlWriterSettings { Encoding = pParent.FileEncoding, Indent = true }))
        {
          xw.WriteStartElement("fieldcount");
          foreach (var c in counts)
          {
            xw.WriteStartElement("field");
            xw.WriteAttributeString("tag", c.Key);
            xw.WriteAttributeString("records", c.Value[0].ToString());
            xw.WriteAttributeString("total", c.Value[1].ToString());
            xw.WriteEndElement();
          }
          xw.WriteEndElement();
        }
        return;
      }
      bool bHtml = rtype == meedit60.ReportType.html;
      StreamWriter tw = null;
      try
      {
        tw = new StreamWriter(sDest, false, pParent.FileEncoding);
        if (bHtml)
        {
          tw.WriteLine("<html><body><table>");
        }
        tw.WriteLine(Row(bHtml, "th", "Field", "Records", "Total"));
        foreach (KeyValuePair<string, int[]> c in counts)
        {
          tw.WriteLine(Row(bHtml, "td", WebUtility.HtmlEncode(c.Key), c.Value[0].ToString(), c.Value[1].ToString()));
        }
        if (bHtml)
        {
          tw.WriteLine("</table></body></html>");
        }
        tw.Close();
      }
      catch (Exception ex)
      {
        pParent.LastError = ex.ToString();
        helpers.Close(null, tw);
      }
    }

    private static string Row(bool bHtml, string cell, params string[] cells)
    {
      if (!bHtml)
      {
        return string.Join("\t", cells);
      }
      StringBuilder sRow = new StringBuilder("<tr>");
      foreach (string c in cells)
      {
        sRow.Append("<" + cell + ">" + c + "</" + cell + ">");
      }
      sRow.Append("</tr>");
      return sRow.ToString();
    }

    private static string Key(List<string> record, string sField, int lRecordCount)
    {
      List<string> found = Values(record, sField);
      return found.Count > 0 ? found[0] : lRecordCount.ToString();
    }

    /// <summary>
    /// The values of a field ("245") or of a subfield ("245$a") in a record, in order.
    /// </summary>
    internal static List<string> Values(List<string> record, string sField)
    {
      List<string> found = new List<string>();
      if (string.IsNullOrEmpty(sField) || sField.Length < 3)
      {
        return found;
      }
      foreach (string sLine in record)
      {
        if (sLine.Length < 6 || sLine.Substring(1, 3) != sField.Substring(0, 3))
        {
          continue;
        }
        if (sField.Length >= 5 && sField[3] == '$')
        {
          found.AddRange(helpers.ExtractSubfield(sLine.Substring(6), sField.Substring(4)) ?? new string[0]);
        }
        else
        {
          found.Add(sLine.Substring(6).TrimEnd());
        }
      }
      return found;
    }
  }
}
