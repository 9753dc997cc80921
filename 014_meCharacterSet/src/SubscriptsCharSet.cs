/*
 * Maps the ASCII digits and '(', ')', '+' and '-' to the Unicode subscript characters
 * U+2080–U+208E through a 256-slot table filled in the constructor. Lookup checks that the input
 * is one character and indexes the table by byte value, and Combining always returns false. No
 * high-bit codes are assigned here.
 */
using Microsoft.VisualBasic;
namespace meCharacterSet
{
	internal partial class SubscriptsCharSet : _ICharSet
	{
		private string[] arrMarc2Unicode;
		private void Class_Initialize_Renamed()
		{
			CharSetUtil.LoadArray(ref arrMarc2Unicode, 255);

			arrMarc2Unicode[(int)'(' ] = "\u208d";
			arrMarc2Unicode[(int)')' ] = "\u208e";
			arrMarc2Unicode[(int)'+' ] = "\u208a";
			arrMarc2Unicode[(int)'-' ] = "\u208b";
			// The digits map consecutively: '0' (0x30) gives U+2080 and each following digit one
			// higher, so '7' gives U+2087.
			arrMarc2Unicode[(int)'0' ] = "\u2080";
			arrMarc2Unicode[(int)'1' ] = "\u2081";
			arrMarc2Unicode[(int)'2' ] = "\u2082";
			arrMarc2Unicode[(int)'3' ] = "\u2083";
			arrMarc2Unicode[(int)'4' ] = "\u2084";
			arrMarc2Unicode[(int)'5' ] = "\u2085";
			arrMarc2Unicode[(int)'6' ] = "\u2086";
			arrMarc2Unicode[(int)'7' ] = "\u2087";
			arrMarc2Unicode[(int)'8' ] = "\u2088";
			arrMarc2Unicode[(int)'9' ] = "\u2089";
		}

		public SubscriptsCharSet()
		{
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
				return Information.TypeName(this);
			}
		}
	}
}
