/*
 * Runs OpenRefine's export of mnemonic records to JSON or TSV and its import of TSV back to
 * mnemonic text, each time through temporary files. Each test expects a failure to come back in
 * the ref err argument rather than as a thrown exception, since any throw would fail the test.
 */
using System;
using System.IO;
using FormatHandler;
using Xunit;

namespace FormatHandler.Tests
{
    public class OpenRefineTests
    {
        /// <summary>
        /// Two records, each opened by an LDR line and closed by a blank line: the first has a 245
        /// whose content holds quotes, the second has an 008 with content 0.5 and a 650 whose first
        /// indicator is a backslash.
        /// </summary>
        const string Mnemonic = "=LDR  00000nam  2200000 a 4500\n=001  123\n=245  10$aA \"quoted\" title\n\n=LDR  00000nam  2200000 a 4500\n=008  0.5\n=650  \\0$aTopic\n\n";

        /// <summary>
        /// Writes text to a new temporary file and returns its path; with the default empty text it
        /// makes an empty destination that the export overwrites.
        /// </summary>
        static string Temp(string text = "")
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void ExportToJson_WritesOneRowPerFieldAndAnEventPerRecord()
        {
            var refine = new OpenRefine();
            int events = 0;
            refine.UpdateStatus += (s, e) => events++;
            Exception err = null;
            string dest = Temp();
            refine.ExportData(Temp(Mnemonic), dest, ref err);
            string json = File.ReadAllText(dest);
            Assert.Null(err);
            // UpdateStatus fires once per record, and Mnemonic holds two records.
            Assert.Equal(2, events);
            // Record numbers, tags, indicators and the 008's content are written wrapped in
            // escaped quotes, while a content holding subfields is not wrapped, though its own
            // quotes are escaped.
            Assert.Contains("\"RecordNumber\" : \"\\\"2\\\"\"", json);
            Assert.Contains("\"Tag\" : \"\\\"245\\\"\"", json);
            Assert.Contains("\"Indicators\" : \"\\\"10\\\"\"", json);
            Assert.Contains("\"Content\" : \"$aA \\\"quoted\\\" title\"", json);
            Assert.Contains("\"Content\" : \"\\\"0.5\\\"\"", json);
        }

        [Fact]
        public void TsvRoundTrip_GivesTheMnemonicBack()
        {
            var refine = new OpenRefine();
            Exception err = null;
            string tsv = Temp(), back = Temp();
            refine.ExportData(Temp(Mnemonic), tsv, ref err, OpenRefine.ExportFormats.tsv);
            Assert.StartsWith("RecordNumber\tTags\tIndicators\tContent\t", File.ReadAllText(tsv));
            // A TSV row holds record number, tag, indicators and content, so the 650 of record 2
            // gives 2, 650, \0 and $aTopic.
            Assert.Contains("2\t650\t\\0\t$aTopic", File.ReadAllText(tsv));
            refine.ImportData(tsv, back, ref err);
            Assert.Null(err);
            // The imported file uses the platform's line ending, so the expected text swaps each
            // \n for Environment.NewLine.
            Assert.Equal(Mnemonic.Replace("\n", Environment.NewLine), File.ReadAllText(back));
        }

        [Fact]
        public void Export_OfAFileWithoutAFinalBlankLine_IsTheSameAsWithOne()
        {
            var refine = new OpenRefine();
            Exception err = null;
            foreach (var format in new[] { OpenRefine.ExportFormats.json, OpenRefine.ExportFormats.tsv })
            {
                string plain = Temp(), blank = Temp();
                // TrimEnd then one \n drops the final blank line but keeps the newline ending the
                // last field.
                refine.ExportData(Temp(Mnemonic.TrimEnd('\n') + "\n"), plain, ref err, format);
                refine.ExportData(Temp(Mnemonic), blank, ref err, format);
                Assert.Equal(File.ReadAllText(blank), File.ReadAllText(plain));
            }
        }

        [Fact]
        public void Errors_ComeBackInErr()
        {
            var refine = new OpenRefine();
            Exception err = null;
            // A GUID name under the temp folder names a file that does not exist.
            refine.ExportData(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mrk"), Temp(), ref err);
            Assert.IsType<FileNotFoundException>(err);
            err = null;
            refine.ExportData(Temp("=LDR  x\n=1\n\n"), Temp(), ref err);
            Assert.IsType<ArgumentOutOfRangeException>(err);
            err = null;
            // The data row has two columns where the header implies four.
            refine.ImportData(Temp("header\n1\tLDR\n"), Temp(), ref err);
            Assert.IsType<IndexOutOfRangeException>(err);
        }
    }
}
