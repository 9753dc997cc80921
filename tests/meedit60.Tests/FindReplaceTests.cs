/*
 * Tests the find and replace calls of meedit60 on the two-record sample. Find_Special returns the
 * found lines with their record numbers. Replace_Special and Replace_Special_Batch return the path
 * of an edited file when given a path, or edited text when a trailing false is passed. Each call
 * reports a count. The TextCompare mode, cast to int, chooses case-sensitive, case-insensitive,
 * regex or whole-word matching, and an optional constraint limits a replacement to the records
 * that contain it.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace meedit60.Tests
{
    public class FindReplaceTests
    {
        [Fact]
        public void Find_Special_ListsTheLinesAndTheirRecords()
        {
            string source = Mrk.Write(Mrk.Two), find = "TITLE";
            // Text mode ignores case, so "TITLE" finds the 245 in each record; binary mode, tried
            // below, finds nothing.
            var found = Mrk.Editor().Find_Special(ref source, ref find, (int)meedit60.TextCompare.text, out int count);
            Assert.Equal(2, count);
            // Each entry is a Find_Enum holding the whole matched line and its record number,
            // starting at 1.
            var second = (meedit60.Find_Enum)found[1];
            Assert.Equal("=245  10$aSecond title.", second.found_line);
            Assert.Equal(2, second.record_number);
            Assert.Empty(Mrk.Editor().Find_Special(ref source, ref find, (int)meedit60.TextCompare.binary, out count));
        }

        [Fact]
        public void Replace_Special_ReplacesInEveryRecord_OrOnlyWhereTheConstraintHolds()
        {
            var editor = Mrk.Editor();
            string source = Mrk.Write(Mrk.Two), find = "title", replace = "name";
            string all = editor.Replace_Special(ref source, ref find, ref replace, (int)meedit60.TextCompare.binary, out int count);
            Assert.Equal(2, count);
            Assert.Contains("$aFirst name /", Mrk.Read(all));
            Assert.Contains("$aSecond name.", Mrk.Read(all));

            string constraint = "Cats";
            // The constraint "Cats" is only in the first record, so only that record changes and
            // the second keeps "title".
            string some = editor.Replace_Special(ref source, ref find, ref replace, (int)meedit60.TextCompare.binary, ref constraint, (int)meedit60.TextCompare.binary, out count);
            Assert.Equal(1, count);
            Assert.Contains("$aSecond title.", Mrk.Read(some));

            find = "absent";
            // When nothing matches, the same path that was passed in comes back, with a count of
            // 0.
            Assert.Equal(source, editor.Replace_Special(ref source, ref find, ref replace, 0, out count));
            Assert.Equal(0, count);
        }

        [Fact]
        public void Replace_Special_AndABatchRow_WithAnEmptyFind_ChangeNothing()
        {
            // The terms file holds one row with an empty find column and X as the replacement.
            string source = Mrk.Write(Mrk.Two), find = "", replace = "X", terms = Mrk.Write("\tX\n"), none = "";
            Assert.Equal(source, Mrk.Editor().Replace_Special(ref source, ref find, ref replace, 0, out int count));
            Assert.Equal(0, count);
            Assert.Equal(source, Mrk.Editor().Replace_Special_Batch(ref source, ref terms, ref none, 0, ref none, 0, out count));
            Assert.Equal(0, count);
            // The source file must also be left untouched.
            Assert.Equal(Mrk.Two, Mrk.Read(source));
        }

        [Fact]
        public void Replace_Special_Modes_RegexWithCaseFunctions_ExactWord_AndABadPattern()
        {
            var editor = Mrk.Editor();
            // In the replacement, $$ stands for a literal $, and ucase($1) upper-cases the first
            // group. The pattern matches the $a in four fields, 245 and 650 of the first record
            // and 245 and 500 of the second, so the count is 4.
            string text = Mrk.Two, find = @"\$a(\w+)", replace = "$$aucase($1)", none = "";
            string result = editor.Replace_Special(ref text, ref find, ref replace, (int)meedit60.TextCompare.regex, ref none, -1, out int count, false);
            Assert.Contains("=245  10$aFIRST title", result);
            Assert.Equal(4, count);

            find = "Cat"; replace = "Dog";
            // exactword needs whole words, so "Cat" does not match inside "Cats", while "Cats"
            // matches once.
            Assert.Equal(0, ReplaceCount(editor, Mrk.Two, find, replace, meedit60.TextCompare.exactword));
            Assert.Equal(1, ReplaceCount(editor, Mrk.Two, "Cats", replace, meedit60.TextCompare.exactword));

            find = "(unclosed";
            // A pattern that cannot be parsed gives an empty result, and LastError keeps a message
            // that quotes the pattern.
            Assert.Equal("", editor.Replace_Special(ref text, ref find, ref replace, (int)meedit60.TextCompare.regex, ref none, -1, out count, false));
            Assert.Contains("(unclosed", editor.LastError);
        }

        [Fact]
        public void Replace_Special_CaseFunction_TakesTheWholeGroup_WhateverParenthesesItHolds()
        {
            // ucase($1) applies to the whole captured group even when it holds its own
            // parentheses, so "(France)" is upper-cased too.
            string text = "=651  \\0$aParis (France) guide.", find = @"\$a(.*)", replace = "$$aucase($1)", none = "";
            Assert.Equal("=651  \\0$aPARIS (FRANCE) GUIDE.", Mrk.Editor().Replace_Special(ref text, ref find, ref replace, (int)meedit60.TextCompare.regex, ref none, -1, out int count, false).TrimEnd());
        }

        static int ReplaceCount(meedit60 editor, string text, string find, string replace, meedit60.TextCompare mode)
        {
            string none = "";
            // Runs on text, because of the trailing false, and returns only the count.
            editor.Replace_Special(ref text, ref find, ref replace, (int)mode, ref none, -1, out int count, false);
            return count;
        }

        [Fact]
        public void Replace_Special_Batch_ChainsTheTermsOfATabFile_WithOrWithoutASubscriber()
        {
            // Each tab-separated row holds a find, a replacement and an optional third column.
            // Rows apply in order to the previous result, so "First" becomes "One" and then "One
            // title" becomes "The one": three changes in all.
            string source = Mrk.Write(Mrk.Two), terms = Mrk.Write("First\tOne\nOne title\tThe one\nSecond\tTwo\tnote\n"), replace = "", constraint = "";
            string result = Mrk.Editor().Replace_Special_Batch(ref source, ref terms, ref replace, 0, ref constraint, 0, out int count);
            Assert.Equal(3, count);
            Assert.Contains("=245  10$aThe one /", Mrk.Read(result));
            Assert.Contains("=245  10$aTwo title.", Mrk.Read(result));
            source = Mrk.Write(Mrk.Two);
            // A façade without an UpdateStatus subscriber must produce the same output.
            Assert.Equal(Mrk.Read(result), Mrk.Read(new meedit60().Replace_Special_Batch(ref source, ref terms, ref replace, 0, ref constraint, 0, out count)));
        }

        [Fact]
        public void Replace_Special_Batch_KeepsTheResultWhenATermChangesNothing()
        {
            // The row that matches nothing is placed first, in the middle and last, and every
            // order must still give both replacements.
            foreach (string terms in new[] { "Cats\tFelines\nzebra\tstripes\nBirds\tAvians\n", "Cats\tFelines\nBirds\tAvians\nzebra\tstripes\n", "zebra\tstripes\nCats\tFelines\nBirds\tAvians\n" })
            {
                string source = Mrk.Write("=LDR  00000nam  2200000 a 4500\n=650  \\0$aCats.\n=650  \\0$aBirds.\n\n"), file = Mrk.Write(terms), replace = "", constraint = "";
                string result = Mrk.Editor().Replace_Special_Batch(ref source, ref file, ref replace, 0, ref constraint, 0, out int count);
                Assert.Equal("=LDR  00000nam  2200000 a 4500\n=650  \\0$aFelines.\n=650  \\0$aAvians.\n\n", Mrk.Read(result));
                // The source path must still name an existing file after the batch.
                Assert.True(File.Exists(source));
            }
        }

        [Fact]
        public void ReplaceEx_IgnoresCase()
        {
            // ReplaceEx matches regardless of case and replaces each occurrence.
            Assert.Equal("a [x] b [x]", Mrk.Editor().ReplaceEx("a Cat b cAT", "cat", "[x]"));
        }
    }
}
