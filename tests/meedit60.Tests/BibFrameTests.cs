/*
 * Checks the linked-data parts of meedit60. These include reading the shipped rules file into a
 * Hashtable keyed by tag, loading the vocabulary collections, and BuildLinks, which appends a $0
 * URI to headings the vocabulary service knows. The rules are copied with the id.loc.gov
 * authorities address replaced by a local address. A server started from VocabService.exe on port
 * 8751 answers there. With no server running, BuildLinks returns the text unchanged and records
 * the failure in LastError.
 */
using System.Collections;
using System.IO;
using melinked_data.resolve_element;
using Tests.Shared;
using Xunit;

namespace meedit60.Tests
{
    public class BibFrameTests
    {
        const string Local = "http://127.0.0.1:8751/";

        /// <summary>
        /// Record 1 holds a 100 with $e, a 650 with $x, a 650 with second indicator 7 and source
        /// fast, and a 700; record 2's 100 already carries a $0 and its 650 repeats Dogs.
        /// </summary>
        const string Records =
            "=LDR  00000nam  2200000 a 4500\n=001  1\n=100  1\\$aTwain, Mark,$d1835-1910,$eauthor.\n=245  10$aThe adventures /$cMark Twain.\n" +
            "=650  \\0$aCats$xBehavior.\n=650  \\7$aDogs.$2fast\n=700  1\\$aNobody, Anne.\n\n" +
            "=LDR  00000nam  2200000 a 4500\n=001  2\n=100  1\\$aAusten, Jane,$d1775-1817.$0" + Local + "names/n2\n=650  \\0$aDogs.\n\n";

        /// <summary>The shipped rules, with the vocabularies at the stand-in's address.</summary>
        static Hashtable LocalRules()
        {
            string path = Path.GetTempFileName();
            // Only the address prefix changes, so the collection paths such as names/ and
            // subjects/ still follow it.
            File.WriteAllText(path, File.ReadAllText(Mrk.Editor().ReturnInternalRulesFile()).Replace("https://id.loc.gov/authorities/", Local));
            return new Hashtable { ["rules"] = path };
        }

        [Fact]
        public void BuildLinks_AddsTheUriOfEachHeadingTheVocabularyHolds()
        {
            var editor = Mrk.Editor();
            string message = null;
            // The last status message is kept so the count that BuildLinks reports can be checked.
            editor.UpdateStatus += (sender, e) => message = ((meedit60)sender).internal_update_message;
            string result;
            using (new StandInServer("VocabService.exe", "8751"))
                result = editor.BuildLinks(Mrk.Write(Records), "", LocalRules());
            // Three links are expected: the 100 and the $xBehavior 650 of record 1, and the
            // second-indicator-0 Dogs 650 of record 2. The fast 650, the 700 and the 100 that
            // already has a $0 stay unchanged.
            Assert.Equal(Records
                .Replace("$eauthor.", "$eauthor.$0" + Local + "names/n1")
                .Replace("$xBehavior.", "$xBehavior.$0" + Local + "subjects/sh2")
                .Replace("\\0$aDogs.", "\\0$aDogs.$0" + Local + "subjects/sh3"), Mrk.Read(result));
            Assert.Equal("Links added: 3", message);
            Assert.Equal("", editor.LastError);
        }

        [Fact]
        public void BuildLinks_WithTheServiceDown_LeavesTheHeadingsAndGoesOn()
        {
            var editor = Mrk.Editor();
            string text = Mrk.Two.Replace("\n", System.Environment.NewLine);
            // This false overload takes and returns text, which comes back identical to the input.
            Assert.Equal(text, editor.BuildLinks(text, "", LocalRules(), false));
            Assert.StartsWith("No link for Cats: ", editor.LastError);
        }

        [Fact]
        public void LoadRules_ReadsTheShippedRulesFileByTag()
        {
            var editor = Mrk.Editor();
            Hashtable byPath = null, byDefault = new Hashtable();
            editor.LoadRules(editor.ReturnInternalRulesFile(), ref byPath);
            editor.LoadRules("", ref byDefault);
            // The shipped file holds seven tags, and an empty path loads the same tags.
            Assert.Equal(7, byPath.Count);
            Assert.Equal(byPath.Keys, byDefault.Keys);
            var rule = (Hashtable)byPath["650"];
            Assert.Equal(new[] { "avxyz", "subjects", "0", "0" }, new[] { rule["subfields"], rule["vocab"], rule["uri"], rule["ind2"] });
            Assert.Equal("names", ((Hashtable)byPath["700"])["vocab"]);
            // The 700 rule has no ind2 entry, while the 650 rule asks for second indicator 0.
            Assert.Null(((Hashtable)byPath["700"])["ind2"]);
        }

        [Fact]
        public void LoadCollections_FastGivesTheAddressesElseTheServices()
        {
            var editor = Mrk.Editor();
            Hashtable fast = null, full = null;
            // The fast loader maps each collection name to its address string; the full loader
            // maps it to a LinkResolverService with a name, an address and a label query, giving
            // two collections.
            editor.FastLoadCollectionsRules("", ref fast);
            editor.LoadCollectionsRules("", ref full);
            Assert.Equal("https://id.loc.gov/authorities/subjects/", fast["subjects"]);
            var names = (LinkResolverService)full["names"];
            Assert.Equal(new[] { "names", "https://id.loc.gov/authorities/names/", "label/{0}" }, new[] { names.Name, names.Url, names.Query });
            Assert.Equal(2, full.Count);
        }

        [Fact]
        public void GetVocabService_NamesAServiceOfTheShippedRules()
        {
            var editor = Mrk.Editor();
            Assert.Equal("https://id.loc.gov/authorities/subjects/", editor.GetVocabService("subjects").Url);
            Assert.Null(editor.GetVocabService("genres"));
            Assert.Equal("No vocabulary service named genres", editor.LastError);
        }
    }
}
