/*
 * Checks the markup parser's static helpers for digit strings, tab-delimited files and raw MARC
 * input, writing each sample to its own temporary file.
 */
using System.IO;
using meparsemarkup;
using Xunit;

namespace meparsemarkup.Tests
{
    public class HelpersTests
    {
        static string Write(string text)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void IsNumeric_AcceptsOnlyNonEmptyDigitStrings()
        {
            Assert.True(helpers.IsNumeric("0245"));
            Assert.False(helpers.IsNumeric("24a"));
            Assert.False(helpers.IsNumeric(""));
        }

        [Fact]
        public void IsDelimited_CountsTheTabColumnsOfTheFirstLine()
        {
            // Columns come from the first line only: "a\tb\tc" gives 3, while a first line without
            // tabs gives false and 0 even though a later line has tabs.
            Assert.True(helpers.IsDelimited(Write("a\tb\tc\nd\te\n"), out int columns));
            Assert.Equal(3, columns);
            Assert.False(helpers.IsDelimited(Write("no tabs here\na\tb\n"), out columns));
            Assert.Equal(0, columns);
            Assert.False(helpers.IsDelimited(Write(""), out columns));
        }

        [Fact]
        public void IsMARC_WantsFiveLeadingDigits()
        {
            // A raw leader starting with five digits passes, but mnemonic "=LDR" text and a
            // three-character file fail.
            Assert.True(helpers.IsMARC(Write("00714cam a2200205 a 4500")));
            Assert.False(helpers.IsMARC(Write("=LDR  00714cam")));
            Assert.False(helpers.IsMARC(Write("123")));
        }
    }
}
