/*
 * Small input checks used by the converters: a digit test that can also accept a given set of
 * extra characters, and a test on the opening characters of a file.
 */
using System;
using System.IO;
using System.Text;

namespace FormatHandler
{
    public static class helpers
    {
        /// <summary>
        /// Every character must satisfy char.IsNumber or appear in allowed; a whitespace-only
        /// allowed string permits nothing extra. IsNumeric("12.5", ".") is true, IsNumeric("12.5")
        /// is false, and null or empty gives false.
        /// </summary>
        public static bool IsNumeric(string s, string allowed = "")
        {
            if (string.IsNullOrEmpty(s))
                return false;
            for (int i = 0; i < s.Length; i++)
            {
                if (!char.IsNumber(s[i]))
                {
                    if (allowed.Trim().Length > 0)
                    {
                        if (allowed.IndexOf(s[i]) == -1)
                            return false;
                    }
                    else
                        return false;
                }
            }
            return true;
        }
        public static bool IsMARC(string sSource)
        {
            char[] buff = new char[1024];
            // FileShare.ReadWrite lets the file open even while another process has it open for
            // writing.
            FileStream rsMARC = new FileStream(sSource, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

#pragma warning disable 612, 618
            StreamReader strIMARC = new StreamReader(rsMARC, System.Text.Encoding.GetEncoding(1252));
#pragma warning restore 612, 618

            strIMARC.Read(buff, 0, 1024);
            strIMARC.Close();
            rsMARC.Close();
            // True only when the first five characters are digits; in a file shorter than five
            // characters the unread slots stay '\0' and fail the test.
            for (int i = 0; i < 5; i++)
            {
                if (!char.IsNumber(buff[i]))
                    return false;
            }
            return true;
        }
    }
}
