/*
 * Checks whether a string is all numeric, whether a file's first line is tab-separated, and
 * whether a file starts with five numeric characters. The file checks read only the start of the
 * file using code page 1252, then close it before testing.
 */
using System;
using System.IO;
using System.Text;

namespace meparsemarkup
{
    public static class helpers
    {
        public static bool IsNumeric(string s)
        {
            // An empty string returns false; char.IsNumber also accepts non-ASCII numeric
            // characters.
            if (s.Length == 0) return false;
            for (int i = 0; i < s.Length; i++)
            {
                if (!char.IsNumber(s[i]))
                {
                    return false;
                }
            }
            return true;
        }
        public static bool IsDelimited(string sSource, out int RowCount)
        {
            RowCount = 0;
            var sr = new StreamReader(sSource, Encoding.GetEncoding(1252), false);
            string sJustTheFirstRow = sr.ReadLine();
            sr.Close();
            if(String.IsNullOrEmpty(sJustTheFirstRow))
                return false;
            if(sJustTheFirstRow.IndexOf("\t") == -1)
            {            
                return false;
            }

            // RowCount gets the number of tab-split fields on that line: "a\tb\tc" yields 3.
            var lItems = sJustTheFirstRow.Split("\t".ToCharArray());
            RowCount = lItems.Length;

            return true;
        }

        public static bool IsMARC(string sSource)
        {
            var c = new char[1024];
            var fs = new FileStream(sSource, FileMode.Open, FileAccess.Read);
            var sr = new StreamReader(fs, Encoding.GetEncoding(1252));
            sr.Read(c, 0, 1024);
            sr.Close();
            fs.Close();
            // A file shorter than five characters leaves '\0' slots in c, which fail the test.
            for (int i = 0; i < 5; i++)
            {
                if (!Char.IsNumber(c[i]))
                {
                    return false;
                }
            }
            return true;
        }
   
    }
}
