/*
 * Tests the report writers on three small records: a per-tag field count in tab, XML and HTML
 * form, and custom reports that group or list subfield values, count fields per record against a
 * threshold, or fill a format string. Report writes the records to one temp file, runs the report
 * into a second one and returns its text with newlines folded to \n.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace meedit60.Tests
{
    public class ReportingTests
    {
        /// <summary>
        /// The 650 occurs twice in record 1 and once in each of the others, so it counts 3 records
        /// and 4 in all; the last record has no closing blank line.
        /// </summary>
        const string Three =
            "=LDR  00000nam  2200000 a 4500\n=001  1\n=040  \\\\$beng\n=650  \\0$aCats.\n=650  \\0$aDogs.\n\n" +
            "=LDR  00000nam  2200000 a 4500\n=001  2\n=040  \\\\$bfre\n=650  \\0$aFish.\n\n" +
            "=LDR  00000nam  2200000 a 4500\n=001  3\n=040  \\\\$beng\n=245  10$aNo subjects.\n=650  \\0$aBirds.\n";

        static string Report(System.Action<meedit60, string, string> job)
        {
            string source = Mrk.Write(Three), dest = Path.GetTempFileName();
            job(Mrk.Editor(), source, dest);
            return Mrk.Read(dest);
        }

        [Fact]
        public void FieldCount_CountsRecordsAndOccurrencesPerTagInEachReportType()
        {
            // A header row, then one row per tag in tag order.
            Assert.Equal("Field\tRecords\tTotal\n001\t3\t3\n040\t3\t3\n245\t1\t1\n650\t3\t4\n",
                Report((e, s, d) => e.GenerateFieldCountReport(s, d, meedit60.ReportType.tab)));
            string xml = Report((e, s, d) => e.GenerateFieldCountReport(s, d, meedit60.ReportType.xml));
            // One field element per distinct tag, four in all.
            Assert.Contains("<field tag=\"650\" records=\"3\" total=\"4\" />", xml);
            Assert.Equal(4, System.Xml.Linq.XDocument.Parse(xml).Root.Elements("field").Count());
            string html = Report((e, s, d) => e.GenerateFieldCountReport(s, d, meedit60.ReportType.html));
            Assert.Contains("<table>\n<tr><th>Field</th><th>Records</th><th>Total</th></tr>\n", html);
            Assert.Contains("<tr><td>650</td><td>3</td><td>4</td></tr>\n</table>", html);
        }

        [Fact]
        public void CustomReport_GroupsTheFoundSubfieldsByTheGroupField()
        {
            // 650$a values are joined with "; " under each 040$b value; eng covers records 1 and
            // 3, so 3 values from 2 records.
            Assert.Equal("040$b\t650$a\tTotal\tRecords\neng\tCats.; Dogs.; Birds.\t3\t2\nfre\tFish.\t1\t1\n",
                Report((e, s, d) => e.GenerateCustomReport(s, d, "650$a", "040$b")));
        }

        [Fact]
        public void CustomReport_UngroupedRegExListsEachMatchUnderItsRecordAndTheTotalsAtTheEnd()
        {
            // Searched as an ungrouped regular expression, each match is listed under its record's
            // 001, then the totals. "Fish." does not fit the pattern, so record 2 is absent and
            // Records is 2.
            Assert.Equal("001\t[A-Z][a-z]+s\\.\n1\tCats.\n1\tDogs.\n3\tBirds.\nTotal\t3\nRecords\t2\n",
                Report((e, s, d) => e.GenerateCustomReport(s, d, @"[A-Z][a-z]+s\.", "001", true, false)));
        }

        [Fact]
        public void CustomRecordReport_ListsTheRecordsOverTheThreshold()
        {
            // Not counting the leader, records 1 and 3 have four fields and record 2 has three;
            // only those over 3 are listed.
            Assert.Equal("001\tFields\n1\t4\n3\t4\n",
                Report((e, s, d) => e.GenerateCustomRecordReport(s, d, "001", true, 2, "3")));
        }

        [Fact]
        public void CustomUserReport_FillsTheFormatWithTheNamedFieldsOfEachRecord()
        {
            // {0} takes the 001 and {1} the 650$a values, with several values joined by "; ".
            Assert.Equal("1: Cats.; Dogs.\n2: Fish.\n3: Birds.\n",
                Report((e, s, d) => e.GenerateCustomUserReport(s, d, "{0}: {1}", new[] { "001", "650$a" })));
        }
    }
}
