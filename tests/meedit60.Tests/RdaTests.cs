/*
 * Tests AACR2TwoRDA, which rewrites AACR2 catalogue records into RDA form under options chosen one
 * by one. With builds an RDAFields value whose named boolean properties are set through
 * reflection. Abbreviations writes a temporary tab-separated abbreviations file. Convert writes
 * the record to a temporary .mrk file, runs the conversion and reads the result back. The theory
 * pairs each option with a record that needs it and the texts expected in the output. Other tests
 * check that an RDA record is left alone and how abbreviation-file errors are reported through
 * RDAFillProcessErr and its message.
 */
using System.IO;
using Xunit;

namespace meedit60.Tests
{
    public class RdaTests
    {
        /// <summary>
        /// Leader position 18 is a here; the f040 case expects it to become i.
        /// </summary>
        const string Book = "=LDR  00000nam  2200000 a 4500\n";

        /// <summary>The user's abbreviations file: two plain ones, and a regular expression for 250 only.</summary>
        static string Abbreviations(string extra = "")
        {
            string path = Path.GetTempFileName();
            // Rows hold an abbreviation, its expansion and an optional tag list. A find wrapped in
            // slashes is a regular expression, here limited to 250, and extra appends rows for the
            // error tests.
            File.WriteAllText(path, "p.\tpages\nill.\tillustrations\n/^(\\d+)nd ed\\.$/\t$1nd edition\t250\n" + extra);
            return path;
        }

        static meedit60.RDAFields With(params string[] options)
        {
            // The value is boxed as object so that PropertyInfo.SetValue changes the copy inside
            // the box, which is then unboxed. This works whether RDAFields is a struct or a class.
            object fields = new meedit60.RDAFields();
            foreach (string option in options)
            {
                typeof(meedit60.RDAFields).GetProperty(option).SetValue(fields, true);
            }
            return (meedit60.RDAFields)fields;
        }

        static string Convert(meedit60 editor, string mrk, meedit60.RDAFields options, string abbreviations)
        {
            return Mrk.Read(editor.AACR2TwoRDA(Mrk.Write(mrk), "", options, abbreviations, "", out int count));
        }

        [Fact]
        public void AACR2TwoRDA_AddsContentMediaAndCarrierTypesToEveryRecord_WithOrWithoutASubscriber()
        {
            // This overload takes no abbreviations argument. Both records get 336, 337 and 338 for
            // printed text after their 245, and a façade with no subscriber must produce the same
            // file.
            string result = Mrk.Read(Mrk.Editor().AACR2TwoRDA(Mrk.Write(Mrk.Two), With("f336", "f337_338"), "", out int count));
            Assert.Equal(result, Mrk.Read(new meedit60().AACR2TwoRDA(Mrk.Write(Mrk.Two), With("f336", "f337_338"), "", out count)));
            Assert.Equal(2, count);
            string types = "=336  \\\\$atext$btxt$2rdacontent\n=337  \\\\$aunmediated$bn$2rdamedia\n=338  \\\\$avolume$bnc$2rdacarrier\n";
            Assert.Contains("=245  10$aFirst title /$cAnn Author.\n" + types + "=650", result);
            Assert.Contains("=245  10$aSecond title.\n" + types + "=500", result);
        }

        /// <summary>
        /// Every text after the record must appear in the output. For example, f260 splits the 260
        /// into 264 fields with second indicator 1 for publication, 3 for the printer from $e and
        /// $f, and 4 with ©1999, while the publication date becomes [1999].
        /// </summary>
        [Theory]
        [InlineData("f336", Book + "=245  10$aTitle.", "=245  10$aTitle.\n=336  \\\\$atext$btxt$2rdacontent")]
        [InlineData("f337_338", "=LDR  00000njm  2200000 a 4500\n=245  10$aSongs$h[sound recording].",
            "=337  \\\\$aaudio$bs$2rdamedia\n=338  \\\\$aaudio disc$bsd$2rdacarrier")]
        [InlineData("f344", "=LDR  00000njm  2200000 a 4500\n=007  sd\\fsngnnmmned\n=245  10$aSongs.", "=344  \\\\$adigital$gstereo")]
        [InlineData("f345", "=LDR  00000ngm  2200000 a 4500\n=007  mr\\ca\n=245  10$aFilm.", "=345  \\\\$astandard sound aperture")]
        [InlineData("f346", "=LDR  00000ngm  2200000 a 4500\n=007  vf\\cb\n=245  10$aFilm.", "=346  \\\\$aVHS$2rdavf")]
        [InlineData("f347", Book + "=007  cr\n=245  10$aText online.", "=347  \\\\$atext file")]
        [InlineData("f380", Book + "=008  990101s1999    nyu           001 f eng d\n=245  10$aA novel.", "=380  \\\\$aNovels")]
        [InlineData("f381", Book + "=240  10$aBible.$lEnglish.$sAuthorized.\n=245  10$aHoly Bible.", "=381  \\\\$aAuthorized")]
        [InlineData("f502", Book + "=245  10$aA study.\n=502  \\\\$aThesis (Ph.D.)--University of Michigan, 1999.",
            "=502  \\\\$bPh.D.$cUniversity of Michigan$d1999.")]
        [InlineData("f260", Book + "=245  10$aTitle.\n=260  \\\\$aNew York :$bKnopf,$cc1999$e(Kingsport :$fPrinter)",
            "=264  \\1$aNew York :$bKnopf,$c[1999]\n=264  \\3$aKingsport :$bPrinter\n=264  \\4$c©1999")]
        [InlineData("f264_sign", Book + "=245  10$aTitle.\n=264  \\4$cc2001\n=264  \\4$cp1999", "=264  \\4$c©2001\n=264  \\4$c℗1999")]
        [InlineData("fGMD", Book + "=245  10$aTitle$h[electronic resource] /$cA. Person.", "=245  10$aTitle /$cA. Person.")]
        [InlineData("dGMD", Book + "=245  10$aHamlet$h[sound recording].\n=730  0\\$aHamlet.$h[Sound recording].",
            "=245  10$aHamlet$h[sound recording].\n=730  0\\$aHamlet.\n")]
        [InlineData("fAbbrev", Book + "=245  10$aTitle.\n=250  \\\\$a2nd ed.\n=300  \\\\$a300 p. :$bill. ;$c24 cm.",
            "=250  \\\\$a2nd edition\n=300  \\\\$a300 pages :$billustrations ;$c24 cm.")]
        [InlineData("f040", Book + "=040  \\\\$aDLC$cDLC\n=245  10$aTitle.", "=LDR  00000nam  2200000 i 4500", "=040  \\\\$aDLC$beng$erda$cDLC")]
        [InlineData("f100_e", Book + "=100  1\\$aSmith, John.\n=245  10$aTitle.", "=100  1\\$aSmith, John,$eauthor.")]
        [InlineData("f100_e", Book + "=100  1\\$aTolkien, J. R. R.\n=110  2\\$aAcme Corp.", "$aTolkien, J. R. R.,$eauthor.", "$aAcme Corp.,$eauthor.")]
        [InlineData("fQualified_Info", Book + "=020  \\\\$a0394170660 (pbk.)\n=245  10$aTitle.", "=020  \\\\$a0394170660$qpbk.")]
        public void EachOption_MakesItsChange_OnARecordThatNeedsIt(string option, string record, params string[] expected)
        {
            // Each case gets the standard abbreviations file and only its own option turned on.
            string result = Convert(Mrk.Editor(), record, With(option), Abbreviations());
            foreach (string text in expected)
            {
                Assert.Contains(text, result);
            }
        }

        [Fact]
        public void AProjectedGraphic_IsAStillImage_OnAProjectedCarrierOf007_01()
        {
            // The 007 begins "gs". The test expects still image content, projected media and a
            // slide carrier, with no abbreviations file given.
            string result = Convert(Mrk.Editor(), "=LDR  00000ngm  2200000 a 4500\n=007  gs\\cj\\\\\\\n=245  10$aSlides.", With("f336", "f337_338"), "");
            Assert.Contains("=336  \\\\$astill image$bsti$2rdacontent\n=337  \\\\$aprojected$bg$2rdamedia\n=338  \\\\$aslide$bgs$2rdacarrier", result);
        }

        [Fact]
        public void ARecordThatIsRdaAlready_StaysAsItIs_UnderEveryOption()
        {
            // Leader position 18 is already i and each field already has its RDA form. The "2nd
            // ed." sits in a 500, where the 250-only regex row does not reach.
            string record = "=LDR  00000nam  2200000 i 4500\n=001  rda1\n=008  990101s1999    nyu           000 0 eng d\n" +
                "=020  \\\\$a0394170660$qpbk.\n=040  \\\\$aDLC$beng$erda$cDLC\n=100  1\\$aSmith, John,$eauthor.\n" +
                "=245  10$aTitle /$cJohn Smith.\n=264  \\1$aNew York :$bKnopf,$c[1999]\n=264  \\4$c©1999\n" +
                "=300  \\\\$a300 pages ;$c24 cm.\n=336  \\\\$atext$btxt$2rdacontent\n=337  \\\\$aunmediated$bn$2rdamedia\n" +
                "=338  \\\\$avolume$bnc$2rdacarrier\n=500  \\\\$a2nd ed.\n=502  \\\\$bPh.D.$cUniversity of Michigan$d1999.\n" +
                "=730  0\\$aHamlet.";
            meedit60.RDAFields all = With("f336", "f337_338", "f344", "f345", "f346", "f347", "f380", "f381", "f502", "f260",
                "f264_sign", "fGMD", "dGMD", "fAbbrev", "f040", "f100_e", "fQualified_Info");
            // The output must equal the input plus the blank line that closes the record.
            Assert.Equal(record + "\n\n", Convert(Mrk.Editor(), record, all, Abbreviations()));
        }

        [Fact]
        public void ABadRegularExpression_IsReported_AndTheOtherAbbreviationsStillApply()
        {
            meedit60 editor = Mrk.Editor();
            // The extra row is wrapped in slashes around an unclosed group, so it cannot compile
            // as a regular expression. "p." must still expand to pages.
            string result = Convert(editor, Book + "=300  \\\\$a300 p.", With("fAbbrev"), Abbreviations("/([a-z/\tx\n"));
            Assert.Contains("=300  \\\\$a300 pages", result);
            // The error is read from the façade after the call, and the message quotes the bad
            // pattern.
            Assert.True(editor.RDAFillProcessErr);
            Assert.Contains("([a-z", editor.RDAFillProcessErrorMessage);
        }

        [Fact]
        public void AMissingAbbreviationsFile_IsReported()
        {
            meedit60 editor = Mrk.Editor();
            // A random name in the temp folder, which this test does not create, so the path names
            // no file.
            string missing = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Convert(editor, Book + "=300  \\\\$a300 p.", With("fAbbrev"), missing);
            Assert.True(editor.RDAFillProcessErr);
            // The error message must name the missing path.
            Assert.Contains(missing, editor.RDAFillProcessErrorMessage);
        }
    }
}
