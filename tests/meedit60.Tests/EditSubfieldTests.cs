/*
 * Tests the subfield, control-field and clean-up edits of the meedit60 façade. Edit wraps each
 * call: it writes the text to a temporary .mrk file and passes the path to the job on a façade
 * with a status subscriber. It then reads the returned path back with \n newlines, so the
 * assertions compare plain text. Most edits take a string array of tag, subfield code, find text
 * and new text, plus an options array whose second value picks the TextCompare mode. Each edit
 * reports a count through its out parameter.
 */
using System;
using Xunit;

namespace meedit60.Tests
{
    public class EditSubfieldTests
    {
        /// <summary>
        /// text defaults to the two-record sample. The job receives a file path and must return the
        /// path of the edited file.
        /// </summary>
        static string Edit(Func<meedit60, string, string> job, string text = Mrk.Two)
        {
            return Mrk.Read(job(Mrk.Editor(), Mrk.Write(text)));
        }

        [Fact]
        public void Edit_Subfield_Replaces_Appends_AndAddsSubfields_NormalizingTheArguments()
        {
            // The lambdas capture count, so each Assert.Equal on it reads the value left by the
            // edit just before it.
            int count = 0;
            Assert.Contains("=245  10$aFirst name /$cAnn Author.", Edit((e, s) =>
            {
                // A binary find of "title" matches the 245$a of both records, which gives a count
                // of 2.
                string[] args = { "=245", "a", "title", "name" }; int[] options = { 0, (int)meedit60.TextCompare.binary };
                return e.Edit_Subfield(ref s, ref args, ref options, out count);
            }));
            Assert.Equal(2, count);
            Assert.Contains("=245  10$aSecond title.$bAdded.", Edit((e, s) =>
            {
                // With an empty find and options {101, 0}, the test expects the second record's
                // 245 to gain $bAdded. after its $a.
                string[] args = { "=245", "b", "", "Added." }; int[] options = { 101, 0 };
                return e.Edit_Subfield(ref s, ref args, ref options, out count);
            }));
            Assert.Contains("=245  10$aFirst TITLE /$cAnn Author.", Edit((e, s) =>
            {
                // In regex mode the new text may apply ucase to a captured group, so "title"
                // becomes "TITLE".
                string[] args = { "=245", "a", "(title)", "ucase($1)" }; int[] options = { 0, (int)meedit60.TextCompare.regex };
                return e.Edit_Subfield(ref s, ref args, ref options, out count);
            }));
            Assert.Contains("=245  10$aFirst cafe\u0301 /", Edit((e, s) =>
            {
                // With EnforceNormalization on, the precomposed é in the new text is written as e
                // followed by a combining acute, which is why the assertion compares ordinally.
                e.EnforceNormalization = true;
                string[] args = { "=245", "a", "title", "caf\u00e9" }; int[] options = { 0, (int)meedit60.TextCompare.binary };
                return e.Edit_Subfield(ref s, ref args, ref options, out count);
            }), StringComparison.Ordinal);
        }

        [Fact]
        public void Edit_Subfield_Anchors_AndADateInTheNewText()
        {
            // Each case edits a one-record sample. The find text starts with an anchor: ^b matches
            // at the start of the subfield's data and ^e at its end.
            Func<string, string, string, string, meedit60.TextCompare, string> edit = (tag, code, find, text, mode) => Edit((e, s) =>
            {
                string[] args = { tag, code, find, text }; int[] options = { 0, (int)mode };
                return e.Edit_Subfield(ref s, ref args, ref options, out int count);
            }, "=LDR  00000nam  2200000 a 4500\n=001  ocm001\n=245  14$aThe hobbit /$cby J.R.R. Tolkien.\n\n");
            Assert.Contains("$aA hobbit /", edit("=245", "a", "^bThe ", "A ", meedit60.TextCompare.binary));
            // ^bhobbit does not match because the subfield begins with "The", so the text is left
            // unchanged.
            Assert.Contains("$aThe hobbit /", edit("=245", "a", "^bhobbit", "X", meedit60.TextCompare.binary));
            // In text mode, ^etolkien. matches "Tolkien." at the end of $c regardless of case, and
            // only that part is replaced.
            Assert.Contains("$cby J.R.R. T.\n", edit("=245", "c", "^etolkien.", "T.", meedit60.TextCompare.text));
            // ^cby matches a subfield whose data starts with "by". The whole code and data are
            // replaced by the new text, so "cNEW" yields $cNEW.
            Assert.Contains("$cNEW\n", edit("=245", "c", "^cby", "cNEW", meedit60.TextCompare.binary));
            // With an empty subfield code, the anchor applies to the control field's data, here
            // putting a prefix on the 001.
            Assert.Contains("=001  (Local)ocm001\n", edit("=001", "", "^b", "(Local)", meedit60.TextCompare.binary));
            // {date} in the new text becomes the current date formatted as yyyyMMdd, appended at
            // the end of $c by the ^e anchor.
            Assert.Contains("Tolkien. Added " + DateTime.Now.ToString("yyyyMMdd") + "\n", edit("=245", "c", "^e", " Added {date}", meedit60.TextCompare.binary));
        }

        [Fact]
        public void Edit_Subfield_Ex_InsertsBeforeTheControlSubfield_OfAnyTargetListed()
        {
            int count = 0;
            Assert.Contains("=245  10$aFirst title$hprint /$cAnn Author.", Edit((e, s) =>
            {
                // The bracket list names the target subfields, and the ^-marked code is the
                // control subfield. $hprint goes at the end of $a, ahead of its trailing " /",
                // which sits before $c.
                string[] args = { "=245", "[a,^c]", "/ ", "$hprint" }; int[] options = { 0, 0 };
                return e.Edit_Subfield_Ex(ref s, ref args, ref options, out count);
            }));
            Assert.Equal(2, count);
            Assert.Contains("=245  10$bsub$hprint /$cAnn Author.", Edit((e, s) =>
            {
                // Here the record has no $a, so $b, also listed, takes the insertion before $c.
                string[] args = { "=245", "[a,b,^c]", "/ ", "$hprint" }; int[] options = { 0, 0 };
                return e.Edit_Subfield_Ex(ref s, ref args, ref options, out count);
            }, Mrk.Two.Replace("$aFirst title /", "$bsub /")));
            Assert.Contains("=245  10$hprint$aFirst title /", Edit((e, s) =>
            {
                // Naming $a as both target and control puts the new subfield in front of $a.
                string[] args = { "=245", "[a,^a]", "/ ", "$hprint" }; int[] options = { 0, 0 };
                return e.Edit_Subfield_Ex(ref s, ref args, ref options, out count);
            }));
        }

        [Fact]
        public void Edit_ControlField_ReplacesThePositions_AndWithNothingToDoGivesNoFile()
        {
            int count = 0;
            Assert.Contains("=008  860101s1999    nyu", Edit((e, s) =>
            {
                // 7:4 is a start position and a length. Positions 7 to 10 of the 008 data, 1986,
                // become 1999.
                string[] args = { "=008", "7:4", "", "1999" };
                return e.Edit_ControlField(ref s, ref args, out count);
            }, Mrk.Two.Replace("=001  1", "=008  860101s1986    nyu           000 0 eng d")));
            Assert.Equal(1, count);
            string source = Mrk.Write(Mrk.Two);
            // With no positions and no text there is nothing to do, and the call returns an empty
            // string instead of a path.
            string[] none = { "=001", "", "", "" };
            Assert.Equal("", Mrk.Editor().Edit_ControlField(ref source, ref none, out count));
        }

        [Fact]
        public void Edit_ControlField_WithAWildcardTag_KeepsEachFieldsTag()
        {
            int count = 0;
            Assert.Contains("=001  ZZZ001\n", Edit((e, s) =>
            {
                // =00x matches any tag beginning 00. The output keeps =001 rather than the
                // pattern, and "ocm" at positions 0 to 2 becomes ZZZ.
                string[] args = { "=00x", "0:3", "ocm", "ZZZ" };
                return e.Edit_ControlField(ref s, ref args, out count);
            }, Mrk.Two.Replace("=001  1", "=001  ocm001")));
        }

        [Fact]
        public void Remove_Subfield_AndItsText_KeepingTheMatchedFieldsWithoutSubfields()
        {
            int count = 0;
            Assert.Contains("=245  10$aFirst title /\n", Edit((e, s) =>
            {
                // With empty find and replacement, the $c of a 245 is removed. Only the first
                // record has one, so the count is 1.
                string[] args = { "=245", "c", "", "" }; int[] options = { 0, 0 };
                return e.Remove_Subfield(ref s, ref args, ref options, out count);
            }));
            Assert.Equal(1, count);
            Assert.Contains("=245  10$aSecond .", Edit((e, s) =>
            {
                // Text mode finds "title" in both 245$a regardless of case and removes just that
                // text, leaving the words and spaces around it.
                string[] args = { "=245", "a", "TITLE", "" }; int[] options = { 0, (int)meedit60.TextCompare.text };
                return e.Remove_Subfield_Text(ref s, ref args, ref options, out count);
            }));
            Assert.Equal(2, count);
            Assert.Contains("=LDR  00000nam  2200000 a 4500\n=001  1\n", Edit((e, s) =>
            {
                // =0xx also reaches the 001, which has no subfields. Both removal calls are
                // expected to keep that control field as it was.
                string[] args = { "=0xx", "a", "", "" }; int[] options = { 0, 0 };
                return e.Remove_Subfield(ref s, ref args, ref options, out count);
            }));
            Assert.Contains("=LDR  00000nam  2200000 a 4500\n=001  1\n", Edit((e, s) =>
            {
                string[] args = { "=0xx", "a", "x", "" }; int[] options = { 0, 0 };
                return e.Remove_Subfield_Text(ref s, ref args, ref options, out count);
            }));
        }

        [Fact]
        public void Remove_Subfield_Text_DropsTheSubfieldItEmpties()
        {
            int count = 0;
            Assert.Contains("=100  1\\$aTolkien, J. R. R.,\n", Edit((e, s) =>
            {
                // Removing all of $d's text empties it, and the test expects the $d code to go as
                // well.
                string[] args = { "=100", "d", "1892-1973.", "" }; int[] options = { 0, 0 };
                return e.Remove_Subfield_Text(ref s, ref args, ref options, out count);
            }, Mrk.Two.Replace("=001  1", "=100  1\\$aTolkien, J. R. R.,$d1892-1973.")));
        }

        [Fact]
        public void Advanced_Edit_MovesSubfieldDataToAnotherField_AndNothingFromAControlFieldTooShort()
        {
            int count = 0;
            string result = Edit((e, s) =>
            {
                // The last argument names a destination tag and subfield. The 245$c text is added
                // as $x to the same record's 650, and only the first record has both, so the count
                // is 1.
                string[] args = { "=245", "c", "", "650|x" }; int[] options = { 0, 0 };
                return e.Advanced_Edit(ref s, ref args, ref options, out count);
            });
            Assert.Equal(1, count);
            Assert.Contains("=650  \\0$aCats.$xAnn Author.", result);
            Assert.Contains("=008  abc\n=245  10$aFirst title /$cAnn Author.\n=650  \\0$aCats.\n", Edit((e, s) =>
            {
                // This 008 holds only "abc", so the range 7:3 lies past its end and the record
                // comes back without a new $x.
                string[] args = { "=008", "7:3", "", "650|x" }; int[] options = { 0, 0 };
                return e.Advanced_Edit(ref s, ref args, ref options, out count);
            }, Mrk.Two.Replace("=001  1", "=008  abc")));
        }

        [Fact]
        public void Advanced_Edit_AndRemoveBlankLines_KeepALastLineWithNoBlankLineAfterIt()
        {
            int count = 0;
            // Cutting just after the newline before the first blank line leaves one record whose
            // last line has no blank line after it.
            string text = Mrk.Two.Substring(0, Mrk.Two.IndexOf("\n\n") + 1);
            Assert.Contains("=650  \\0$aCats.$xAnn Author.", Edit((e, s) =>
            {
                string[] args = { "=245", "c", "", "650|x" }; int[] options = { 0, 0 };
                return e.Advanced_Edit(ref s, ref args, ref options, out count);
            }, text));
            // RemoveBlankLines must keep that final 650 line.
            Assert.EndsWith("=650  \\0$aCats.\n", Edit((e, s) => e.RemoveBlankLines(ref s, out count), text));
        }

        [Fact]
        public void RemoveBlankLines_AndEmptySubfields()
        {
            int count = 0;
            // Three blank lines between records are collapsed, so no two blank lines remain
            // together.
            Assert.DoesNotContain("\n\n\n", Edit((e, s) => e.RemoveBlankLines(ref s, out count), Mrk.Two.Replace("\n\n", "\n\n\n\n")));
            // An empty $a is dropped while the rest of the field stays, and one change is counted.
            Assert.Contains("=500  \\\\$bX\n", Edit((e, s) => e.RemoveEmptyField_Subfield(ref s, out count), Mrk.Two.Replace("$aA note.", "$a$bX")));
            Assert.Equal(1, count);
        }

        [Fact]
        public void Edit_Subfield_OnText_ReturnsTheEditedText()
        {
            // Platform newlines are used because a final false makes the call read this string as
            // the record text and return edited text, not a path.
            string text = Mrk.Two.Replace("\n", Environment.NewLine);
            string[] args = { "=245", "a", "title", "name" }; int[] options = { 0, 0 };
            string result = Mrk.Editor().Edit_Subfield(ref text, ref args, ref options, out int count, false);
            Assert.Equal(2, count);
            Assert.Contains("=245  10$aSecond name.", result);
        }
    }
}
