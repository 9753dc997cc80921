/*
 * Tests deduplication and merging of MARC records through meedit60. DedupRecords keeps the first
 * record for each key and can write the other copies to a second file. It can also compare titles
 * by similarity. Merge_MARC21_Records copies the fields chosen in Merge_Options from a source
 * record into the master record it matches on 001, 020 or title, and it returns how many records
 * matched. The overlay flags decide whether source data replaces what the master already holds.
 */
using System.IO;
using Xunit;

namespace meedit60.Tests
{
    public class DedupMergeTests
    {
        /// <summary>
        /// Builds one record from a fixed leader, the given 001 and 245 $a, with any extra lines
        /// placed between those two fields.
        /// </summary>
        static string Record(string id, string title, string more = "")
        {
            return "=LDR  00000nam  2200000 a 4500\n=001  " + id + "\n" + more + "=245  10$a" + title + "\n\n";
        }

        /// <summary>Merges source into master through the façade; result is the destination's text.</summary>
        static int Merge(string master, string source, meedit60.Merge_Options options, out string result, string identifier,
            string stype = "", bool overlay = false, double confidence = 0.7, bool overlayexisting = false)
        {
            // Source and master are written to files; the merged records go to a new temp file,
            // which is read back as the result, and the argument after identifier is always 0.
            string dest = Path.GetTempFileName();
            meedit60 editor = Mrk.Editor();
            editor.MergeOptions = options;
            int merged = editor.Merge_MARC21_Records(Mrk.Write(source), Mrk.Write(master), dest, identifier, 0, stype, overlay, null, confidence, overlayexisting);
            result = Mrk.Read(dest);
            return merged;
        }

        [Fact]
        public void DedupRecords_KeepsTheFirstOfEachControlNumber_AndSavesTheDuplicates()
        {
            string source = Mrk.Write(Record("1", "Cats.") + Record("2", "Dogs.") + Record("1", "Cats, again."));
            string dups = Path.GetTempFileName();
            // With removedups the later copy of 001 1 is counted and written to dups, and the kept
            // records stay in their order.
            string result = Mrk.Editor().DedupRecords(source, dups, "001", "", meedit60.DedupOptions.removedups, out int count);
            Assert.Equal(1, count);
            Assert.Equal(Record("1", "Cats.") + Record("2", "Dogs."), Mrk.Read(result));
            Assert.Equal(Record("1", "Cats, again."), Mrk.Read(dups));
        }

        [Fact]
        public void DedupRecords_ByFuzzyTitle_FindsNearTitlesThatAnExactMatchMisses()
        {
            string text = Record("1", "The history of cats /") + Record("2", "The histroy of cats.") + Record("3", "Dogs.");
            string none = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // Keyed on 245$a with fuzzy matching at 85, history and histroy count as one title;
            // printunique creates no duplicates file.
            string result = Mrk.Editor().DedupRecords(Mrk.Write(text), none, "001", "245$a", meedit60.DedupOptions.printunique, out int count, true, 85);
            Assert.Equal(1, count);
            Assert.Equal(Record("1", "The history of cats /") + Record("3", "Dogs."), Mrk.Read(result));
            Assert.False(File.Exists(none));
            // Without the fuzzy arguments the same two titles differ, so no duplicate is found.
            Mrk.Editor().DedupRecords(Mrk.Write(text), none, "001", "245$a", meedit60.DedupOptions.printunique, out int exact);
            Assert.Equal(0, exact);
        }

        [Fact]
        public void Merge_MARC21_Records_On001_AddsTheSelectedFieldsToTheMatchingMaster()
        {
            // Only 020 $a is selected, so the 500 is not carried over.
            string source = Record("2", "Dogs.", "=020  \\\\$a0394170660\n=500  \\\\$aNot selected.\n");
            Assert.Equal(1, Merge(Record("1", "Cats.") + Record("2", "Dogs."), source, new meedit60.Merge_Options { f020_a = true }, out string result, "001"));
            Assert.Equal(Record("1", "Cats.") + Record("2", "Dogs.", "=020  \\\\$a0394170660\n"), result);
        }

        [Theory]
        [InlineData(false, false, "$bold subtitle.", true)]
        [InlineData(true, false, "$bnew subtitle.", true)]
        [InlineData(false, true, "$bnew subtitle.", false)]
        public void Merge_On020_AddsWhatTheMasterLacks_OrOverlaysItsData(bool overlay, bool overlayexisting, string subtitle, bool edition)
        {
            // The two ISBNs differ in hyphens and the (pbk.) qualifier, yet they still match.
            string master = "=LDR  00000nam  2200000 a 4500\n=020  \\\\$a0394170660 (pbk.)\n=245  10$aCats :$bold subtitle.\n\n";
            string source = "=LDR  00000nam  2200000 a 4500\n=020  \\\\$a0-394-17066-0\n=245  10$aCats :$bnew subtitle.\n=250  \\\\$a2nd ed.\n\n";
            var options = new meedit60.Merge_Options { f245_b = true, f250_a = true };
            Assert.Equal(1, Merge(master, source, options, out string result, "020", "", overlay, 0.7, overlayexisting));
            Assert.Contains("=245  10$aCats :" + subtitle + "\n", result);
            Assert.Equal(edition, result.Contains("=250  \\\\$a2nd ed.\n"));
        }

        [Fact]
        public void Merge_OnAFuzzyTitle_UsesTheConfidence()
        {
            string master = Record("1", "The history of cats /") + Record("2", "Dogs.");
            string source = Record("9", "The histroy of cats.", "=020  \\\\$a0394170660\n");
            var options = new meedit60.Merge_Options { f020_a = true };
            // These titles match at confidence 0.85 but not at 0.95.
            Assert.Equal(1, Merge(master, source, options, out string result, "245", "fuzzy", false, 0.85));
            Assert.Equal(0, Merge(master, source, options, out result, "245", "fuzzy", false, 0.95));
        }

        [Fact]
        public void Merge_OnAnExactTitle_ComparesTheWholeTitle_AndEachSubfieldTheSpecNames()
        {
            string source = Record("9", "The cats.", "=020  \\\\$a0394170660\n");
            var options = new meedit60.Merge_Options { f020_a = true };
            // With 245 the whole title is compared without its final punctuation, so The cats.
            // matches The cats /.
            Assert.Equal(1, Merge(Record("1", "The dogs.") + Record("2", "The cats /"), source, options, out string result, "245"));
            Assert.Equal(Record("1", "The dogs.") + Record("2", "The cats /", "=020  \\\\$a0394170660\n"), result);
            // With 245ab both $a and $b must match, so the differing subtitles prevent the merge.
            Assert.Equal(0, Merge(Record("2", "The cats :$bfirst."), Record("9", "The cats :$bsecond."), options, out result, "245ab"));
        }
    }
}
