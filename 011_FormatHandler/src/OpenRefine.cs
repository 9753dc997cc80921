/*
 * Converts between a line-per-field text format and tabular rows of RecordNumber, Tag, Indicators
 * and Content. In that text format, each line reads "=TAG" followed by indicators and content.
 * ExportData reads such text and writes either a JSON object holding a "rows" array or a
 * tab-separated file. It numbers records by their leader or 000 lines and ends each record with an
 * empty row. ImportData reads the tab-separated form back into the line format. Both methods read
 * and write with FileEncoding, hand failures back through the ref Exception instead of throwing,
 * and raise UpdateStatus once per leader line.
 */
using System;
using System.IO;
using System.Text;

namespace FormatHandler
{
    public class OpenRefine
    {
        /// <summary>
        /// Signature of UpdateStatus handlers; the sender is this converter and the arguments carry
        /// no data.
        /// </summary>
        public delegate void ProcessedRecord(object sender, EventArgs e);

        private Encoding pEncoding;
        public Encoding FileEncoding
        {
            set { pEncoding = value; }
            // Falls back to Windows code page 1252 while no encoding is set, and assigning null
            // restores that default; readers and writers in both conversions use this value.
            get { return (pEncoding != null) ? pEncoding : System.Text.Encoding.GetEncoding(1252); }
        }
        public event ProcessedRecord UpdateStatus;
        /// <summary>
        /// The conversions call this on every leader line, so a handler gets one call per record
        /// that has a leader.
        /// </summary>
        public void EventPump()
        {
            SendEvent(new System.EventArgs());
        }

        //Raise the UpdateStatus event, to update the calling program.
        protected virtual void SendEvent(System.EventArgs e)
        {
            //IF the callback is defined, send the event information
            //NOTE:  Check for null..
            if (UpdateStatus != null)
                UpdateStatus(this, e);
        }

        //Format Data from Innovative to OpenRefine JSON or TSV format
        public void ExportData(string sSource, string sDest, ref Exception objError, ExportFormats eformat = ExportFormats.json)
        {
            //rows
            //RecordNumber
            //Tag
            //Indicators
            //Content
            try
            {
                // curRow rises on every line starting "=LDR" or "=000" in any case, so rows before
                // the first such line get record number 0.
                int curRow = 0;
                string sline = "";
                StreamReader rsSource = new StreamReader(sSource, FileEncoding);
                StreamWriter rsDest = new StreamWriter(sDest, false, FileEncoding);

                if (eformat == ExportFormats.json)
                {
                    //Header
                    rsDest.WriteLine("{");
                    rsDest.WriteLine("\"rows\" : [");
                    while (rsSource.Peek() > -1)
                    {
                        sline = rsSource.ReadLine();
                        if (sline.Trim().Length > 0)
                        {
                            // Non-blank lines need at least four characters here and more below
                            // (six for content, eight for indicators); a shorter line throws, and
                            // the catch below hands that back in objError.
                            if (sline.ToLower().Substring(0, 4) == "=ldr" || sline.ToLower().Substring(0, 4) == "=000")
                                curRow++;

                            //Standard Row
                            rsDest.WriteLine("{");
                            // The value is wrapped in escaped quotes, so record 3 is written as
                            // "\"3\"" and its decoded string includes the quote marks; numeric
                            // tags, indicators and content get the same wrapping, and other values
                            // are written bare.
                            rsDest.WriteLine("\t\"RecordNumber\" : \"\\\"" + curRow.ToString() + "\\\"\",");
                            // Fields sit by position: index 0 is "=", 1 to 3 the tag, 4 and 5 are
                            // skipped, 6 and 7 the indicators, 8 onward the content; "=245
                            // 10$aTitle" gives tag 245, indicators 10, content $aTitle.
                            if (helpers.IsNumeric(sline.Substring(1, 3)))
                                rsDest.WriteLine("\t\"Tag\" : \"\\\"" + sline.Substring(1, 3) + "\\\"\",");
                            else
                                rsDest.WriteLine("\t\"Tag\" : \"" + sline.Substring(1, 3) + "\",");
                            // Tags 001 to 009 carry no indicators, so content starts at index 6
                            // and the indicators are written as two quoted spaces.
                            if (helpers.IsNumeric(sline.Substring(1, 3)) && Convert.ToInt32(sline.Substring(1, 3)) < 10)
                            {
                                rsDest.WriteLine("\t\"Indicators\" : \"\\\"  \\\"\",");
                                // With "." allowed, "19.5" counts as numeric and is wrapped, while
                                // "abc" or an empty remainder is written bare. Backslashes are
                                // doubled before quotes are escaped. The reverse order would also
                                // double the backslashes just added for quotes.
                                if (helpers.IsNumeric(sline.Substring(6), "."))
                                    rsDest.WriteLine("\t\"Content\" : \"\\\"" + sline.Substring(6).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\\\"\"");
                                else
                                    rsDest.WriteLine("\t\"Content\" : \"" + sline.Substring(6).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"");
                            }
                            else if (sline.Substring(1, 3).ToLower() == "ldr")
                            {
                                //Leader has no Indicators
                                EventPump();
                                rsDest.WriteLine("\t\"Indicators\" : \"\",");
                                if (helpers.IsNumeric(sline.Substring(6), "."))
                                    rsDest.WriteLine("\t\"Content\" : \"\\\"" + sline.Substring(6).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\\\"\"");
                                else
                                    rsDest.WriteLine("\t\"Content\" : \"" + sline.Substring(6).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"");
                            }
                            else
                            {
                                // The test uses the trimmed indicators, so " 4" counts as numeric
                                // and is written with its space inside escaped quotes, while two
                                // blanks trim to empty and go out bare.
                                if (helpers.IsNumeric(sline.Substring(6, 2).Trim(), "."))
                                    rsDest.WriteLine("\t\"Indicators\" : \"\\\"" + sline.Substring(6, 2).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\\\"\",");
                                else
                                    rsDest.WriteLine("\t\"Indicators\" : \"" + sline.Substring(6, 2).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\",");
                                if (helpers.IsNumeric(sline.Substring(8).Trim(), "."))
                                    rsDest.WriteLine("\t\"Content\" : \"\\\"" + sline.Substring(8).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\\\"\"");
                                else
                                    rsDest.WriteLine("\t\"Content\" : \"" + sline.Substring(8).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"");
                            }
                            // Each row's brace is followed by a comma on its own line; the
                            // separator row written below is what ends the array, so it is the
                            // element that may omit the comma.
                            rsDest.WriteLine("}");
                            rsDest.WriteLine(",");
                        }
                        // A blank line, or the last line of the file after its own row above,
                        // ends the record with the blank row.
                        if (sline.Trim().Length == 0 || rsSource.Peek() == -1)
                        {
                            //When you get to a blank line or at the end, close off the file and create the blank row.
                            //Blank Row
                            rsDest.WriteLine("{");
                            // All four fields of the separator row hold a string made of just two
                            // quote marks.
                            rsDest.WriteLine("\t\"RecordNumber\" : \"\\\"\\\"\",");
                            rsDest.WriteLine("\t\"Tag\" : \"\\\"\\\"\",");
                            rsDest.WriteLine("\t\"Indicators\" : \"\\\"\\\"\",");
                            rsDest.WriteLine("\t\"Content\" : \"\\\"\\\"\"");
                            rsDest.WriteLine("}");
                            // The comma is left off only once input is exhausted, because this row
                            // is then the last element before the footer.
                            if (rsSource.Peek() > -1)
                                rsDest.WriteLine(",");
                        }
                    }
                    //Footer
                    rsDest.WriteLine("]");
                    rsDest.WriteLine("}");
                }
                else if(eformat == ExportFormats.tsv)
                {
                    string sTemp = "";
                    // The header ends with a tab, so it has an empty fifth column name.
                    rsDest.WriteLine("RecordNumber\tTags\tIndicators\tContent\t");
                    while (rsSource.Peek() > -1)
                    {
                        sline = rsSource.ReadLine();
                        if (sline.Trim().Length > 0)
                        {
                            if (sline.ToLower().Substring(0, 4) == "=ldr" || sline.ToLower().Substring(0, 4) == "=000")
                                curRow++;
                            //Standard Row
                            sTemp = curRow.ToString() + "\t";
                            sTemp += sline.Substring(1, 3) + "\t";
                            if (helpers.IsNumeric(sline.Substring(1, 3)) && Convert.ToInt32(sline.Substring(1, 3)) < 10)
                            { //001-009
                                // Control fields get an empty indicators column so content stays
                                // in the fourth column, as for other fields.
                                sTemp += "\t";
                                sTemp += sline.Substring(6);
                            }                            
                            else if (sline.Substring(1, 3).ToLower() == "ldr")
                            {
                                //Leader has no Indicators
                                EventPump();
                                sTemp += "\t";
                                sTemp += sline.Substring(6);
                            }
                            else
                            {
                                // Indicators are the untrimmed characters at 6 and 7, so "=245
                                // 10$aTitle" in record 1 becomes "1\t245\t10\t$aTitle".
                                sTemp += sline.Substring(6, 2) + "\t";
                                sTemp += sline.Substring(8);
                            }
                            rsDest.WriteLine(sTemp);
                        }
                        // As in the JSON branch, the last line ends the record after its own row above.
                        if (sline.Trim().Length == 0 || rsSource.Peek() == -1)
                        {
                            //When you get to a blank line or at the end, close off the file and create the blank row.
                            //Blank Row
                            rsDest.WriteLine("\t\t\t");
                        }
                    }
                }
                // Closing the writer flushes its buffered output to sDest.
                rsSource.Close();
                rsDest.Close();
            }
            catch (Exception err)
            {
                // objError is left as passed in when the conversion succeeds, so a caller passing
                // null can test it afterwards.
                objError = err;
            }
        }

        //Convert OpenRefine tab-delimited data to Innovative Export Format
        public void ImportData(string sSource, string sDest, ref Exception objError)
        {
            //rows
            //   RecordNumber
            //   Tag
            //   Indicators
            //   Content
            try
            {
                // Input rows are split into RecordNumber, Tag, Indicators and Content columns, the
                // layout ExportData writes in its TSV branch.
                StreamReader rsSource = new StreamReader(sSource, FileEncoding);
                StreamWriter rsDest = new StreamWriter(sDest, false, FileEncoding);

                string sline = "";
                string[] sColumns = null;
                string sDisplayLine = "";
                int curLine = 0;
                // "{start}" marks that nothing has been processed yet, so no blank line is written
                // before the first record.
                string prevLine = "{start}";
                while (rsSource.Peek() > -1)
                {
                    sline = rsSource.ReadLine();
                    curLine++;
                    // The first line is dropped as a header unless it contains "ldr"; the exported
                    // header has none and is skipped, and prevLine then stays "{start}".
                    if (curLine == 1 && sline.ToLower().IndexOf("ldr") == -1)
                        continue;
                    // Trim strips tabs, so the exported separator row "\t\t\t" counts as blank and
                    // becomes an empty line.
                    if (sline.Trim().Length == 0)
                        rsDest.WriteLine("");
                    else
                    {
                        // Rows need at least four columns, since the content is read from index 3;
                        // fewer make the indexing throw, and the catch returns that in objError.
                        sColumns = sline.Split("\t".ToCharArray());
                        sDisplayLine = sColumns[1];
                        if (sColumns[1].ToLower() == "ldr")
                        {
                            // A blank line goes before a leader only if the previous input line
                            // was a non-blank row, so records end up one blank line apart whether
                            // or not the input had separator rows; after "\t\t\t" nothing extra is
                            // written.
                            if (prevLine != "{start}" && prevLine.Trim().Length > 0)
                                rsDest.WriteLine("");
                            sDisplayLine = "=" + sColumns[1].ToString() + "  " + sColumns[3];
                            EventPump();
                        }
                        else if (helpers.IsNumeric(sColumns[1]) && Convert.ToInt32(sColumns[1]) < 10)
                            sDisplayLine = "=" + sColumns[1].ToString() + "  " + sColumns[3];
                        else
                            sDisplayLine = "=" + sColumns[1].ToString() + "  " + sColumns[2].PadRight(2, ' ') + sColumns[3];
                        // Non-control fields get indicators padded to two characters ("1" becomes
                        // "1 ") and the tag keeps its input case; "245", "10", "$aTitle" rebuilds
                        // "=245  10$aTitle", the inverse of the TSV export.
                        rsDest.WriteLine(sDisplayLine);
                    }
                    prevLine = sline;
                }
                rsDest.Close();
                rsSource.Close();
            }
            catch (Exception err)
            {
                objError = err;
            }
        }
        /// <summary>
        /// json is the default format for ExportData.
        /// </summary>
        public enum ExportFormats
        {
            json = 0,
            tsv = 1
        }
    }
}
