/*
 * Covers ProcessLog, which reads a log of edits and writes out the records that the log names. Two
 * tests make the log by pointing LogFileHandle at a StreamWriter while a DeleteField or
 * Replace_Special runs, then clear the handle before the writer is disposed. The third feeds in a
 * hand-written log and an option list of tags.
 */
using System.IO;
using Xunit;

namespace meedit60.Tests
{
    /// <summary>Tests that use the helpers' static log and LastError owner run alone, after the others.</summary>
    [CollectionDefinition("helpers statics", DisableParallelization = true)]
    public class HelpersStatics { }

    [Collection("helpers statics")]
    public class LoggerTests
    {
        /// <summary>
        /// Only records 1 and 3 have a 500, so an edit on 500 touches just those two.
        /// </summary>
        const string Three =
            "=LDR  00000nam  2200000 a 4500\n=001  1\n=500  \\\\$aOne.\n\n" +
            "=LDR  00000nam  2200000 a 4500\n=001  2\n=245  10$aTwo.\n\n" +
            "=LDR  00000nam  2200000 a 4500\n=001  3\n=500  \\\\$aThree.\n\n";

        [Fact]
        public void ProcessLog_WritesTheRecordsThatAnEditLogged()
        {
            var editor = Mrk.Editor();
            string source = Mrk.Write(Three), field = "500", find = "", logfile = Path.GetTempFileName();
            using (var log = new StreamWriter(logfile))
            {
                editor.LogFileHandle = log;
                editor.DeleteField(ref source, ref field, ref find, 0, out int count);
                // The handle is cleared while the writer is still open, so the editor keeps no
                // reference to a writer about to be disposed.
                editor.LogFileHandle = null;
            }
            string dest = Path.GetTempFileName(), options = "";
            editor.ProcessLog(ref logfile, ref source, ref dest, ref options);
            // The written records still carry their 500 fields, so they are copied from the source
            // as it was, not from the edited output.
            Assert.Equal("=LDR  00000nam  2200000 a 4500\n=001  1\n=500  \\\\$aOne.\n\n" +
                "=LDR  00000nam  2200000 a 4500\n=001  3\n=500  \\\\$aThree.\n\n", Mrk.Read(dest));
        }

        [Fact]
        public void ProcessLog_WritesTheRecordThatAReplaceLogged()
        {
            var editor = Mrk.Editor();
            string source = Mrk.Write(Three), find = "Three", replace = "3", logfile = Path.GetTempFileName();
            using (var log = new StreamWriter(logfile))
            {
                editor.LogFileHandle = log;
                // "Three" occurs only in record 3, so only that record is logged.
                editor.Replace_Special(ref source, ref find, ref replace, 0, out int count);
                editor.LogFileHandle = null;
            }
            string dest = Path.GetTempFileName(), options = "";
            editor.ProcessLog(ref logfile, ref source, ref dest, ref options);
            Assert.Equal("=LDR  00000nam  2200000 a 4500\n=001  3\n=500  \\\\$aThree.\n\n", Mrk.Read(dest));
        }

        [Fact]
        public void ProcessLog_KeepsOnlyTheLinesOfTheOptionTagsAndGivesBackATempFile()
        {
            // dest starts empty; ProcessLog fills it through ref with the path of the file it
            // writes.
            string source = Mrk.Write(Three), dest = "", options = "650, 500";
            // Each log line is tab-separated: a record number, the old field, the new field and
            // the action. The 245 line is dropped because 245 is not among the option tags, so
            // only record 3 is written.
            string logfile = Mrk.Write("2\t=245  10$aTwo.\t=245  10$aZwei.\tEdit Subfield\n3\t\t=500  \\\\$aThree.\tDeleted Field:\n");
            Mrk.Editor().ProcessLog(ref logfile, ref source, ref dest, ref options);
            Assert.Equal("=LDR  00000nam  2200000 a 4500\n=001  3\n=500  \\\\$aThree.\n\n", Mrk.Read(dest));
        }
    }
}
