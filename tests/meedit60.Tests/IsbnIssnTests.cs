/*
 * Checks the ISBN and ISSN validators on good numbers and on ones with a wrong check digit, a
 * misplaced X, a short length or a 13-digit number outside 978 and 979; hyphens, spaces and a
 * lower-case x are accepted.
 */
using Xunit;

namespace meedit60.Tests
{
    public class IsbnIssnTests
    {
        [Fact]
        public void TryValidateISBN_ChecksTheCheckDigitOfBothForms()
        {
            var editor = Mrk.Editor();
            // ISBN-10 weights the digits 10 down to 2: 0x10+3x9+0x8+6x7+4x6+0x5+6x4+1x3+5x2 = 130,
            // 130 mod 11 = 9, and 11-9 gives check digit 2.
            Assert.True(editor.TryValidateISBN("0-306-40615-2"));
            Assert.True(editor.TryValidateISBN("0 8044 2957 x"));
            // ISBN-13 weights alternate 1 and 3: the first twelve digits sum to 93, and 10-3 gives
            // check digit 7.
            Assert.True(editor.TryValidateISBN("978-0-306-40615-7"));
            Assert.False(editor.TryValidateISBN("0-306-40615-3"));
            Assert.False(editor.TryValidateISBN("978-0-306-40615-2"));
            Assert.False(editor.TryValidateISBN("0-306-4061X-2"));
            // This 13-digit number's check digit is correct, yet it does not begin 978 or 979 and
            // is rejected.
            Assert.False(editor.TryValidateISBN("4006381333931"));
        }

        [Fact]
        public void TryValidateISSN_ChecksTheCheckDigit()
        {
            var editor = Mrk.Editor();
            // ISSN weights 8 down to 2: 0x8+3x7+7x6+8x5+5x4+9x3+5x2 = 160, 160 mod 11 = 6, and
            // 11-6 gives check digit 5.
            Assert.True(editor.TryValidateISSN("0378-5955"));
            Assert.True(editor.TryValidateISSN("2434 561x"));
            Assert.False(editor.TryValidateISSN("0378-5954"));
            Assert.False(editor.TryValidateISSN("0378-595"));
        }
    }
}
