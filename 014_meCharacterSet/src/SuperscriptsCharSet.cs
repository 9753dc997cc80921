/*
 * Maps the ASCII digits and '(', ')', '+' and '-' to Unicode superscript characters through a
 * 256-slot table filled in the constructor. Lookup checks that the input is one character and
 * indexes the table by byte value, and Combining always returns false. Only these fourteen low
 * codes are assigned.
 */
using Microsoft.VisualBasic;
namespace meCharacterSet
{
	internal partial class SuperscriptsCharSet : _ICharSet
	{
		private string[] arrMarc2Unicode;
		private void Class_Initialize_Renamed()
		{
			CharSetUtil.LoadArray(ref arrMarc2Unicode, 255);

			arrMarc2Unicode[(int)'(' ] = "\u207d";
			arrMarc2Unicode[(int)')' ] = "\u207e";
			arrMarc2Unicode[(int)'+' ] = "\u207a";
			arrMarc2Unicode[(int)'-' ] = "\u207b";
			arrMarc2Unicode[(int)'0' ] = "\u2070";
			// '1' to '3' use U+00B9, U+00B2 and U+00B3 instead of the U+2070 run, which resumes at
			// '4' with U+2074.
			arrMarc2Unicode[(int)'1' ] = "\u00b9";
			arrMarc2Unicode[(int)'2' ] = "\u00b2";
			arrMarc2Unicode[(int)'3' ] = "\u00b3";
			arrMarc2Unicode[(int)'4' ] = "\u2074";
			arrMarc2Unicode[(int)'5' ] = "\u2075";
			arrMarc2Unicode[(int)'6' ] = "\u2076";
			arrMarc2Unicode[(int)'7' ] = "\u2077";
			arrMarc2Unicode[(int)'8' ] = "\u2078";
			arrMarc2Unicode[(int)'9' ] = "\u2079";
		}

		public SuperscriptsCharSet()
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
