/*
 * Tests that BuildNewField fills a field pattern with values taken from each record. The Mrk
 * helpers write the input to a temporary .mrk file, run a façade that has a status subscriber, and
 * read the result back with \n newlines. Each test starts from one option table and changes only
 * the keys it exercises: the pattern, the placeholder list, escaping, and the three flags that
 * decide which records get the new field. The out count is checked against how many records
 * received a field.
 */
using System.Collections;
using Xunit;

namespace meedit60.Tests
{
    public class BuildNewFieldTests
    {
        /// <summary>
        /// Placeholders in braces name a tag, or a tag and subfield, and proxyParams lists the same
        /// expressions. With isEscaped false, values are inserted as they stand, so a space in
        /// 245$a stays a space in the URL.
        /// </summary>
        static Hashtable Options(bool replaceIfFound, bool alwaysAdd, bool ifNotPresent) => new Hashtable
        {
            { "pattern", "=856  40$uhttp://example.org/{001}?t={245$a}" }, { "proxyParams", new ArrayList { "001", "245$a" } },
            { "ReplaceIfFound", replaceIfFound }, { "AlwayAdd", alwaysAdd }, { "ifNotPresent", ifNotPresent }, { "isEscaped", false }
        };

        [Fact]
        public void BuildNewField_FillsThePatternFromEachRecord_FromAFileOrText()
        {
            // Given a path, the call returns the path of a new file. Each record gets an 856 after
            // its last field, with {001} becoming 1 or 2 and {245$a} the subfield text, trailing
            // punctuation included.
            string result = Mrk.Editor().BuildNewField(Mrk.Write(Mrk.Two), Options(false, true, false), out int count);
            Assert.Equal(2, count);
            Assert.Contains("=650  \\0$aCats.\n=856  40$uhttp://example.org/1?t=First title /\n", Mrk.Read(result));
            Assert.Contains("=856  40$uhttp://example.org/2?t=Second title.\n", Mrk.Read(result));

            // A final false makes the first argument the text itself, so the returned text must
            // match the file result once platform newlines are mapped back to \n.
            string text = Mrk.Editor().BuildNewField(Mrk.Two.Replace("\n", System.Environment.NewLine), Options(false, true, false), out count, false);
            Assert.Equal(Mrk.Read(result), text.Replace(System.Environment.NewLine, "\n"));
        }

        [Fact]
        public void BuildNewField_TakesTheLastLine_OfAFileWithoutAFinalBlankLine()
        {
            // This record ends with a single newline and no blank line, so only the end of the
            // file closes it; the 856 must still be added after its 245.
            string source = Mrk.Write("=LDR  00000nam  2200000 a 4500\n=001  r2\n=245  10$aCats.\n");
            string result = Mrk.Read(Mrk.Editor().BuildNewField(source, Options(false, true, false), out int count));
            // The output closes the record with a blank line even though the input had none.
            Assert.EndsWith("=245  10$aCats.\n=856  40$uhttp://example.org/r2?t=Cats.\n\n", result);
        }

        [Fact]
        public void BuildNewField_PassesAnEmptySubfield_TransformsAChosenSubfieldBeforeEscapingIt_AndKeepsItWhenATransformFails()
        {
            // "$$" leaves an empty subfield before $c; the transform after substring(...) applies.
            string source = Mrk.Write(Mrk.Two.Replace("/$cAnn", "/$$cAnn"));
            Hashtable options = Options(false, true, false);
            // For "First title /", substring(0,12) gives "First title " and trim(" ") drops the
            // trailing space. Escaping then turns the inner space into %20. The second record has
            // no $c, so ?c= stays empty.
            options["pattern"] = "=856  40$u{245$a.substring(0,12).trim(\" \")}?c={245$c}";
            options["proxyParams"] = new ArrayList { "245$a.substring(0,12).trim(\" \")", "245$c" };
            options["isEscaped"] = true;
            string result = Mrk.Read(Mrk.Editor().BuildNewField(source, options, out int count));
            Assert.Equal(2, count);
            Assert.Contains("=856  40$uFirst%20title?c=Ann%20Author.\n", result);
            Assert.Contains("=856  40$uSecond%20title?c=\n", result);

            // substring(0,20) asks for more characters than "First title /" holds; the test
            // expects the whole subfield text back.
            options["pattern"] = "=856  40$u{245$a.substring(0,20)}";
            options["proxyParams"] = new ArrayList { "245$a.substring(0,20)" };
            options["isEscaped"] = false;
            Assert.Contains("=856  40$uFirst title /\n", Mrk.Read(Mrk.Editor().BuildNewField(source, options, out count)));
        }

        [Fact]
        public void BuildNewField_IfNotPresent_SkipsRecordsThatHaveTheField_AndReplaceIfFoundReplacesIt()
        {
            // The second record's 500 becomes an 856, so one record has the field and the other
            // does not.
            string source = Mrk.Write(Mrk.Two.Replace("=500  \\\\$aA note.", "=856  40$uold"));
            // With only ifNotPresent set, the record that already has an 856 is skipped and keeps
            // its old field, so the count is 1.
            string added = Mrk.Read(Mrk.Editor().BuildNewField(source, Options(false, false, true), out int count));
            Assert.Equal(1, count);
            Assert.Contains("=856  40$uold", added);

            // With only ReplaceIfFound set, the old 856 is replaced by the filled pattern; the
            // record without an 856 is not counted, so the count is again 1.
            string replaced = Mrk.Read(Mrk.Editor().BuildNewField(source, Options(true, false, false), out count));
            Assert.Equal(1, count);
            Assert.DoesNotContain("$uold", replaced);
            Assert.Contains("=856  40$uhttp://example.org/2?t=Second title.", replaced);
        }
    }
}
