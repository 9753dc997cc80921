/*
 * Maps only 'a', 'b' and 'c' to U+03B1–U+03B3 through a 256-slot table filled in the constructor.
 * Other slots keep whatever LoadArray stored, no code combines, and both Lookup and Combining
 * first check that the input is one character.
 */
using Microsoft.VisualBasic;
namespace meCharacterSet
{
	internal partial class GreekSymbolsCharSet : _ICharSet
	{
		private string[] arrMarc2Unicode;
		private void Class_Initialize_Renamed()
		{
			CharSetUtil.LoadArray(ref arrMarc2Unicode, 255);

			arrMarc2Unicode[(int)'a' ] = "\u03b1";
			arrMarc2Unicode[(int)'b' ] = "\u03b2";
			arrMarc2Unicode[(int)'c' ] = "\u03b3";
		}

		public GreekSymbolsCharSet()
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
