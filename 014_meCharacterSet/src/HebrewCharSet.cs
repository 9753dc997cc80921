/*
 * Maps single-byte codes to Unicode strings through one 256-slot table that is built in the
 * constructor and only read afterwards. Lookup checks that the input is one character and then
 * indexes the table by its byte value. Combining performs the same check and always returns false.
 * Each code set in 0x21–0x7D has a twin at the same value plus 0x80 with the same string, so input
 * with or without the high bit gives one result.
 */
using Microsoft.VisualBasic;
namespace meCharacterSet
{
	internal partial class HebrewCharSet : _ICharSet
	{
		/// <summary>
		/// Indexed by byte value. Entries the initializer doesn't assign keep whatever LoadArray
		/// stored.
		/// </summary>
		private string[] arrMarc2Unicode;
		private void Class_Initialize_Renamed()
		{
			// Must run first, because the assignments below overwrite whatever it put at their
			// indices.
			CharSetUtil.LoadArray(ref arrMarc2Unicode, 255);

			// Most punctuation and digits map to themselves; for example, '!' (0x21) returns "!".
			// Only the two quote marks and '-' become other code points.
			arrMarc2Unicode[(int)'!' ] = "\u0021";
			// Not an identity mapping: '"' (0x22) maps to U+05F4.
			arrMarc2Unicode[(int)'\"' ] = "\u05f4";
			arrMarc2Unicode[(int)'#' ] = "\u0023";
			arrMarc2Unicode[(int)'$' ] = "\u0024";
			arrMarc2Unicode[(int)'%' ] = "\u0025";
			arrMarc2Unicode[(int)'&' ] = "\u0026";
			arrMarc2Unicode[(int)'\'' ] = "\u05f3";
			arrMarc2Unicode[(int)'(' ] = "\u0028";
			arrMarc2Unicode[(int)')' ] = "\u0029";
			arrMarc2Unicode[(int)'*' ] = "\u002a";
			arrMarc2Unicode[(int)'+' ] = "\u002b";
			arrMarc2Unicode[(int)',' ] = "\u002c";
			// '-' (0x2D) maps to U+05BE rather than to itself.
			arrMarc2Unicode[(int)'-' ] = "\u05be";
			arrMarc2Unicode[(int)'.' ] = "\u002e";
			arrMarc2Unicode[(int)'/' ] = "\u002f";
			arrMarc2Unicode[(int)'0' ] = "\u0030";
			arrMarc2Unicode[(int)'1' ] = "\u0031";
			arrMarc2Unicode[(int)'2' ] = "\u0032";
			arrMarc2Unicode[(int)'3' ] = "\u0033";
			arrMarc2Unicode[(int)'4' ] = "\u0034";
			arrMarc2Unicode[(int)'5' ] = "\u0035";
			arrMarc2Unicode[(int)'6' ] = "\u0036";
			arrMarc2Unicode[(int)'7' ] = "\u0037";
			arrMarc2Unicode[(int)'8' ] = "\u0038";
			arrMarc2Unicode[(int)'9' ] = "\u0039";
			arrMarc2Unicode[(int)':' ] = "\u003a";
			arrMarc2Unicode[(int)';' ] = "\u003b";
			arrMarc2Unicode[(int)'<' ] = "\u003c";
			arrMarc2Unicode[(int)'=' ] = "\u003d";
			arrMarc2Unicode[(int)'>' ] = "\u003e";
			arrMarc2Unicode[(int)'?' ] = "\u003f";
			// Codes '@' to 'N' (0x40–0x4E) map into U+05B0–U+05C1 and U+FB1E. None of them is
			// flagged, since Combining returns false for every code.
			arrMarc2Unicode[(int)'@' ] = "\u05b7";
			arrMarc2Unicode[(int)'A' ] = "\u05b8";
			arrMarc2Unicode[(int)'B' ] = "\u05b6";
			arrMarc2Unicode[(int)'C' ] = "\u05b5";
			arrMarc2Unicode[(int)'D' ] = "\u05b4";
			arrMarc2Unicode[(int)'E' ] = "\u05b9";
			arrMarc2Unicode[(int)'F' ] = "\u05bb";
			arrMarc2Unicode[(int)'G' ] = "\u05b0";
			arrMarc2Unicode[(int)'H' ] = "\u05b2";
			arrMarc2Unicode[(int)'I' ] = "\u05b3";
			arrMarc2Unicode[(int)'J' ] = "\u05b1";
			arrMarc2Unicode[(int)'K' ] = "\u05bc";
			arrMarc2Unicode[(int)'L' ] = "\u05bf";
			arrMarc2Unicode[(int)'M' ] = "\u05c1";
			arrMarc2Unicode[(int)'N' ] = "\ufb1e";
			// '[' and ']' map to themselves. The codes 0x4F–0x5A, 0x5C and 0x5E–0x5F are left
			// unassigned.
			arrMarc2Unicode[(int)'[' ] = "\u005b";
			arrMarc2Unicode[(int)']' ] = "\u005d";
			// Codes '`' to 'z' (0x60–0x7A) run through U+05D0–U+05EA one code point per step; for
			// example, 'c' (0x63) gives U+05D3.
			arrMarc2Unicode[(int)'`' ] = "\u05d0";
			arrMarc2Unicode[(int)'a' ] = "\u05d1";
			arrMarc2Unicode[(int)'b' ] = "\u05d2";
			arrMarc2Unicode[(int)'c' ] = "\u05d3";
			arrMarc2Unicode[(int)'d' ] = "\u05d4";
			arrMarc2Unicode[(int)'e' ] = "\u05d5";
			arrMarc2Unicode[(int)'f' ] = "\u05d6";
			arrMarc2Unicode[(int)'g' ] = "\u05d7";
			arrMarc2Unicode[(int)'h' ] = "\u05d8";
			arrMarc2Unicode[(int)'i' ] = "\u05d9";
			arrMarc2Unicode[(int)'j' ] = "\u05da";
			arrMarc2Unicode[(int)'k' ] = "\u05db";
			arrMarc2Unicode[(int)'l' ] = "\u05dc";
			arrMarc2Unicode[(int)'m' ] = "\u05dd";
			arrMarc2Unicode[(int)'n' ] = "\u05de";
			arrMarc2Unicode[(int)'o' ] = "\u05df";
			arrMarc2Unicode[(int)'p' ] = "\u05e0";
			arrMarc2Unicode[(int)'q' ] = "\u05e1";
			arrMarc2Unicode[(int)'r' ] = "\u05e2";
			arrMarc2Unicode[(int)'s' ] = "\u05e3";
			arrMarc2Unicode[(int)'t' ] = "\u05e4";
			arrMarc2Unicode[(int)'u' ] = "\u05e5";
			arrMarc2Unicode[(int)'v' ] = "\u05e6";
			arrMarc2Unicode[(int)'w' ] = "\u05e7";
			arrMarc2Unicode[(int)'x' ] = "\u05e8";
			arrMarc2Unicode[(int)'y' ] = "\u05e9";
			arrMarc2Unicode[(int)'z' ] = "\u05ea";
			// The last three low codes, '{' to '}', map to U+05F0–U+05F2. '~' (0x7E) is not
			// assigned.
			arrMarc2Unicode[(int)'{' ] = "\u05f0";
			arrMarc2Unicode[(int)'|' ] = "\u05f1";
			arrMarc2Unicode[(int)'}' ] = "\u05f2";
			// The high-bit half starts here: each code is its low twin plus 0x80, so 0xA1 returns
			// "!" just as 0x21 does.
			arrMarc2Unicode[(int)'\u00a1' ] = "\u0021";
			arrMarc2Unicode[(int)'\u00a2' ] = "\u05f4";
			arrMarc2Unicode[(int)'\u00a3' ] = "\u0023";
			arrMarc2Unicode[(int)'\u00a4' ] = "\u0024";
			arrMarc2Unicode[(int)'\u00a5' ] = "\u0025";
			arrMarc2Unicode[(int)'\u00a6' ] = "\u0026";
			arrMarc2Unicode[(int)'\u00a7' ] = "\u05f3";
			arrMarc2Unicode[(int)'\u00a8' ] = "\u0028";
			arrMarc2Unicode[(int)'\u00a9' ] = "\u0029";
			arrMarc2Unicode[(int)'\u00aa' ] = "\u002a";
			arrMarc2Unicode[(int)'\u00ab' ] = "\u002b";
			arrMarc2Unicode[(int)'\u00ac' ] = "\u002c";
			arrMarc2Unicode[(int)'\u00ad' ] = "\u05be";
			arrMarc2Unicode[(int)'\u00ae' ] = "\u002e";
			arrMarc2Unicode[(int)'\u00af' ] = "\u002f";
			arrMarc2Unicode[(int)'\u00b0' ] = "\u0030";
			arrMarc2Unicode[(int)'\u00b1' ] = "\u0031";
			arrMarc2Unicode[(int)'\u00b2' ] = "\u0032";
			arrMarc2Unicode[(int)'\u00b3' ] = "\u0033";
			arrMarc2Unicode[(int)'\u00b4' ] = "\u0034";
			arrMarc2Unicode[(int)'\u00b5' ] = "\u0035";
			arrMarc2Unicode[(int)'\u00b6' ] = "\u0036";
			arrMarc2Unicode[(int)'\u00b7' ] = "\u0037";
			arrMarc2Unicode[(int)'\u00b8' ] = "\u0038";
			arrMarc2Unicode[(int)'\u00b9' ] = "\u0039";
			arrMarc2Unicode[(int)'\u00ba' ] = "\u003a";
			arrMarc2Unicode[(int)'\u00bb' ] = "\u003b";
			arrMarc2Unicode[(int)'\u00bc' ] = "\u003c";
			arrMarc2Unicode[(int)'\u00bd' ] = "\u003d";
			arrMarc2Unicode[(int)'\u00be' ] = "\u003e";
			arrMarc2Unicode[(int)'\u00bf' ] = "\u003f";
			// 0xC0–0xCE mirror '@'–'N'.
			arrMarc2Unicode[(int)'\u00c0' ] = "\u05b7";
			arrMarc2Unicode[(int)'\u00c1' ] = "\u05b8";
			arrMarc2Unicode[(int)'\u00c2' ] = "\u05b6";
			arrMarc2Unicode[(int)'\u00c3' ] = "\u05b5";
			arrMarc2Unicode[(int)'\u00c4' ] = "\u05b4";
			arrMarc2Unicode[(int)'\u00c5' ] = "\u05b9";
			arrMarc2Unicode[(int)'\u00c6' ] = "\u05bb";
			arrMarc2Unicode[(int)'\u00c7' ] = "\u05b0";
			arrMarc2Unicode[(int)'\u00c8' ] = "\u05b2";
			arrMarc2Unicode[(int)'\u00c9' ] = "\u05b3";
			arrMarc2Unicode[(int)'\u00ca' ] = "\u05b1";
			arrMarc2Unicode[(int)'\u00cb' ] = "\u05bc";
			arrMarc2Unicode[(int)'\u00cc' ] = "\u05bf";
			arrMarc2Unicode[(int)'\u00cd' ] = "\u05c1";
			arrMarc2Unicode[(int)'\u00ce' ] = "\ufb1e";
			// 0xDB and 0xDD mirror '[' and ']'. The other codes in 0xCF–0xDF stay unassigned.
			arrMarc2Unicode[(int)'\u00db' ] = "\u005b";
			arrMarc2Unicode[(int)'\u00dd' ] = "\u005d";
			// 0xE0–0xFA follow the same run as 0x60–0x7A, so 0xE0 + n gives U+05D0 + n.
			arrMarc2Unicode[(int)'\u00e0' ] = "\u05d0";
			arrMarc2Unicode[(int)'\u00e1' ] = "\u05d1";
			arrMarc2Unicode[(int)'\u00e2' ] = "\u05d2";
			arrMarc2Unicode[(int)'\u00e3' ] = "\u05d3";
			arrMarc2Unicode[(int)'\u00e4' ] = "\u05d4";
			arrMarc2Unicode[(int)'\u00e5' ] = "\u05d5";
			arrMarc2Unicode[(int)'\u00e6' ] = "\u05d6";
			arrMarc2Unicode[(int)'\u00e7' ] = "\u05d7";
			arrMarc2Unicode[(int)'\u00e8' ] = "\u05d8";
			arrMarc2Unicode[(int)'\u00e9' ] = "\u05d9";
			arrMarc2Unicode[(int)'\u00ea' ] = "\u05da";
			arrMarc2Unicode[(int)'\u00eb' ] = "\u05db";
			arrMarc2Unicode[(int)'\u00ec' ] = "\u05dc";
			arrMarc2Unicode[(int)'\u00ed' ] = "\u05dd";
			arrMarc2Unicode[(int)'\u00ee' ] = "\u05de";
			arrMarc2Unicode[(int)'\u00ef' ] = "\u05df";
			arrMarc2Unicode[(int)'\u00f0' ] = "\u05e0";
			arrMarc2Unicode[(int)'\u00f1' ] = "\u05e1";
			arrMarc2Unicode[(int)'\u00f2' ] = "\u05e2";
			arrMarc2Unicode[(int)'\u00f3' ] = "\u05e3";
			arrMarc2Unicode[(int)'\u00f4' ] = "\u05e4";
			arrMarc2Unicode[(int)'\u00f5' ] = "\u05e5";
			arrMarc2Unicode[(int)'\u00f6' ] = "\u05e6";
			arrMarc2Unicode[(int)'\u00f7' ] = "\u05e7";
			arrMarc2Unicode[(int)'\u00f8' ] = "\u05e8";
			arrMarc2Unicode[(int)'\u00f9' ] = "\u05e9";
			arrMarc2Unicode[(int)'\u00fa' ] = "\u05ea";
			// 0xFB–0xFD mirror '{'–'}'. 0xFE and 0xFF are not assigned.
			arrMarc2Unicode[(int)'\u00fb' ] = "\u05f0";
			arrMarc2Unicode[(int)'\u00fc' ] = "\u05f1";
			arrMarc2Unicode[(int)'\u00fd' ] = "\u05f2";
		}

		public HebrewCharSet()
		{
			// Sized to 256 so that every byte value 0–255 has a slot before initialization fills
			// it.
			arrMarc2Unicode = new string[256];
			Class_Initialize_Renamed();
		}

		bool _ICharSet.Combining(ref string c)
		{
			CharSetUtil.CheckLength(this, c, 1);
			return false;
		}

		string _ICharSet.Lookup(ref string c)
		{
			CharSetUtil.CheckLength(this, c, 1);
			// ByteValue's result indexes the table directly, so it must lie in 0–255. For example,
			// "a" (0x61) returns U+05D1.
			return arrMarc2Unicode[CharSetUtil.ByteValue(c)];
		}

		byte _ICharSet.CharSize
		{
			get
			{
				return 1;
			}
		}
		string _ICharSet.Name
		{
			get
			{
				// Gives the runtime type name, e.g. "HebrewCharSet".
				return Information.TypeName(this);
			}
		}
	}
}
