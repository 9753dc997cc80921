/*
 * Maps single-byte codes to Unicode strings and flags which codes are combining, using two
 * parallel 256-slot tables filled once in the constructor. Lookup returns the mapped string and
 * Combining returns the flag for the same byte value, and both first check that the input is one
 * character. Each code set here in 0x21–0x7E is mirrored at the same value plus 0x80 in both
 * tables, so the high-bit form of a code behaves the same. Combining is true for 0x21–0x27 and
 * their twins 0xA1–0xA7.
 */
using Microsoft.VisualBasic;
using System;
namespace meCharacterSet
{
	internal partial class GreekCharSet : _ICharSet
	{
		/// <summary>
		/// Indexed by byte value. Holds the string for each code, and the initializer overwrites an
		/// entry only where it is listed.
		/// </summary>
		private string[] arrMarc2Unicode;
		/// <summary>
		/// Parallel to the mapping table at the same indices. It holds the flags that Combining
		/// returns.
		/// </summary>
		private Boolean[] arrCombining;
		private void Class_Initialize_Renamed()
		{
			CharSetUtil.LoadArray(ref arrMarc2Unicode, 255);
			// Both tables are loaded before the explicit entries, so the assignments below win at
			// their indices.
			CharSetUtil.LoadArrayB(ref arrCombining, 255);

			// Codes '!' to '\'' (0x21–0x27) map into the U+0300–U+036F block and are flagged
			// combining further down.
			arrMarc2Unicode[(int)'!' ] = "\u0300";
			arrMarc2Unicode[(int)'\"' ] = "\u0301";
			arrMarc2Unicode[(int)'#' ] = "\u0308";
			arrMarc2Unicode[(int)'$' ] = "\u0342";
			arrMarc2Unicode[(int)'%' ] = "\u0313";
			arrMarc2Unicode[(int)'&' ] = "\u0314";
			arrMarc2Unicode[(int)'\'' ] = "\u0345";
			// Example: '0' is 0x30, so slot 48 gets U+00AB, and its twin 0xB0 later gets the same
			// string.
			arrMarc2Unicode[(int)'0' ] = "\u00ab";
			arrMarc2Unicode[(int)'1' ] = "\u00bb";
			arrMarc2Unicode[(int)'2' ] = "\u201c";
			arrMarc2Unicode[(int)'3' ] = "\u201d";
			arrMarc2Unicode[(int)'4' ] = "\u0374";
			arrMarc2Unicode[(int)'5' ] = "\u0375";
			arrMarc2Unicode[(int)';' ] = "\u00b7";
			// Not an identity mapping: '?' (0x3F) returns ";".
			arrMarc2Unicode[(int)'?' ] = "\u003b";
			// 'C' (0x43) and 'W' (0x57) are skipped in the capitals, so those slots keep whatever
			// LoadArray stored.
			arrMarc2Unicode[(int)'A' ] = "\u0391";
			arrMarc2Unicode[(int)'B' ] = "\u0392";
			arrMarc2Unicode[(int)'D' ] = "\u0393";
			arrMarc2Unicode[(int)'E' ] = "\u0394";
			arrMarc2Unicode[(int)'F' ] = "\u0395";
			arrMarc2Unicode[(int)'G' ] = "\u03da";
			arrMarc2Unicode[(int)'H' ] = "\u03dc";
			arrMarc2Unicode[(int)'I' ] = "\u0396";
			arrMarc2Unicode[(int)'J' ] = "\u0397";
			arrMarc2Unicode[(int)'K' ] = "\u0398";
			arrMarc2Unicode[(int)'L' ] = "\u0399";
			arrMarc2Unicode[(int)'M' ] = "\u039a";
			arrMarc2Unicode[(int)'N' ] = "\u039b";
			arrMarc2Unicode[(int)'O' ] = "\u039c";
			arrMarc2Unicode[(int)'P' ] = "\u039d";
			arrMarc2Unicode[(int)'Q' ] = "\u039e";
			arrMarc2Unicode[(int)'R' ] = "\u039f";
			arrMarc2Unicode[(int)'S' ] = "\u03a0";
			arrMarc2Unicode[(int)'T' ] = "\u03de";
			arrMarc2Unicode[(int)'U' ] = "\u03a1";
			arrMarc2Unicode[(int)'V' ] = "\u03a3";
			arrMarc2Unicode[(int)'X' ] = "\u03a4";
			arrMarc2Unicode[(int)'Y' ] = "\u03a5";
			arrMarc2Unicode[(int)'Z' ] = "\u03a6";
			arrMarc2Unicode[(int)'[' ] = "\u03a7";
			arrMarc2Unicode[(int)'\\' ] = "\u03a8";
			arrMarc2Unicode[(int)']' ] = "\u03a9";
			arrMarc2Unicode[(int)'^' ] = "\u03e0";
			arrMarc2Unicode[(int)'a' ] = "\u03b1";
			arrMarc2Unicode[(int)'b' ] = "\u03b2";
			arrMarc2Unicode[(int)'c' ] = "\u03d0";
			arrMarc2Unicode[(int)'d' ] = "\u03b3";
			arrMarc2Unicode[(int)'e' ] = "\u03b4";
			arrMarc2Unicode[(int)'f' ] = "\u03b5";
			arrMarc2Unicode[(int)'g' ] = "\u03db";
			arrMarc2Unicode[(int)'h' ] = "\u03dd";
			arrMarc2Unicode[(int)'i' ] = "\u03b6";
			arrMarc2Unicode[(int)'j' ] = "\u03b7";
			arrMarc2Unicode[(int)'k' ] = "\u03b8";
			arrMarc2Unicode[(int)'l' ] = "\u03b9";
			arrMarc2Unicode[(int)'m' ] = "\u03ba";
			arrMarc2Unicode[(int)'n' ] = "\u03bb";
			arrMarc2Unicode[(int)'o' ] = "\u03bc";
			arrMarc2Unicode[(int)'p' ] = "\u03bd";
			arrMarc2Unicode[(int)'q' ] = "\u03be";
			arrMarc2Unicode[(int)'r' ] = "\u03bf";
			arrMarc2Unicode[(int)'s' ] = "\u03c0";
			arrMarc2Unicode[(int)'t' ] = "\u03df";
			arrMarc2Unicode[(int)'u' ] = "\u03c1";
			arrMarc2Unicode[(int)'v' ] = "\u03c3";
			arrMarc2Unicode[(int)'w' ] = "\u03c2";
			arrMarc2Unicode[(int)'x' ] = "\u03c4";
			arrMarc2Unicode[(int)'y' ] = "\u03c5";
			arrMarc2Unicode[(int)'z' ] = "\u03c6";
			arrMarc2Unicode[(int)'{' ] = "\u03c7";
			arrMarc2Unicode[(int)'|' ] = "\u03c8";
			arrMarc2Unicode[(int)'}' ] = "\u03c9";
			arrMarc2Unicode[(int)'~' ] = "\u03e1";

			// combining marks
			arrCombining[(int)'!' ] = true;
			// Only the seven low codes are flagged in this block; their high twins are flagged
			// after the second mapping section.
			arrCombining[(int)'\"' ] = true;
			arrCombining[(int)'#' ] = true;
			arrCombining[(int)'$' ] = true;
			arrCombining[(int)'%' ] = true;
			arrCombining[(int)'&' ] = true;
			arrCombining[(int)'\'' ] = true;

			// #2
			arrMarc2Unicode[(int)'\u00a1' ] = "\u0300";
			// High-bit half: each entry repeats the string of the code 0x80 lower. For example,
			// 0xA2 and '"' (0x22) both give U+0301.
			arrMarc2Unicode[(int)'\u00a2' ] = "\u0301";
			arrMarc2Unicode[(int)'\u00a3' ] = "\u0308";
			arrMarc2Unicode[(int)'\u00a4' ] = "\u0342";
			arrMarc2Unicode[(int)'\u00a5' ] = "\u0313";
			arrMarc2Unicode[(int)'\u00a6' ] = "\u0314";
			arrMarc2Unicode[(int)'\u00a7' ] = "\u0345";
			// 0xB0–0xBF mirror the punctuation entries 0x30–0x3F, so 0xBF also returns ";".
			arrMarc2Unicode[(int)'\u00b0' ] = "\u00ab";
			arrMarc2Unicode[(int)'\u00b1' ] = "\u00bb";
			arrMarc2Unicode[(int)'\u00b2' ] = "\u201c";
			arrMarc2Unicode[(int)'\u00b3' ] = "\u201d";
			arrMarc2Unicode[(int)'\u00b4' ] = "\u0374";
			arrMarc2Unicode[(int)'\u00b5' ] = "\u0375";
			arrMarc2Unicode[(int)'\u00bb' ] = "\u00b7";
			arrMarc2Unicode[(int)'\u00bf' ] = "\u003b";
			// The capitals section mirrors 0x41–0x5E. 0xC3 and 0xD7 stay unassigned, like their
			// low twins 'C' and 'W'.
			arrMarc2Unicode[(int)'\u00c1' ] = "\u0391";
			arrMarc2Unicode[(int)'\u00c2' ] = "\u0392";
			arrMarc2Unicode[(int)'\u00c4' ] = "\u0393";
			arrMarc2Unicode[(int)'\u00c5' ] = "\u0394";
			arrMarc2Unicode[(int)'\u00c6' ] = "\u0395";
			arrMarc2Unicode[(int)'\u00c7' ] = "\u03da";
			arrMarc2Unicode[(int)'\u00c8' ] = "\u03dc";
			arrMarc2Unicode[(int)'\u00c9' ] = "\u0396";
			arrMarc2Unicode[(int)'\u00ca' ] = "\u0397";
			arrMarc2Unicode[(int)'\u00cb' ] = "\u0398";
			arrMarc2Unicode[(int)'\u00cc' ] = "\u0399";
			arrMarc2Unicode[(int)'\u00cd' ] = "\u039a";
			arrMarc2Unicode[(int)'\u00ce' ] = "\u039b";
			arrMarc2Unicode[(int)'\u00cf' ] = "\u039c";
			arrMarc2Unicode[(int)'\u00d0' ] = "\u039d";
			arrMarc2Unicode[(int)'\u00d1' ] = "\u039e";
			arrMarc2Unicode[(int)'\u00d2' ] = "\u039f";
			arrMarc2Unicode[(int)'\u00d3' ] = "\u03a0";
			arrMarc2Unicode[(int)'\u00d4' ] = "\u03de";
			arrMarc2Unicode[(int)'\u00d5' ] = "\u03a1";
			arrMarc2Unicode[(int)'\u00d6' ] = "\u03a3";
			arrMarc2Unicode[(int)'\u00d8' ] = "\u03a4";
			arrMarc2Unicode[(int)'\u00d9' ] = "\u03a5";
			arrMarc2Unicode[(int)'\u00da' ] = "\u03a6";
			arrMarc2Unicode[(int)'\u00db' ] = "\u03a7";
			arrMarc2Unicode[(int)'\u00dc' ] = "\u03a8";
			arrMarc2Unicode[(int)'\u00dd' ] = "\u03a9";
			arrMarc2Unicode[(int)'\u00de' ] = "\u03e0";
			// The lowercase section 0xE1–0xFE mirrors 0x61–0x7E with no gaps.
			arrMarc2Unicode[(int)'\u00e1' ] = "\u03b1";
			arrMarc2Unicode[(int)'\u00e2' ] = "\u03b2";
			arrMarc2Unicode[(int)'\u00e3' ] = "\u03d0";
			arrMarc2Unicode[(int)'\u00e4' ] = "\u03b3";
			arrMarc2Unicode[(int)'\u00e5' ] = "\u03b4";
			arrMarc2Unicode[(int)'\u00e6' ] = "\u03b5";
			arrMarc2Unicode[(int)'\u00e7' ] = "\u03db";
			arrMarc2Unicode[(int)'\u00e8' ] = "\u03dd";
			arrMarc2Unicode[(int)'\u00e9' ] = "\u03b6";
			arrMarc2Unicode[(int)'\u00ea' ] = "\u03b7";
			arrMarc2Unicode[(int)'\u00eb' ] = "\u03b8";
			arrMarc2Unicode[(int)'\u00ec' ] = "\u03b9";
			arrMarc2Unicode[(int)'\u00ed' ] = "\u03ba";
			arrMarc2Unicode[(int)'\u00ee' ] = "\u03bb";
			arrMarc2Unicode[(int)'\u00ef' ] = "\u03bc";
			arrMarc2Unicode[(int)'\u00f0' ] = "\u03bd";
			arrMarc2Unicode[(int)'\u00f1' ] = "\u03be";
			arrMarc2Unicode[(int)'\u00f2' ] = "\u03bf";
			arrMarc2Unicode[(int)'\u00f3' ] = "\u03c0";
			arrMarc2Unicode[(int)'\u00f4' ] = "\u03df";
			arrMarc2Unicode[(int)'\u00f5' ] = "\u03c1";
			arrMarc2Unicode[(int)'\u00f6' ] = "\u03c3";
			arrMarc2Unicode[(int)'\u00f7' ] = "\u03c2";
			arrMarc2Unicode[(int)'\u00f8' ] = "\u03c4";
			arrMarc2Unicode[(int)'\u00f9' ] = "\u03c5";
			arrMarc2Unicode[(int)'\u00fa' ] = "\u03c6";
			arrMarc2Unicode[(int)'\u00fb' ] = "\u03c7";
			arrMarc2Unicode[(int)'\u00fc' ] = "\u03c8";
			arrMarc2Unicode[(int)'\u00fd' ] = "\u03c9";
			arrMarc2Unicode[(int)'\u00fe' ] = "\u03e1";


			// combining marks
			arrCombining[(int)'\u00a1' ] = true;
			// Flags the twins 0xA1–0xA7 so that Combining gives the same answer for either form of
			// a mark.
			arrCombining[(int)'\u00a2' ] = true;
			arrCombining[(int)'\u00a3' ] = true;
			arrCombining[(int)'\u00a4' ] = true;
			arrCombining[(int)'\u00a5' ] = true;
			arrCombining[(int)'\u00a6' ] = true;
			arrCombining[(int)'\u00a7' ] = true;
		}

		public GreekCharSet()
		{
			// Both tables are created at 256 entries before initialization, because indices 0–255
			// must exist for the assignments and lookups.
			arrMarc2Unicode = new string[256];
			arrCombining = new Boolean[256];
			Class_Initialize_Renamed();
		}

		bool _ICharSet.Combining(ref string c)
		{
			CharSetUtil.CheckLength(this, c, 1);
			// Reads the flag at the byte value. For example, "!" (0x21) gives true, while "A"
			// (0x41) is not flagged here.
			return arrCombining[CharSetUtil.ByteValue(c)];
		}

		string _ICharSet.Lookup(ref string c)
		{
			CharSetUtil.CheckLength(this, c, 1);
			// Uses the same index that Combining reads, so a caller can ask both questions about
			// one code.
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
				// Gives the runtime type name, e.g. "GreekCharSet".
				return Information.TypeName(this);
			}
		}
	}
}
