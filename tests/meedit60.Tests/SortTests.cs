/*
 * Tests the field sorts within a record and the record sorts by title, author, control number or
 * reverse order. Field sorts take and return record text, while record sorts take a file path and
 * return the path of the sorted file. Order reads that file back as the 001 values in file order,
 * joined into one string, so "321" means records 3, 2 and 1.
 */
using System;
using System.Linq;
using Xunit;

namespace meedit60.Tests
{
    public class SortTests
    {
        const string L = "=LDR  00000nam  2200000 a 4500\n";

        static string Text(string s) { return s.Replace(Environment.NewLine, "\n"); }

        static string Rec(string id, string fields) { return L + "=001  " + id + "\n" + fields + "\n\n"; }

        [Fact]
        public void SortFields_PutsTheFieldsInTagOrderLeaderFirst()
        {
            // The leader is last and the fields are scrambled; the sort puts LDR first and then
            // the tags in order, keeping the two 500s in their original order.
            string source = "=650  \\0$aCats.\n=245  10$aTitle.\n=001  1\n=500  \\\\$aOne.\n" + L + "=500  \\\\$aTwo.\n";
            string result = Text(Mrk.Editor().SortFields(ref source, false, false, false));
            Assert.Equal(L + "=001  1\n=245  10$aTitle.\n=500  \\\\$aOne.\n=500  \\\\$aTwo.\n=650  \\0$aCats.\n\n", result);
        }

        [Fact]
        public void SortFields_Files880sByTheirLinkedTag()
        {
            // Each 880 points by $6 to its field (245-01, 100-02), and each of those points back.
            string source = L + "=880  10$6245-01$aB880\n=880  1\\$6100-02$aA880\n=245  10$6880-01$aTitle\n=100  1\\$6880-02$aAuthor\n=500  \\\\$aNote\n";
            // With only the first flag set, the 880s stay together after the other tags, in the
            // order of their linked tags: the 100's 880 comes before the 245's.
            string sorted = Text(Mrk.Editor().SortFields(ref source, true, false, false));
            Assert.Contains("=500  \\\\$aNote\n=880  1\\$6100-02$aA880\n=880  10$6245-01$aB880\n", sorted);
            // With both flags set, each 880 is filed straight after the field it links to.
            string interfiled = Text(Mrk.Editor().SortFields(ref source, true, true, false));
            Assert.Equal(L + "=100  1\\$6880-02$aAuthor\n=880  1\\$6100-02$aA880\n=245  10$6880-01$aTitle\n=880  10$6245-01$aB880\n=500  \\\\$aNote\n\n", interfiled);
        }

        [Fact]
        public void SortCustomFields_FollowsTheGivenTagOrder()
        {
            string source = Mrk.Two;
            // 6xx matches the 650; listed tags come first in the given order, and the rest follow
            // in their old order after the leader.
            string[] order = { "6xx", "245" };
            string result = Text(Mrk.Editor().SortCustomFields(ref source, ref order));
            Assert.StartsWith(L + "=650  \\0$aCats.\n=245  10$aFirst title /$cAnn Author.\n=001  1\n\n" + L + "=245  10$aSecond title.\n=001  2\n=500", result);
        }

        [Fact]
        public void Sort0xxFields_SortsOnlyThe0xxFieldsInTheirPlaces()
        {
            // Only the 0xx fields are reordered, within the slots they already hold: 035, 020 and
            // 001 in slots 1, 3 and 4 become 001, 020 and 035, while 245 and 100 keep their
            // places.
            string source = L + "=035  \\\\$a(x)1\n=245  10$aTitle.\n=020  \\\\$a1\n=001  1\n=100  1\\$aAuthor.\n";
            string result = Text(Mrk.Editor().Sort0xxFields(ref source, false));
            Assert.Equal(L + "=001  1\n=245  10$aTitle.\n=020  \\\\$a1\n=035  \\\\$a(x)1\n=100  1\\$aAuthor.\n\n", result);
        }

        static string Order(string result)
        {
            // Keeps each =001 line, strips the six-character "=001  " prefix and concatenates the
            // ids.
            return string.Concat(Mrk.Read(result).Split('\n').Where(l => l.StartsWith("=001")).Select(l => l.Substring(6)));
        }

        [Fact]
        public void SortByTitle_PassesOverTheNonfilingCharactersAndCanSortDescending()
        {
            // The 245 second indicator counts nonfiling characters: 4 skips "The " and 2 skips "A
            // ".
            string source = Mrk.Write(Rec("1", "=245  04$aThe apple.") + Rec("2", "=245  00$aMoon.") + Rec("3", "=245  12$aA zebra."));
            // Without the flag the full titles sort: "A zebra", "Moon", "The apple".
            Assert.Equal("321", Order(Mrk.Editor().SortByTitle(ref source, "245")));
            // With it the keys are apple, Moon and zebra.
            Assert.Equal("123", Order(Mrk.Editor().SortByTitle(ref source, "245", true)));
            // The second true reverses that order.
            Assert.Equal("321", Order(Mrk.Editor().SortByTitle(ref source, "245", true, true)));
            // In a 130 the first indicator counts the nonfiling characters.
            source = Mrk.Write(Rec("1", "=130  4\\$aThe apple.") + Rec("2", "=130  0\\$aMoon."));
            // Skipping four characters of "The apple." puts it before "Moon.".
            Assert.Equal("12", Order(Mrk.Editor().SortByTitle(ref source, "130", true)));
        }

        [Fact]
        public void SortByTitle_ReadsNoNonfilingCharactersInATagThatHasNone()
        {
            // Skipping three characters would give "213"; "231" shows that the whole titles
            // Aardvarks, About moles and Bears are compared.
            string source = Mrk.Write(Rec("1", "=246  13$aBears.") + Rec("2", "=246  13$aAardvarks.") + Rec("3", "=246  13$aAbout moles."));
            Assert.Equal("231", Order(Mrk.Editor().SortByTitle(ref source, "246", true)));
        }

        [Fact]
        public void SortByTitleAndSortByAuthor_LeaveTheLinkageSubfieldsOutOfTheKey()
        {
            // Record 1's 100 and 245 begin with $6 and $8; had "880-01..." entered the key, its
            // digits would sort before "Adams" and give "12".
            string source = Mrk.Write(Rec("1", "=100  1\\$6880-01$81\\c$aZed, Ann.\n=245  14$6880-02$aThe zebra book.") + Rec("2", "=100  1\\$aAdams, Bob.\n=245  00$aMoon."));
            Assert.Equal("21", Order(Mrk.Editor().SortByTitle(ref source, "245", true)));
            Assert.Equal("21", Order(Mrk.Editor().SortByAuthor(ref source, "100", "245")));
        }

        [Fact]
        public void ReverseOrder_WritesTheRecordsLastToFirst()
        {
            string source = Mrk.Write(Rec("1", "") + Rec("2", "") + Rec("3", ""));
            // true reverses the records; false keeps them in file order.
            Assert.Equal("321", Order(Mrk.Editor().ReverseOrder(ref source, true)));
            Assert.Equal("123", Order(Mrk.Editor().ReverseOrder(ref source, false)));
        }

        [Fact]
        public void SortByControlNumber_PutsTheNumbersByValueBeforeTheOthersInTextOrder()
        {
            // Numeric ids sort by value, 9, 10 and 11 (from "011"), ahead of "009a", which has a
            // letter.
            string source = Mrk.Write(Rec("10", "") + Rec("9", "") + Rec("009a", "") + Rec("011", ""));
            Assert.Equal("910011009a", Order(Mrk.Editor().SortByControlNumber(ref source, "001")));
            // 1a and 1b come after the numbers 2, 9, 10 and 100, in text order; the reversed input
            // below sorts the same way.
            source = Mrk.Write(Rec("10", "") + Rec("1a", "") + Rec("9", "") + Rec("2", "") + Rec("100", "") + Rec("1b", ""));
            Assert.Equal("29101001a1b", Order(Mrk.Editor().SortByControlNumber(ref source, "001")));
            source = Mrk.Write(Rec("1b", "") + Rec("100", "") + Rec("2", "") + Rec("9", "") + Rec("1a", "") + Rec("10", ""));
            Assert.Equal("29101001a1b", Order(Mrk.Editor().SortByControlNumber(ref source, "001")));
        }

        [Fact]
        public void SortByAuthor_SortsByAuthorThenTitleAndFilesARecordWithoutAuthorUnderItsTitle()
        {
            string source = Mrk.Write(Rec("1", "=100  1\\$aSmith, Ann.\n=245  10$aZoo.") + Rec("2", "=100  1\\$aSmith, Ann.\n=245  14$aThe ark.") +
                Rec("3", "=245  00$aRivers.") + Rec("4", "=110  2\\$aBoard.\n=245  10$aYears."));
            // "1xx" takes both the 100s and the 110. Keys: Board (4), Rivers (3) with no 1xx, then
            // Smith, Ann split by title with nonfiling skipped, ark (2) before Zoo (1).
            Assert.Equal("4321", Order(Mrk.Editor().SortByAuthor(ref source, "1xx", "245")));
        }
    }
}
