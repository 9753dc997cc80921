/*
 * Maps single-byte codes to Unicode strings through a 256-slot table that the constructor fills
 * once and Lookup then only reads. The constructor allocates the array and then runs the
 * initializer. Lookup and Combining both check that the input is one character before anything
 * else. Each low code set here (0x40–0x73) has a twin at the same value plus 0x80 that maps to the
 * same string, so input with or without the high bit gives one result. No code is reported as
 * combining.
 */
using Microsoft.VisualBasic;
namespace meCharacterSet
{
	internal partial class CyrillicExtendedCharSet : _ICharSet
	{
		/// <summary>
		/// Indexed by byte value. Slots the initializer doesn't assign keep whatever LoadArray
		/// stored there.
		/// </summary>
		private string[] arrMarc2Unicode;
		private void Class_Initialize_Renamed()
		{
			// Runs before the explicit assignments below, so those assignments override whatever
			// it puts at their indices.
			CharSetUtil.LoadArray(ref arrMarc2Unicode, 255);

			// Example: '@' is 0x40, so slot 64 gets U+0491, and its twin 0xC0 further down gets
			// the same string.
			arrMarc2Unicode[(int)'@' ] = "\u0491";
			arrMarc2Unicode[(int)'A' ] = "\u0452";
			arrMarc2Unicode[(int)'B' ] = "\u0453";
			arrMarc2Unicode[(int)'C' ] = "\u0454";
			arrMarc2Unicode[(int)'D' ] = "\u0451";
			arrMarc2Unicode[(int)'E' ] = "\u0455";
			arrMarc2Unicode[(int)'F' ] = "\u0456";
			arrMarc2Unicode[(int)'G' ] = "\u0457";
			arrMarc2Unicode[(int)'H' ] = "\u0458";
			arrMarc2Unicode[(int)'I' ] = "\u0459";
			arrMarc2Unicode[(int)'J' ] = "\u045a";
			arrMarc2Unicode[(int)'K' ] = "\u045b";
			arrMarc2Unicode[(int)'L' ] = "\u045c";
			arrMarc2Unicode[(int)'M' ] = "\u045e";
			arrMarc2Unicode[(int)'N' ] = "\u045f";
			arrMarc2Unicode[(int)'P' ] = "\u0463";
			arrMarc2Unicode[(int)'Q' ] = "\u0473";
			arrMarc2Unicode[(int)'R' ] = "\u0475";
			arrMarc2Unicode[(int)'S' ] = "\u046b";
			// A few codes map to themselves: '[' (0x5B) returns "[", and ']' and '_' do the same.
			arrMarc2Unicode[(int)'[' ] = "\u005b";
			arrMarc2Unicode[(int)']' ] = "\u005d";
			arrMarc2Unicode[(int)'_' ] = "\u005f";
			arrMarc2Unicode[(int)'`' ] = "\u0490";
			arrMarc2Unicode[(int)'a' ] = "\u0402";
			arrMarc2Unicode[(int)'b' ] = "\u0403";
			arrMarc2Unicode[(int)'c' ] = "\u0404";
			arrMarc2Unicode[(int)'d' ] = "\u0401";
			arrMarc2Unicode[(int)'e' ] = "\u0405";
			arrMarc2Unicode[(int)'f' ] = "\u0406";
			arrMarc2Unicode[(int)'g' ] = "\u0407";
			arrMarc2Unicode[(int)'h' ] = "\u0408";
			arrMarc2Unicode[(int)'i' ] = "\u0409";
			arrMarc2Unicode[(int)'j' ] = "\u040a";
			arrMarc2Unicode[(int)'k' ] = "\u040b";
			arrMarc2Unicode[(int)'l' ] = "\u040c";
			arrMarc2Unicode[(int)'m' ] = "\u040e";
			arrMarc2Unicode[(int)'n' ] = "\u040f";
			arrMarc2Unicode[(int)'o' ] = "\u042a";
			arrMarc2Unicode[(int)'p' ] = "\u0462";
			arrMarc2Unicode[(int)'q' ] = "\u0472";
			arrMarc2Unicode[(int)'r' ] = "\u0474";
			arrMarc2Unicode[(int)'s' ] = "\u046a";
			// Second half of the table: the same strings as above for codes 0xC0–0xF3, each one
			// being its low code plus 0x80.
			arrMarc2Unicode[(int)'\u00c0' ] = "\u0491";
			arrMarc2Unicode[(int)'\u00c1' ] = "\u0452";
			arrMarc2Unicode[(int)'\u00c2' ] = "\u0453";
			arrMarc2Unicode[(int)'\u00c3' ] = "\u0454";
			arrMarc2Unicode[(int)'\u00c4' ] = "\u0451";
			arrMarc2Unicode[(int)'\u00c5' ] = "\u0455";
			arrMarc2Unicode[(int)'\u00c6' ] = "\u0456";
			arrMarc2Unicode[(int)'\u00c7' ] = "\u0457";
			arrMarc2Unicode[(int)'\u00c8' ] = "\u0458";
			arrMarc2Unicode[(int)'\u00c9' ] = "\u0459";
			arrMarc2Unicode[(int)'\u00ca' ] = "\u045a";
			arrMarc2Unicode[(int)'\u00cb' ] = "\u045b";
			arrMarc2Unicode[(int)'\u00cc' ] = "\u045c";
			arrMarc2Unicode[(int)'\u00cd' ] = "\u045e";
			arrMarc2Unicode[(int)'\u00ce' ] = "\u045f";
			arrMarc2Unicode[(int)'\u00d0' ] = "\u0463";
			arrMarc2Unicode[(int)'\u00d1' ] = "\u0473";
			arrMarc2Unicode[(int)'\u00d2' ] = "\u0475";
			arrMarc2Unicode[(int)'\u00d3' ] = "\u046b";
			arrMarc2Unicode[(int)'\u00db' ] = "\u005b";
			arrMarc2Unicode[(int)'\u00dd' ] = "\u005d";
			arrMarc2Unicode[(int)'\u00df' ] = "\u005f";
			arrMarc2Unicode[(int)'\u00e0' ] = "\u0490";
			arrMarc2Unicode[(int)'\u00e1' ] = "\u0402";
			arrMarc2Unicode[(int)'\u00e2' ] = "\u0403";
			arrMarc2Unicode[(int)'\u00e3' ] = "\u0404";
			arrMarc2Unicode[(int)'\u00e4' ] = "\u0401";
			arrMarc2Unicode[(int)'\u00e5' ] = "\u0405";
			arrMarc2Unicode[(int)'\u00e6' ] = "\u0406";
			arrMarc2Unicode[(int)'\u00e7' ] = "\u0407";
			arrMarc2Unicode[(int)'\u00e8' ] = "\u0408";
			arrMarc2Unicode[(int)'\u00e9' ] = "\u0409";
			arrMarc2Unicode[(int)'\u00ea' ] = "\u040a";
			arrMarc2Unicode[(int)'\u00eb' ] = "\u040b";
			arrMarc2Unicode[(int)'\u00ec' ] = "\u040c";
			arrMarc2Unicode[(int)'\u00ed' ] = "\u040e";
			arrMarc2Unicode[(int)'\u00ee' ] = "\u040f";
			arrMarc2Unicode[(int)'\u00ef' ] = "\u042a";
			arrMarc2Unicode[(int)'\u00f0' ] = "\u0462";
			arrMarc2Unicode[(int)'\u00f1' ] = "\u0472";
			arrMarc2Unicode[(int)'\u00f2' ] = "\u0474";
			arrMarc2Unicode[(int)'\u00f3' ] = "\u046a";
		}

		public CyrillicExtendedCharSet()
		{
			// Allocated at 256 entries before initialization so every index 0–255 exists for the
			// assignments and lookups.
			arrMarc2Unicode = new string[256];
			Class_Initialize_Renamed();
		}

		bool _ICharSet.Combining(ref string c)
		{
			// The length is checked against 1 first. The result is then a constant false.
			CharSetUtil.CheckLength(this, c, 1);
			return false;
		}

		string _ICharSet.Lookup(ref string c)
		{
			CharSetUtil.CheckLength(this, c, 1);
			// ByteValue's result indexes the 256-slot table directly, so it must lie in 0–255.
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
				// Gives the runtime type name, e.g. "CyrillicExtendedCharSet".
				return Information.TypeName(this);
			}
		}
	}
}
