using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace meedit60
{
  /// <summary>
  /// Finds and replaces text in the lines of a mnemonic file, record by record. The compare
  /// modes are those of meedit60.TextCompare.
  /// </summary>
  class FindReplace
  {
    private Encoding pEncoding;
    internal meedit60 parent_Object;

    internal Encoding FileEncoding
    {
      get
      {
        return pEncoding;
      }
      set
      {
        pEncoding = value;
      }
    }

    /// <summary>
    /// The expression that finds sFind in a line under the compare mode (ordinal compares as binary).
    /// </summary>
    internal static Regex Matcher(string sFind, int int_case)
    {
      switch ((meedit60.TextCompare)int_case)
      {
        case meedit60.TextCompare.regex:
          return new Regex(sFind);
        case meedit60.TextCompare.text:
          return new Regex(Regex.Escape(sFind), RegexOptions.IgnoreCase);
        case meedit60.TextCompare.exactword:
          return new Regex(@"(?<=^|\W|\$\w)" + Regex.Escape(sFind) + @"(?!\w)");
        default:
          return new Regex(Regex.Escape(sFind));
      }
    }

    /// <summary>
    /// Every line of the file that holds sFind, with the number of its record.
    /// </summary>
    internal ArrayList Find_Special(ref string sSource, ref string sFind, int int_case, out int lCount)
    {
      ArrayList found = new ArrayList();
      lCount = 0;
      StreamReader tr = null;
      try
      {
        Regex find = Matcher(sFind, int_case);
        long record_number = 0;
        tr = new StreamReader(sSource, FileEncoding, false);
        string sLine;
        while (tr.Peek() > -1)
        {
          sLine = tr.ReadLine();
          if (sLine.ToLower().StartsWith("=ldr") || sLine.StartsWith("=000"))
          {
            record_number++;
          }
          if (sLine.Trim().Length > 0 && find.IsMatch(sLine))
          {
            meedit60.Find_Enum item = new meedit60.Find_Enum();
            item.found_line = sLine;
            item.record_number = record_number;
            found.Add(item);
            lCount++;
          }
        }
        tr.Close();
      }
      catch (Exception ex)
      {
        if (tr != null)
        {
          tr.Close();
        }
        if (parent_Object != null)
        {
          parent_Object.LastError = ex.ToString();
        }
      }
      return found;
    }

    /// <summary>
    /// Replaces sFind with sReplace in every line of the records that hold sCon (under
    /// int_case_2; an empty sCon or int_case_2 of -1 means every record). lCount is the number of
    /// replacements. In file mode the output is a temp file, or sSource itself when nothing
    /// changed; otherwise it is the edited text. "" means failure.
    /// </summary>
    internal string Replace_Special(string sSource, string sFind, string sReplace, int int_case, out int lCount,
      string sCon, int int_case_2, bool isFile = true)
    {
      lCount = 0;
      TextReader tr = null;
      TextWriter tw = null;
      StringBuilder output = new StringBuilder();
      try
      {
        Regex find = Matcher(sFind, int_case);
        Regex constraint = (string.IsNullOrEmpty(sCon) || int_case_2 < 0) ? null : Matcher(sCon, int_case_2);
        bool special = int_case == (int)meedit60.TextCompare.regex &&
          (sReplace.IndexOf("ucase") > -1 || sReplace.IndexOf("lcase") > -1 || sReplace.IndexOf("titlecase") > -1);
        string replacement = int_case == (int)meedit60.TextCompare.regex ? sReplace : sReplace.Replace("$", "$$");

        if (isFile)
        {
          output.Append(helpers.GenerateTempFile());
          tr = new StreamReader(sSource, FileEncoding, false);
          tw = new StreamWriter(output.ToString(), false, FileEncoding);
        }
        else
        {
          tr = new StringReader(sSource);
          tw = new StringWriter(output);
        }

        List<string> record = new List<string>();
        long record_number = 0;
        string sLine;
        while (tr.Peek() > -1)
        {
          sLine = tr.ReadLine();
          if (sLine.Trim().Length > 0)
          {
            if (record.Count == 0)
            {
              record_number++;
            }
            record.Add(sLine);
          }
          if (sLine.Trim().Length == 0 || tr.Peek() == -1)
          {
            bool bApply = constraint == null;
            if (constraint != null)
            {
              foreach (string line in record)
              {
                if (constraint.IsMatch(line))
                {
                  bApply = true;
                  break;
                }
              }
            }
            foreach (string field in record)
            {
              string changed = field;
              if (bApply && sFind.Length > 0 && find.IsMatch(field))
              {
                int n = 0;
                if (special)
                {
                  changed = helpers.specialRegExtensions(field, sFind, sReplace, out n);
                }
                else
                {
                  n = find.Matches(field).Count;
                  changed = find.Replace(field, replacement);
                }
                lCount += n;
                helpers.LogString(record_number.ToString(), field, changed, "Replace");
              }
              tw.WriteLine(changed);
            }
            record.Clear();
            if (sLine.Trim().Length == 0)
            {
              tw.WriteLine(sLine);
            }
          }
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

      if (isFile == false)
      {
        return output.ToString();
      }
      if (lCount == 0)
      {
        File.Delete(output.ToString());
        return sSource;
      }
      helpers.PreserveTempFile(output.ToString());
      return output.ToString();
    }

    /// <summary>
    /// Replaces every occurrence of pattern in original, without regard to case.
    /// </summary>
    internal string ReplaceEx(string original, string pattern, string replacement)
    {
      if (string.IsNullOrEmpty(pattern))
      {
        return original;
      }
      return Regex.Replace(original, Regex.Escape(pattern), replacement.Replace("$", "$$"), RegexOptions.IgnoreCase);
    }
  }
}
