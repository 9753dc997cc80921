/*
 * Tests the data-cleaning operations of the façade: character reference conversion, parenthesis
 * repair, ISBD punctuation and smart character clean-up, coordinate conversion, call number
 * normalization and Cutter generation. Most calls take a file path and return the path of a new
 * file, with changed flags and counts as out parameters. A trailing false makes the same calls
 * take and return record text. A record with nothing to change comes out unchanged.
 */
using System.Collections;
using Xunit;

namespace meedit60.Tests
{
    public class NormalizeDataTests
    {
        const string Ldr = "=LDR  00000nam  2200000 a 4500\n";

        [Fact]
        public void ReplaceNRCNotations_ReplacesHexAndDecimalReferencesInEveryRecord()
        {
            // The first record holds two references and the second holds one, yet the count is 2,
            // so changes counts changed records rather than replaced references.
            string source = Mrk.Write(Ldr + "=245  10$aCaf&#x00E9; /$cJos&#233;.\n\n" + Ldr + "=245  10$aNa&#xEF;ve.\n=500  \\\\$aA note.\n\n");
            string result = Mrk.Editor().ReplaceNRCNotations(source, out bool changed, out int changes);
            Assert.True(changed);
            Assert.Equal(2, changes);
            Assert.Equal(Ldr + "=245  10$aCafé /$cJosé.\n\n" + Ldr + "=245  10$aNaïve.\n=500  \\\\$aA note.\n\n", Mrk.Read(result));
        }

        [Fact]
        public void ReplaceNRCNotations_LeavesAnOutOfRangeReferenceAsItIs_AndConvertsTheRest()
        {
            // 1114112 is one past the highest Unicode code point and D800 is a lone surrogate, so
            // neither can become a character; only &#233; converts.
            string bad = "=245  10$aA&#1114112;b&#xD800;c&#233;.\n";
            string result = Mrk.Editor().ReplaceNRCNotations(Mrk.Write(Ldr + bad + "\n" + Ldr + "=245  10$aCaf&#x00E9;.\n\n"), out bool changed, out int changes);
            Assert.Equal(Ldr + "=245  10$aA&#1114112;b&#xD800;cé.\n\n" + Ldr + "=245  10$aCafé.\n\n", Mrk.Read(result));
            // fixRegEx applies the same conversion to a single line of text.
            Assert.Equal("=245  10$aA&#1114112;b&#xD800;cé.\n", Mrk.Editor().fixRegEx(bad));
        }

        [Fact]
        public void ARecordWithNothingToChange_IsWrittenAsItWas()
        {
            // Two has no references, so changed is false and the output matches the input.
            string result = Mrk.Editor().ReplaceNRCNotations(Mrk.Write(Mrk.Two), out bool changed, out int changes);
            Assert.False(changed);
            Assert.Equal(0, changes);
            Assert.Equal(Mrk.Two, Mrk.Read(result));
        }

        [Fact]
        public void FixLeftRightParen_ClosesOrOpensTheUnmatchedOneInItsSubfield()
        {
            // Three cases: a ")" with no "(" in $d, a pair split over $a and $v of the 490, and a
            // "(" never closed in the 650 $a.
            string source = Mrk.Write(Ldr + "=100  1\\$aSmith, John,$d1900-1990).\n=490  0\\$a(Series ;$v3)\n" +
                "=650  \\0$aCats (Domestic.$vJuvenile literature.\n\n");
            string result = Mrk.Editor().FixLeftRightParen(source, out bool changed);
            Assert.True(changed);
            // The missing "(" goes at the start of $d, the missing ")" goes before the subfield's
            // final period, and the 490 with its pair across two subfields is left as it was.
            Assert.Equal(Ldr + "=100  1\\$aSmith, John,$d(1900-1990).\n=490  0\\$a(Series ;$v3)\n" +
                "=650  \\0$aCats (Domestic).$vJuvenile literature.\n\n", Mrk.Read(result));
        }

        [Fact]
        public void FixLeftRightParen_OnAMissingFile_ReturnsNothingAndSetsLastError()
        {
            var editor = Mrk.Editor();
            // For a path that cannot exist the call returns "", changed stays false and LastError
            // names the file.
            Assert.Equal("", editor.FixLeftRightParen("/nonexistent/none.mrk", out bool changed));
            Assert.False(changed);
            Assert.Contains("none.mrk", editor.LastError);
        }

        [Fact]
        public void CleanISBDCharaters_AppliesEachTagsRule_OrTheDefaultRuleToEveryField()
        {
            // Rules keyed by tag: the 245 rule is a regular expression that drops a blank-led ":"
            // or "/" just before a subfield delimiter; the 300 rule is plain text that removes "
            // ;".
            var rules = new Hashtable
            {
                ["245"] = new meedit60.ISBD_Options { IsRegEx = true, spattern = @"\s+[:/](?=\$)", sreplacement = "" },
                ["300"] = new meedit60.ISBD_Options { spattern = " ;", sreplacement = "" },
            };
            // The 500 has no rule of its own.
            string text = Ldr + "=245  10$aTitle :$bsub /$cAnn Author.\n=300  \\\\$a10 p. ;$c24 cm.\n=500  \\\\$aA note /$5x\n\n";
            string result = Mrk.Editor().CleanISBDCharaters(Mrk.Write(text), rules, out bool changed, out int changes);
            Assert.True(changed);
            // Within this one record, changes counts changed fields: the 245 and the 300; the
            // 500's " /" stays.
            Assert.Equal(2, changes);
            Assert.Equal(Ldr + "=245  10$aTitle$bsub$cAnn Author.\n=300  \\\\$a10 p.$c24 cm.\n=500  \\\\$aA note /$5x\n\n", Mrk.Read(result));

            // An empty table applies the default rule to every field; it also strips the 500's "
            // /", so three fields change.
            result = Mrk.Editor().CleanISBDCharaters(text, new Hashtable(), out changed, out changes, false);
            Assert.Equal(3, changes);
            Assert.Equal(Ldr + "=245  10$aTitle$bsub$cAnn Author.\n=300  \\\\$a10 p.$c24 cm.\n=500  \\\\$aA note$5x\n\n", result);
        }

        [Fact]
        public void CleanSmartCharaters_UsesTheDefaults_OrTheGivenMapping()
        {
            // Curly quotes, an em dash, a curly apostrophe and an ellipsis, all in one field.
            string text = Ldr + "=245  10$a\u201CQuoted\u201D title \u2014 it\u2019s\u2026\n\n";
            string result = Mrk.Editor().CleanSmartCharaters(Mrk.Write(text), new Hashtable(), out bool changed, out int changes);
            Assert.True(changed);
            Assert.Equal(1, changes);
            // The defaults give straight quotes, "--" for the em dash, "'" for the apostrophe and
            // three periods for the ellipsis.
            Assert.Equal(Ldr + "=245  10$a\"Quoted\" title -- it's...\n\n", Mrk.Read(result));

            // A non-empty table is used in place of the defaults: only the em dash changes, to
            // "-", and the quotes, apostrophe and ellipsis stay.
            result = Mrk.Editor().CleanSmartCharaters(text, new Hashtable { ["\u2014"] = "-" }, out changed, out changes, false);
            Assert.Equal(Ldr + "=245  10$a\u201CQuoted\u201D title - it\u2019s\u2026\n\n", result);
        }

        [Fact]
        public void ConvertToDecimalDegrees_ConvertsTheCoordinatesOf034()
        {
            // Each value is hemisphere, degrees, minutes and seconds: W1233000 is W 123 degrees 30
            // minutes, 123 + 30/60 = 123.5, and west makes it negative.
            string source = Mrk.Write(Ldr + "=034  1\\$aa$dW1233000$eW1220000$fN0480000$gN0473000\n\n");
            string result = Mrk.Editor().ConvertToDecimalDegrees(source, "034$d$e$f$g", out int count);
            Assert.Equal(1, count);
            // Results carry a sign, three integer digits and six decimals.
            Assert.Equal(Ldr + "=034  1\\$aa$d-123.500000$e-122.000000$f+048.000000$g+047.500000\n\n", Mrk.Read(result));
        }

        [Fact]
        public void ConvertToDecimalDegrees_ConvertsSecondsAndHemisphere_OnlyInTheNamedSubfields()
        {
            // S0353030 gives 35 + 35/60 + 30/3600 = 35.508333, negative for south; N0000015.5
            // gives 15.5/3600 = 0.004306. $e is not named, the already-decimal $g is left as is,
            // and the 255 is untouched.
            string text = Ldr + "=034  1\\$aa$dS0353030$eE0100000$fN0000015.5$gE079.533265\n=255  \\\\$aW1230000\n\n";
            string result = Mrk.Editor().ConvertToDecimalDegrees(text, "034$d$f$g", out int count, false);
            Assert.Equal(1, count);
            Assert.Equal(Ldr + "=034  1\\$aa$d-035.508333$eE0100000$f+000.004306$gE079.533265\n=255  \\\\$aW1230000\n\n", result);
        }

        [Fact]
        public void NormalizeLC_SplitsTheCallNumberIntoClassAndCutter()
        {
            // A lower-case 050 with spaces, an 090 already split into $a and $b, and an 050 with
            // no Cutter.
            string source = Mrk.Write(Ldr + "=050  00$aqa 76.73 .j38 1999\n=090  \\\\$aqa76.73.C15$bS65\n\n" + Ldr + "=050  00$aPS3545\n\n");
            string result = Mrk.Editor().NormalizeLC(ref source);
            // The 050 is upper-cased, its spaces are dropped, and the text from the Cutter's
            // period on moves to $b; the 090 and the Cutter-less 050 come back unchanged.
            Assert.Equal(Ldr + "=050  00$aQA76.73$b.J38 1999\n=090  \\\\$aqa76.73.C15$bS65\n\n" + Ldr + "=050  00$aPS3545\n\n", Mrk.Read(result));
        }

        [Fact]
        public void NormalizeMicrolif_SplitsThe092CallNumberIntoClassAndAuthorLetters()
        {
            // 092 $a is split at the space: the class (FIC or the number) stays in $a, the author
            // letters go upper-cased into $b, and the 050 is untouched.
            string source = Mrk.Write(Ldr + "=092  \\\\$afic smi\n\n" + Ldr + "=092  \\\\$a599.4 smi\n=050  00$aqa 76\n\n");
            string result = Mrk.Editor().NormalizeMicrolif(ref source);
            Assert.Equal(Ldr + "=092  \\\\$aFIC$bSMI\n\n" + Ldr + "=092  \\\\$a599.4$bSMI\n=050  00$aqa 76\n\n", Mrk.Read(result));
        }

        [Fact]
        public void GenerateCutter_AddsTheLCCutterOfTheMainEntry_OrOfTheTitleWithoutA1xx()
        {
            // Smith gives S65, added as $b.S65 before $5. With no 1xx the title is used with its
            // four nonfiling characters skipped, so "cat" gives C38. A record without an 090 is
            // left alone.
            string source = Mrk.Write(Ldr + "=090  \\\\$aQA76.73$5x\n=100  1\\$aSmith, John.\n\n" +
                Ldr + "=090  \\\\$aPZ8.3\n=245  14$aThe cat in the hat.\n\n" + Ldr + "=245  10$aNo call number.\n\n");
            string result = Mrk.Editor().GenerateCutter(ref source, "090");
            Assert.Equal(Ldr + "=090  \\\\$aQA76.73$b.S65$5x\n=100  1\\$aSmith, John.\n\n" +
                Ldr + "=090  \\\\$aPZ8.3$b.C38\n=245  14$aThe cat in the hat.\n\n" + Ldr + "=245  10$aNo call number.\n\n", Mrk.Read(result));
        }

        [Fact]
        public void GenerateCutter_TitleOverride_AndAnExistingCutterReplacedOnlyIfAsked()
        {
            string text = Ldr + "=090  \\\\$aQL737$b.X1\n=100  1\\$aSmith, John.\n=245  10$aZebras /\n\n";
            var editor = Mrk.Editor();
            // With a Cutter already in $b, nothing changes unless ReplaceIfFound is set; null
            // options leave it unset.
            Assert.Equal(text, editor.GenerateCutter(ref text, "=090", true, meedit60.CutterTypes.lc, null, false));
            string result = editor.GenerateCutter(ref text, "=090", true, meedit60.CutterTypes.lc, new Hashtable { ["ReplaceIfFound"] = true }, false);
            // Z43 comes from the title "Zebras", not from the 100 "Smith", so the true argument
            // makes the title override the main entry.
            Assert.Equal(text.Replace("$b.X1", "$b.Z43"), result);
        }

        [Fact]
        public void GenerateCutter_Sanborn3_TakesTheTableRowAtOrBeforeTheName()
        {
            string text = Ldr + "=092  \\\\$a823.8\n=100  1\\$aDickens, Charles,$d1812-1870.\n\n" + Ldr + "=092  \\\\$a813.52\n=100  1\\$aHemingway.\n\n" +
                Ldr + "=092  \\\\$a823.914\n=100  1\\$aAdams, Richard.\n\n";
            // Sanborn Cutters go into $b with no period; the Adams record gets no $b at all.
            string result = Mrk.Editor().GenerateCutter(ref text, "092", false, meedit60.CutterTypes.sanborn3, null, false);
            Assert.Equal(text.Replace("$a823.8\n", "$a823.8$bD548\n").Replace("$a813.52\n", "$a813.52$bH488\n"), result);
        }

        [Fact]
        public void Cutter_FollowsTheLCTableForEachKindOfInitial()
        {
            var editor = Mrk.Editor();
            // Initial S then m gives 6, and the third letter i gives 5: S65.
            Assert.Equal("S65", editor.cutter("Smith, John"));
            Assert.Equal("S23", editor.cutter("Scanlon"));
            Assert.Equal("S37", editor.cutter("Schreiber"));
            Assert.Equal("A94", editor.cutter("Ayers"));
            // The accent on the initial is ignored, so Éluard files under E.
            Assert.Equal("E48", editor.cutter("Éluard"));
            // Qu names and other Q names take different rows of the table.
            Assert.Equal("Q56", editor.cutter("Quinn"));
            Assert.Equal("Q23", editor.cutter("Qadduri"));
            // The second argument sets the number of digits after the letter: 3 gives three, 1
            // gives one.
            Assert.Equal("C367", editor.cutter("Campbell", 3));
            Assert.Equal("A3", editor.cutter("Adams", 1));
            // A name that starts with a digit gets no Cutter.
            Assert.Equal("", editor.cutter("1999"));
        }
    }
}
