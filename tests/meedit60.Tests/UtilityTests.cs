/*
 * Runs the MARC editor's utility methods against small record files and checks both their results
 * and the files they write. Every test gets a fresh editor from Mrk.Editor(), writes its input
 * with Mrk.Write and reads results back with Mrk.Read. The tests cover picking and editing records
 * by number, running a PowerShell script over a file, unescaping regex text, fuzzy title matching,
 * and the editor's list of temporary files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace meedit60.Tests
{
    public class UtilityTests
    {
        [Fact]
        public void ClusterExtract_CopiesTheListedRecords_AndClusterReplaceEditsThem()
        {
            var editor = Mrk.Editor();
            // The source holds Mrk.Two twice, so record numbers past those of one copy exist.
            string source = Mrk.Write(Mrk.Two + Mrk.Two), dest = Path.GetTempFileName();
            // The method returns the destination path it was given and reports in count how many
            // records it wrote.
            Assert.Equal(dest, editor.ClusterExtract(source, dest, new List<string> { "2,3" }, out int count));
            Assert.Equal(2, count);
            Assert.StartsWith("=LDR  00000nam  2200000 a 4500\n=001  2\n", Mrk.Read(dest));
            // Splitting on "=LDR" gives one piece more than there are leaders, so subtracting one
            // counts the records in the output.
            Assert.Equal(2, Mrk.Read(dest).Split(new[] { "=LDR" }, StringSplitOptions.None).Length - 1);

            // The outer key is a record number and the inner map pairs old text with new text,
            // applied only inside the listed 650 tags.
            var changes = new Dictionary<int, Dictionary<string, string>> { { 3, new Dictionary<string, string> { { "Cats.", "Dogs." } } } };
            string replaced = Mrk.Read(editor.ClusterReplace(source, new[] { "650" }, changes, false, out count));
            Assert.Equal(1, count);
            // Skip(1) leaves one piece for each occurrence of "Dogs.", so Single proves that only
            // record 3 was changed.
            Assert.Single(replaced.Split(new[] { "Dogs." }, StringSplitOptions.None).Skip(1));
        }

        [Fact]
        public void ClusterExtract_AndClusterReplace_TakeTheLastRecord_OfAFileWithoutAFinalBlankLine()
        {
            var editor = Mrk.Editor();
            // TrimEnd plus one "\n" removes the blank line after the last record, so that record
            // ends at end of file.
            string source = Mrk.Write(Mrk.Two.TrimEnd('\n') + "\n"), dest = Path.GetTempFileName();
            editor.ClusterExtract(source, dest, new List<string> { "2" }, out int count);
            // Everything after the first blank line of Mrk.Two is its second record, which must
            // come out whole.
            Assert.Equal(Mrk.Two.Substring(Mrk.Two.IndexOf("\n\n") + 2), Mrk.Read(dest));

            var changes = new Dictionary<int, Dictionary<string, string>> { { 2, new Dictionary<string, string> { { "A note.", "B note." } } } };
            // In the C# literal "\\\\" is two backslashes, the blank indicators of the edited 500
            // field.
            Assert.Contains("=500  \\\\$aB note.\n", Mrk.Read(editor.ClusterReplace(source, new[] { "500" }, changes, false, out count)));
        }

        [Fact]
        public void RunPowerShellScript_PassesTheFiles_AndReturnsTheOutput()
        {
            var editor = Mrk.Editor();
            int events = 0;
            editor.UpdateStatus += (sender, e) => events++;
            string source = Mrk.Write(Mrk.Two), dest = Path.GetTempFileName();
            // The script takes its input and output files through the SourceFile and
            // DestinationFile parameters and prints how many lines it wrote.
            string script = "param($SourceFile, $DestinationFile)\n" +
                "(Get-Content $SourceFile) -replace 'Cats', 'Dogs' | Set-Content $DestinationFile\n" +
                "Write-Output \"done $((Get-Content $DestinationFile).Count)\"";
            // The captured output is also the failure message, so a broken script shows what
            // PowerShell printed.
            Assert.True(editor.RunPowerShellScript(source, dest, script, out string output), output);
            Assert.Equal("done 10", output.Trim());
            Assert.Contains("=650  \\0$aDogs.", Mrk.Read(dest));
            Assert.True(events > 0);
        }

        [Fact]
        public void FixRegEx_TurnsEscapesAndEntitiesIntoText()
        {
            var editor = Mrk.Editor();
            // An escaped \t becomes a tab, \r becomes Environment.NewLine, a doubled backslash
            // stays as literal text, and hex or decimal character references become the character
            // itself.
            Assert.Equal("a\tb", editor.fixRegEx(@"a\tb"));
            Assert.Equal("a" + System.Environment.NewLine + "b", editor.fixRegEx(@"a\rb"));
            Assert.Equal(@"a\tb", editor.fixRegEx(@"a\\tb"));
            Assert.Equal("caf\u00e9 \u00e9", editor.fixRegEx("caf&#xE9; &#233;"));
        }

        [Fact]
        public void FuzzyMatch_AcceptsCloseTitles()
        {
            var editor = Mrk.Editor();
            // Case and a trailing period don't prevent a match, and a null title gives false
            // rather than an exception.
            Assert.True(editor.FuzzyMatch("The Cat in the Hat", "the cat in the hat."));
            Assert.False(editor.FuzzyMatch("The Cat in the Hat", "Green Eggs and Ham"));
            Assert.False(editor.FuzzyMatch(null, "x"));
        }

        [Fact]
        public void TempFiles_AreListed_AndClearedButThePreservedOne()
        {
            var editor = Mrk.Editor();
            string source = Mrk.Write(Mrk.Two), field = @"=300  \\$a1 p.";
            // Each AddField writes its result to a new temporary file, so kept and other are two
            // tracked files.
            string kept = editor.AddField(ref source, ref field, meedit60.DEFAULT, out int count);
            string other = editor.AddField(ref kept, ref field, meedit60.DEFAULT, out count);
            Assert.Contains(kept, editor.Retrieve_TempFiles());
            // The file passed in survives while the editor deletes the other tracked files and
            // drops them from its list.
            editor.ClearTempFiles(kept);
            Assert.True(File.Exists(kept));
            Assert.False(File.Exists(other));
            Assert.DoesNotContain(other, editor.Retrieve_TempFiles());
        }
    }
}
