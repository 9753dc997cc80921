/*
 * Exercises the field-level edits of the meedit60 façade on small mnemonic records:
 * search-and-replace inside one tag in each compare mode, indicator changes, copying fields to
 * another tag, moving subfields between tags, and the failure path. Some calls write the records
 * to a temp file with Mrk.Write, pass the path, and read the returned path back with Mrk.Read.
 * Others pass the record text itself with a trailing false and get text back, which Text
 * normalizes. Counts come back through an out parameter, and a failed call returns "" and leaves
 * its reason in LastError.
 */
using System;
using Xunit;
using TextCompare = meedit60.meedit60.TextCompare;

namespace meedit60.Tests
{
    public class EditFieldTests
    {
        /// <summary>
        /// Folds Environment.NewLine to \n so that text results compare with the \n literals here
        /// on any platform.
        /// </summary>
        static string Text(string s) { return s.Replace(Environment.NewLine, "\n"); }

        [Fact]
        public void Edit_Field_ReplacesInTheFieldsOfTheTagOnly()
        {
            // Adds a third record whose 500 holds "Title", so that a match outside the named tag
            // can be seen to stay untouched.
            string source = Mrk.Write(Mrk.Two + "=LDR  00000nam  2200000 a 4500\n=500  \\\\$aTitle page.\n\n");
            string field = "245", find = "TITLE", replace = "name";
            // TextCompare.text ignores case, so "TITLE" finds "title" in both 245s; the
            // replacement goes in exactly as given, in lower case.
            string result = Mrk.Editor().Edit_Field(ref source, ref field, ref find, ref replace, (int)TextCompare.text, out int count);
            Assert.Equal(2, count);
            Assert.Contains("=245  10$aFirst name /$cAnn Author.\n", Mrk.Read(result));
            Assert.Contains("=245  10$aSecond name.\n=500  \\\\$aA note.\n", Mrk.Read(result));
            Assert.Contains("=500  \\\\$aTitle page.\n", Mrk.Read(result));
        }

        [Fact]
        public void Edit_Field_ComparesAsTheCaseModeSays()
        {
            string source = "=LDR  00000nam  2200000 a 4500\n=245  10$aThe cat and the category /$cAnn.\n";
            // Each call copies source into s, so every mode edits the same unedited record; the
            // tag is given here with its leading "=".
            string Edit(string find, string replace, TextCompare mode, out int n)
            {
                string s = source, field = "=245";
                return Text(Mrk.Editor().Edit_Field(ref s, ref field, ref find, ref replace, (int)mode, out n, false));
            }
            // binary compares with case: "Cat" never matches "cat", so nothing changes and the
            // count is 0.
            Assert.Contains("$aThe cat and the category", Edit("Cat", "dog", TextCompare.binary, out int binary));
            Assert.Equal(0, binary);
            // exactword takes "cat" only as a whole word, so "category" is skipped and one change
            // is counted.
            Assert.Contains("$aThe dog and the category", Edit("cat", "dog", TextCompare.exactword, out int word));
            Assert.Equal(1, word);
            // In regex mode the replacement ucase($1) upper-cases the captured group; \w+ needs at
            // least one more letter, so the lone "cat" is not matched and only "category" becomes
            // "CATEGORY".
            Assert.Contains("$aThe cat and the CATEGORY /", Edit(@"(cat\w+)", "ucase($1)", TextCompare.regex, out int regex));
            Assert.Equal(1, regex);
            // Only the data changes: "10" is in the indicators too.
            Assert.Contains("=245  10$aThe cat", Edit("10", "00", TextCompare.binary, out int _));
        }

        [Fact]
        public void Change_Indicators_ChangesTheTagGivenOnly()
        {
            // Gives the first record a 246 with the same 10 indicators as the 245s, to show that
            // only the named tag changes.
            string source = Mrk.Two.Replace("=650  \\0", "=246  10$aOther title.\n=650  \\0");
            // The tag, the indicator pattern to match (first indicator 1, any second) and the new
            // pair; the blank in " 0" is written back as a backslash.
            string[] args = { "245", "1*", " 0" };
            string result = Text(Mrk.Editor().Change_Indicators(ref source, ref args, out int count, false));
            Assert.Equal(2, count);
            Assert.Contains("=245  \\0$aFirst title", result);
            Assert.Contains("=245  \\0$aSecond title", result);
            Assert.Contains("=246  10$aOther title.", result);
            Assert.Contains("=650  \\0$aCats.", result);
        }

        [Fact]
        public void Copy_Fields_CopiesTheFieldsHoldingTheTextInTagOrder()
        {
            // Only a field whose text holds find is copied: of the two 245s, just "Second title."
            // has it.
            string source = Mrk.Write(Mrk.Two), find = "Second";
            string[] args = { "245", "246" };
            string result = Mrk.Editor().Copy_Fields(ref source, ref args, ref find, out int count);
            Assert.Equal(1, count);
            // The copy takes the new tag and lands after the 245 and before the 500, so the record
            // stays in tag order.
            Assert.Contains("=245  10$aSecond title.\n=246  10$aSecond title.\n=500", Mrk.Read(result));
            Assert.DoesNotContain("=246  10$aFirst", Mrk.Read(result));
        }

        [Fact]
        public void Copy_Fields_PutsAControlFieldsDataInSubfieldAOfADataField()
        {
            // An empty find copies every 001; a control field has no subfields, so its bare data
            // "10" is all there is to carry over.
            string source = "=LDR  00000nam  2200000 a 4500\n=001  10\n", find = "";
            string[] args = { "001", "035" };
            // The new 035 gets blank indicators, and the control data becomes its $a.
            Assert.Contains("=001  10\n=035  \\\\$a10\n", Text(Mrk.Editor().Copy_Fields(ref source, ref args, ref find, out int _, false)));
        }

        [Fact]
        public void Swap_Fields_MovesTheSubfieldsAndDropsAnEmptiedField()
        {
            string source = Mrk.Write(
                "=LDR  00000nam  2200000 a 4500\n=020  \\\\$a0306406152$z0306406153\n=245  10$aOne.\n\n" +
                "=LDR  00000nam  2200000 a 4500\n=020  \\\\$z9780306406157\n=245  10$aTwo.\n\n");
            // from names the tag and subfield to move; to names the target tag, subfield and
            // indicators, whose blank again prints as a backslash.
            string[] from = { "020", "z" }, to = { "024", "a", "8 " };
            int[] options = { 0 };
            string result = Mrk.Editor().Swap_Fields(ref source, ref from, ref to, ref options, out int count);
            // One $z moved in each of the two records.
            Assert.Equal(2, count);
            // First record: $z leaves the 020, which keeps its $a, and becomes $a of a new 024
            // filed in tag order.
            Assert.Contains("=020  \\\\$a0306406152\n=024  8\\$a0306406153\n=245  10$aOne.", Mrk.Read(result));
            // Second record: its 020 held only $z, so with options[0] = 0 the emptied 020 is
            // dropped.
            Assert.Contains("=LDR  00000nam  2200000 a 4500\n=024  8\\$a9780306406157\n=245  10$aTwo.", Mrk.Read(result));
            options[0] = 1;
            result = Mrk.Editor().Swap_Fields(ref source, ref from, ref to, ref options, out count);
            // With options[0] = 1 the second record's 020 stays, still holding its $z, beside the
            // new 024.
            Assert.Contains("=020  \\\\$z9780306406157\n=024  8\\$a9780306406157\n", Mrk.Read(result));
        }

        [Fact]
        public void AFailedEditReturnsNothingAndSaysWhy()
        {
            var editor = Mrk.Editor();
            // missing is a fresh temp file name with an extension added, so no file exists at that
            // path; text is record text, used with the trailing false.
            string missing = Mrk.Write("") + ".none", field = "245", find = "", replace = "x", text = Mrk.Two;
            Assert.Equal("", editor.Edit_Field(ref missing, ref field, ref find, ref replace, 0, out int _));
            // The missing file makes the edit return "" with a file-not-found reason in LastError.
            Assert.Contains("FileNotFound", editor.LastError);
            Assert.Equal("", editor.Edit_Field(ref text, ref field, ref find, ref replace, 0, out int _, false));
            // Unlike Copy_Fields, Edit_Field rejects an empty find.
            Assert.Contains("Nothing to find", editor.LastError);
            // The record sorts run with no parent to tell.
            Assert.Equal("", editor.SortByTitle(ref missing, "245"));
        }
    }
}
