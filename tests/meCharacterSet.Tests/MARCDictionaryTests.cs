using meCharacterSet;
using Xunit;

namespace meCharacterSet.Tests
{
    public class MARCDictionaryTests
    {
        // MARC-8 text arrives with each byte as one code page 1252 character.
        static string Bytes(params int[] values)
        {
            var chars = new byte[values.Length];
            for (int i = 0; i < values.Length; i++) chars[i] = (byte)values[i];
            return System.Text.Encoding.GetEncoding(1252).GetString(chars);
        }

        [Fact]
        public void MARC8UTF8_PutsTheAnselDiacriticAfterItsBaseLetter()
        {
            var dictionary = new MARCDictionary();
            Assert.Equal("Cafe\u0301 \u0141o\u0301dz\u0301", dictionary.MARC8UTF8("Caf" + Bytes(0xE2) + "e " + Bytes(0xA1) + Bytes(0xE2) + "od" + Bytes(0xE2) + "z"));
            // Two marks before one letter keep their order after it.
            Assert.Equal("a\u0301\u0323", dictionary.MARC8UTF8(Bytes(0xE2, 0xF2) + "a"));
        }

        [Fact]
        public void Escapes_SwitchTheG0Set()
        {
            var dictionary = new MARCDictionary();
            // ESC ( N: basic Cyrillic; ESC s: back to ASCII.
            Assert.Equal("аб AB", dictionary.MARC8UTF8(Bytes(0x1B) + "(NAB" + Bytes(0x1B) + "s AB"));
            // ESC g: Greek symbols; ESC b and ESC p: subscripts and superscripts.
            Assert.Equal("β₁²", dictionary.MARC8UTF8(Bytes(0x1B) + "gb" + Bytes(0x1B) + "b1" + Bytes(0x1B) + "p2"));
            // ESC $ 1: the three-byte East Asian set.
            Assert.Equal("一x", dictionary.MARC8UTF8(Bytes(0x1B) + "$1!0!" + Bytes(0x1B) + "(Bx"));
        }

        [Fact]
        public void AnUnmappedOrCutEastAsianCode_IsSkipped_AndTheRestConverted()
        {
            var dictionary = new MARCDictionary();
            Assert.Equal("x", dictionary.MARC8UTF8(Bytes(0x1B) + "$1!!!" + Bytes(0x1B) + "(Bx"));
            // A code cut short by the end of the text.
            Assert.Equal("一", dictionary.MARC8UTF8(Bytes(0x1B) + "$1!0!!"));
        }
    }
}
