/*
 * Exercises the meedit60 add and delete operations on MARC text records. Most calls take the path
 * of a file written by Mrk.Write and return a result that Mrk.Read turns back into text. The
 * overloads that end in a false flag work on text directly and return text with
 * Environment.NewLine line ends. Each call reports through its out count how many fields or
 * records it changed. The tests fix where an added field lands and which records qualify. They
 * also check that a last record with no closing blank line is kept.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace meedit60.Tests
{
    public class AddDeleteTests
    {
        [Fact]
        public void AddField_PutsTheFieldInTagOrder_OrLast_InEveryRecord()
        {
            // With DEFAULT the 300 is placed in tag order: before the 650 in the first record and
            // before the 500 in the second, one per record, so count is 2.
            string source = Mrk.Write(Mrk.Two), field = @"=300  \\$a10 p.";
            string result = Mrk.Editor().AddField(ref source, ref field, meedit60.DEFAULT, out int count);
            Assert.Equal(2, count);
            Assert.Contains("=245  10$aFirst title /$cAnn Author.\n=300  \\\\$a10 p.\n=650", Mrk.Read(result));
            Assert.Contains("=245  10$aSecond title.\n=300  \\\\$a10 p.\n=500", Mrk.Read(result));

            // INSERT_LAST puts the field after the record's last field, here the 650.
            string last = Mrk.Editor().AddField(ref source, ref field, meedit60.INSERT_LAST, "", out count, true);
            Assert.Contains("=650  \\0$aCats.\n=300  \\\\$a10 p.\n", Mrk.Read(last));
        }

        [Fact]
        public void AddField_OnText_ReturnsTheEditedText()
        {
            // The source here is text with platform line ends, not a path, so the result is
            // normalised back to \n before matching.
            string source = Mrk.Two.Replace("\n", System.Environment.NewLine), field = @"=300  \\$a10 p.";
            string result = Mrk.Editor().AddField(ref source, ref field, meedit60.DEFAULT, "", out int count, false);
            Assert.Equal(2, count);
            Assert.Contains("=245  10$aSecond title.\n=300  \\\\$a10 p.\n=500", result.Replace(System.Environment.NewLine, "\n"));
        }

        [Fact]
        public void AddField_Options_ChooseAddIfPresent_AndAddIfNotPresent()
        {
            var editor = Mrk.Editor();
            string source = Mrk.Write(Mrk.Two), field = @"=651  \0$aFrance.", after = "=650";
            // With false, the after value is matched as plain text; only the first record has a
            // 650, so only it gets the 651 and count is 1.
            string present = editor.Add_If_Present(ref source, ref field, ref after, false, out int count);
            Assert.Equal(1, count);
            Assert.Contains("=650  \\0$aCats.\n=651  \\0$aFrance.\n", Mrk.Read(present));

            string note = @"=500  \\$aA note.";
            // Only the record without a 500 gets the note, placed in tag order between its 245 and
            // 650.
            string missing = editor.Add_Fields_If_Not_Present(ref source, ref note, out count);
            Assert.Equal(1, count);
            Assert.Contains("=245  10$aFirst title /$cAnn Author.\n=500  \\\\$aA note.\n=650", Mrk.Read(missing));

            // ADD_IF_NOT_PRESENT through AddField must give exactly the same text as
            // Add_Fields_If_Not_Present.
            string again = editor.AddField(ref source, ref note, meedit60.ADD_IF_NOT_PRESENT, out count);
            Assert.Equal(1, count);
            Assert.Equal(Mrk.Read(missing), Mrk.Read(again));
        }

        [Fact]
        public void AddIfPresent_WithARegularExpression_AddsOnlyToRecordsWithAMatchingLine()
        {
            // With true, the text between the slashes is a regular expression; Hobbits|Cats
            // matches the 650 of one record only, and the other record's note is not followed by a
            // 651.
            string source = Mrk.Write(Mrk.Two), field = @"=651  \0$aFrance.", find = "/Hobbits|Cats/";
            string result = Mrk.Read(Mrk.Editor().Add_If_Present(ref source, ref field, ref find, true, out int count));
            Assert.Equal(1, count);
            Assert.Contains("=650  \\0$aCats.\n=651  \\0$aFrance.\n\n=LDR", result);
            Assert.DoesNotContain("A note.\n=651", result);
        }

        [Fact]
        public void AddField_AddIfPresent_AndAddIfNotPresent_KeepTheLastLine_OfAFileWithoutAFinalBlankLine()
        {
            var editor = Mrk.Editor();
            // The source ends after the 650 with no blank line; each result must still keep that
            // 650 and end with a closing blank line.
            string source = Mrk.Write("=LDR  00000nam  2200000 a 4500\n=001  r2\n=650  \\0$aCats.\n"), note = @"=500  \\$aA note.", place = @"=651  \0$aFrance.", find = "Cats";
            Assert.EndsWith("=500  \\\\$aA note.\n=650  \\0$aCats.\n\n", Mrk.Read(editor.AddField(ref source, ref note, meedit60.DEFAULT, out int count)));
            string last = @"=900  \\$aLast.";
            Assert.EndsWith("=650  \\0$aCats.\n=900  \\\\$aLast.\n\n", Mrk.Read(editor.AddField(ref source, ref last, meedit60.DEFAULT, out count)));
            Assert.Contains("=500  \\\\$aA note.\n=650  \\0$aCats.\n", Mrk.Read(editor.Add_Fields_If_Not_Present(ref source, ref note, out count)));
            Assert.Contains("=650  \\0$aCats.\n=651  \\0$aFrance.\n", Mrk.Read(editor.Add_If_Present(ref source, ref place, ref find, false, out count)));
        }

        [Fact]
        public void LDR_AddField_GivesALeaderToRecordsWithoutOne()
        {
            // The first record has no leader and gets the given one at its start; the second keeps
            // its nam leader, so count is 1.
            string source = Mrk.Write("=001  1\n=245  10$aNo leader.\n\n=LDR  00000nam  2200000 a 4500\n=001  2\n\n");
            string leader = "=LDR  00000cam  2200000 a 4500";
            string result = Mrk.Editor().LDR_AddField(ref source, ref leader, out int count);
            Assert.Equal(1, count);
            Assert.StartsWith("=LDR  00000cam  2200000 a 4500\n=001  1\n", Mrk.Read(result));
            Assert.Contains("=LDR  00000nam", Mrk.Read(result));
        }

        [Fact]
        public void AddFieldBatch_AddsEachLineOfTheBatchFile()
        {
            // A batch line with no tag takes the tag 590, and a line starting with =595 keeps its
            // own tag; two lines in each of two records make count 4.
            string source = Mrk.Write(Mrk.Two), tag = "590", batch = Mrk.Write("\\\\$aOne.\n=595  \\\\$aTwo.\n");
            string result = Mrk.Editor().AddFieldBatch(ref source, ref tag, ref batch, meedit60.DEFAULT, out int count);
            Assert.Equal(4, count);
            Assert.Contains("=590  \\\\$aOne.\n=595  \\\\$aTwo.\n=650", Mrk.Read(result));
        }

        [Fact]
        public void DeleteField_ByTag_ByText_AndDuplicates()
        {
            var editor = Mrk.Editor();
            string source = Mrk.Write(Mrk.Two), tag = "650", find = "";
            // DEFAULT with an empty find deletes every 650; only one record has one, so count is
            // 1.
            string all = editor.DeleteField(ref source, ref tag, ref find, meedit60.DEFAULT, out int count);
            Assert.Equal(1, count);
            Assert.DoesNotContain("=650", Mrk.Read(all));

            tag = "245"; find = "second";
            // TextCompare.text matches find inside the field regardless of case, so second removes
            // the 245 holding Second title.
            string text = editor.DeleteField(ref source, ref tag, ref find, (int)meedit60.TextCompare.text, out count);
            Assert.Equal(1, count);
            Assert.DoesNotContain("Second title", Mrk.Read(text));
            Assert.Contains("First title", Mrk.Read(text));

            string dups = Mrk.Write("=LDR  00000nam  2200000 a 4500\n=650  \\0$aCats.\n=650  \\0$aCats.\n=650  \\0$aDogs.\n\n");
            tag = "650"; find = "";
            // With the extra true, only repeated copies go: the second Cats 650 is removed and
            // Dogs stays, so count is 1.
            string dedup = editor.DeleteField(ref dups, ref tag, ref find, meedit60.DEFAULT, true, out count);
            Assert.Equal(1, count);
            Assert.Equal("=LDR  00000nam  2200000 a 4500\n=650  \\0$aCats.\n=650  \\0$aDogs.\n\n", Mrk.Read(dedup));
        }

        [Fact]
        public void DeleteField_ByPosition_DeletesTheNumberedFieldsOfEachRecord()
        {
            string source = Mrk.Write("=LDR  00000nam  2200000 a 4500\n=650  \\0$aA.\n=650  \\0$aB.\n=650  \\0$aC.\n\n"), tag = "650", find = "1.3";
            // With the last flag true, find 1.3 deletes the first and third 650, so only B is left
            // and count is 2.
            string result = Mrk.Editor().DeleteField(ref source, ref tag, ref find, meedit60.DEFAULT, false, false, true, out int count);
            Assert.Equal(2, count);
            Assert.Equal("=LDR  00000nam  2200000 a 4500\n=650  \\0$aB.\n\n", Mrk.Read(result));

            string text = File.ReadAllText(source);
            // On text, {2} deletes only the second 650, keeping A and C.
            find = "{2}";
            Assert.Equal("=LDR  00000nam  2200000 a 4500\n=650  \\0$aA.\n=650  \\0$aC.\n\n",
                Mrk.Editor().DeleteField(ref text, ref tag, ref find, meedit60.DEFAULT, false, false, false, out count, false).Replace(System.Environment.NewLine, "\n"));
        }

        [Fact]
        public void DeleteFieldBatch_DeletesTheFieldsHoldingEachLine()
        {
            // Each batch line is looked for in the 245s; First and Second each match one record's
            // title, so both 245s go.
            string source = Mrk.Write(Mrk.Two), tag = "245", batch = Mrk.Write("First\nSecond\n");
            string result = Mrk.Editor().DeleteFieldBatch(ref source, ref tag, ref batch, meedit60.DEFAULT, out int count);
            Assert.Equal(2, count);
            Assert.DoesNotContain("=245", Mrk.Read(result));
        }

        [Fact]
        public void DeleteRecords_DeletesTheNumberedRecordsAndRanges()
        {
            // Of six records, 1 and the range 4-6 delete four, so records 2 and 3 remain with two
            // leaders in all.
            string source = Mrk.Write(Mrk.Two + Mrk.Two + Mrk.Two), numbers = "1,4-6";
            string result = Mrk.Editor().DeleteRecords(ref source, ref numbers, out int count);
            Assert.Equal(4, count);
            Assert.Equal(2, Mrk.Read(result).Split(new[] { "=LDR" }, System.StringSplitOptions.None).Length - 1);
            Assert.Contains("=001  2\n=245  10$aSecond title.", Mrk.Read(result));
        }

        [Fact]
        public void DeleteRecords_TakesASingleRange()
        {
            // There are seven records, each numbered in its 001; deleting 4-6 must leave 1, 2, 3
            // and 7.
            string source = Mrk.Write(string.Concat(Enumerable.Range(1, 7).Select(i => "=LDR  00000nam  2200000 a 4500\n=001  " + i + "\n\n"))), numbers = "4-6";
            string result = Mrk.Read(Mrk.Editor().DeleteRecords(ref source, ref numbers, out int count));
            Assert.Equal(3, count);
            Assert.Equal("1 2 3 7", string.Join(" ", result.Split('\n').Where(l => l.StartsWith("=001")).Select(l => l.Substring(6))));
        }

        [Fact]
        public void DeleteRecords_KeepsTheLastLine_OfAFileWithoutAFinalBlankLine()
        {
            // Trimming leaves a single final line end with no closing blank line; the second
            // record's last field must survive.
            string source = Mrk.Write(Mrk.Two.TrimEnd('\n') + "\n"), numbers = "1";
            string result = Mrk.Editor().DeleteRecords(ref source, ref numbers, out int count);
            Assert.Contains("=245  10$aSecond title.\n=500  \\\\$aA note.\n", Mrk.Read(result));
        }
    }
}
