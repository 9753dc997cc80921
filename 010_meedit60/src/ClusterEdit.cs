/*
 * Works on files of line-based records, where a line starting with "=LDR" or "=000" (in any case)
 * opens a record and a blank or final line closes it. Records are numbered from 1 in file order.
 * ClusterExtract copies only the listed record numbers to a destination file. ClusterReplace
 * rewrites text in chosen fields of chosen records into a new temp file. Both convert the "\n"
 * they use internally to the platform newline on output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace meedit60
{
    class ClusterEdit
    {
      private Encoding pEncoding;

      public Encoding FileEncoding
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
      /// Each extract_list entry may hold comma-separated numbers, so "3,7" and "7" give 3 and 7
      /// once each; pieces that fail helpers.IsNumeric are skipped. lCount returns the number of
      /// records written, and the result is sDest_File.
      /// </summary>
      internal string ClusterExtract(string sfilename, string sDest_File, List<string> extract_list, out int lCount)
      {
        int record_number = 0; //record number
        List<int> lt_recordnumbers = new List<int>();
        
        foreach (string item in extract_list)
        {
            foreach (string number in item.Split(",".ToCharArray()))
            {
                if (number.Trim().Length!=0)
                {
                    if (helpers.IsNumeric(number))
                    {
                        if (!lt_recordnumbers.Contains(Convert.ToInt32(number)))
                        {
                            lt_recordnumbers.Add(Convert.ToInt32(number));
                        }
                    }
                }
            }
        }

        lCount = 0;
        String sLine = "";
        String sRecord = "";

        StreamReader ms = new StreamReader(sfilename,FileEncoding,false);

        StreamWriter tw = new StreamWriter(sDest_File,false,FileEncoding);

        while (ms.Peek() > -1)
        {
          sLine = ms.ReadLine();
          if (sLine.Trim().Length > 0)
          {
            if (sLine.ToLower().StartsWith("=ldr") || sLine.ToLower().StartsWith("=000"))
            {
              // A leader line discards everything gathered before it. This includes an unselected
              // record, whose text is cleared only here.
              sRecord = "";
              record_number++;
            }
            sRecord = sRecord + sLine + "\n";
          }
          if (sLine.Trim().Length == 0 || ms.Peek() == -1)
          {
            if (sRecord.Trim().Length > 0)
            {
              if (lt_recordnumbers.Contains(record_number))
              {
                tw.WriteLine(sRecord.Replace("\n", System.Environment.NewLine));
                sRecord = "";
                lCount++;
              }
            }
            else
            {
              sRecord = "";
            }

          }
        }
        tw.Close();


        ms.Close();
        return sDest_File;
      }

      /// <summary>
      /// field_values maps a record number to pairs of old and new text. In that record, each line
      /// whose tag (characters 1 to 3) is in taglist has the first key found in it replaced, and
      /// lCount counts these replacements. The result is the path of a new temp file.
      /// </summary>
      internal string ClusterReplace(string sfilename, string[] taglist, Dictionary<int, Dictionary<string, string>> field_values, out int lCount)
      {
        int record_number=0; // record number

        String sDestfile = helpers.GenerateTempFile();
        helpers.PreserveTempFile(sDestfile);

        lCount = 0;
        String sLine = "";
        String sRecord = "";


        StreamReader ms = new StreamReader(sfilename, FileEncoding, false);

        StreamWriter tw = new StreamWriter(sDestfile, false, FileEncoding);

        while (ms.Peek() > -1)
        {
          sLine = ms.ReadLine();

          if (sLine.Trim().Length > 0)
          {
            if (sLine.ToLower().StartsWith("=ldr") || sLine.ToLower().StartsWith("=000"))
            {
              sRecord = "";
              record_number++;
            }
            sRecord = sRecord + sLine + "\n";
          }
          if (sLine.Trim().Length == 0 || ms.Peek() == -1)
          {
            if (field_values.ContainsKey(record_number))
            {
              string[] a = sRecord.Split("\n".ToCharArray());
              int l_a = a.Length;

              Dictionary<string, string> fieldreplacements = field_values[record_number];

              String[] removekeys = new String[fieldreplacements.Keys.Count];
              fieldreplacements.Keys.CopyTo(removekeys, 0);
              for (int u = 0; u < l_a; u++)
              {
                // Blank entries, including the empty piece left by the record's final "\n", are
                // skipped before the tag is read.
                if (a[u].Trim().Length > 0 && Array.IndexOf(taglist, a[u].Substring(1, 3))> -1) 
                {
                  foreach (String key in removekeys)
                  {                      
                    if (a[u].IndexOf(key) > -1)
                    {
                        a[u] = a[u].Replace(key, fieldreplacements[key]);
                        lCount++;
                      // The break limits each line to one replacement, even if later keys also
                      // occur in it.
                      break;
                    }
                  }
                    
                }
              }
              sRecord = "";

              tw.WriteLine(String.Join(System.Environment.NewLine, a) + Environment.NewLine);

            }
            else
            {
              tw.WriteLine(sRecord.Replace("\n", System.Environment.NewLine));
              sRecord = "";
            }

          }
        }
        tw.Close();


        ms.Close();
        return sDestfile;
      }
    }
}
