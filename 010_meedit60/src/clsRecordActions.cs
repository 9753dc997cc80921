/*
 * Removes chosen records, counted by leader lines from 1, from a file or from in-memory text. The
 * remaining records go to a temp file or a string, and the method returns that path or that text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace meedit60
{
    class clsRecordActions
    {
      private Encoding pEncoding;
      internal meedit60 parent_Object;
      public Encoding FileEncoding
      {
        get
        {
          return pEncoding;
        }
        set
        {
          pEncoding =value;
        }
      }

      /// <summary>
      /// recordnumbers may be a single number, a comma list, a range or a mix; for example, "2,4-6"
      /// selects 2, 4, 5 and 6. A range written high to low, such as "6-4", selects nothing. lCount
      /// returns how many records were removed.
      /// </summary>
      public string DeleteRecord(ref string sSource,ref string recordnumbers, out int lCount, bool isFile = true)
        {
          List<int> delete_list = new List<int>();

          // A list or a range, such as "1,4-6" or "4-6", is split here; a single number goes to
          // the else branch.
          if (recordnumbers.IndexOf(",") > -1 || recordnumbers.IndexOf("-") > -1)
          {            
            foreach (var recordnumber in recordnumbers.Split(",".ToCharArray()))
            {
              if (recordnumber.IndexOf("-") > -1)
              {
                string[] r = recordnumber.Split("-".ToCharArray());
                for (int i =Convert.ToInt32(r[0]); i<= Convert.ToInt32(r[1]);i++)
                {
                  try
                  {
                    delete_list.Add(i);
                  }
                  catch { }
                }
              }
              else
              {
                // A list item that is not a number is skipped.
                try
                {
                  delete_list.Add(Convert.ToInt32(recordnumber));
                }
                catch { }
              }
            }
          }
          else
          {
            try
            {
              delete_list.Add(Convert.ToInt32(recordnumbers));
            }
            catch { }            
          }
          

          lCount = 0;
          if (!File.Exists(sSource))
          {
            // A missing source file gives an empty result in file mode. In string mode sSource is
            // the text itself, so the check does not apply.
            if (isFile)
            {
              return "";
            }
          }
            string strLine ="";
            string strFullRecord = "";

          StringBuilder fullsFile = null;
          TextReader tr = null;

          TextWriter tw = null;

          long record_number = 0;
          if (isFile)
          {
            fullsFile = new StringBuilder(helpers.GenerateTempFile());
            tr = new StreamReader(sSource, FileEncoding, false);
            tw = new StreamWriter(fullsFile.ToString(),false, FileEncoding);
            helpers.PreserveTempFile(fullsFile.ToString());
          }
          else
          {
            if (parent_Object != null)
            {
              record_number = parent_Object.by_record_task_index;
            }

            fullsFile = new StringBuilder();

            
            tr = new StringReader(sSource);
            tw = new StringWriter(fullsFile);

          }
          int lRecordCount = 0;
          bool deleteflag = false;
          while (tr.Peek() > -1)
          {

            strLine = tr.ReadLine();
            // A blank or last line closes a record, and the text kept so far is written followed
            // by a blank separator. A deleted record's lines were never kept, so it leaves only
            // the empty lines.
            if (strLine.Trim().Length == 0 || tr.Peek()==-1)
            {
              if (strLine.Trim().Length > 0 && deleteflag == false)
              {
                strFullRecord = strFullRecord + strLine + Environment.NewLine;
              }
              tw.WriteLine(strFullRecord + Environment.NewLine);
              strFullRecord = "";
              continue;
            }
            if (strLine.ToLower().StartsWith("=ldr") || strLine.ToLower().StartsWith("=000"))
            {
              lRecordCount++;
              record_number++;
              // The delete decision is made at the leader line and holds for every line until the
              // next leader. Lines before the first leader are kept.
              if (delete_list.Contains(lRecordCount))
              {
                deleteflag = true;
                lCount++;
              }
              else
                deleteflag = false;
            }
            if (deleteflag == false)
            {
              strFullRecord = strFullRecord + strLine + Environment.NewLine;
            }
          }

          tr.Close();
          tw.Close();                    

         return fullsFile.ToString();
      }
    }
}
