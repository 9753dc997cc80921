/*
 * Implements the character-set contract with a character size of 0 and no table: Lookup returns an
 * empty string and Combining returns false.
 */
using Microsoft.VisualBasic;
namespace meCharacterSet
{
	internal class ICharSet : _ICharSet
	{
		public ICharSet()
		{

		}
		public byte CharSize
		{
			get
			{
				byte CharSize = 0;
				CharSize = 0;
				return CharSize;
			}
		}
		public string Name
		{
			get
			{
				return Information.TypeName(this);
			}
		}
		public bool Combining(ref string c)
		{
			// Because CharSize is 0, any non-empty input fails this test and is passed to
			// RaiseError along with the expected size of 0.
			if (Strings.Len(c) != CharSize) {
				object argSource = this;
				int argErrNumber = CharSetUtil.ERR_STRING_TOO_LONG;
				object[] argRep = new object[] { (object) CharSize };
				CharSetUtil.RaiseError(ref argSource, ref argErrNumber, argRep);
			}

			bool Combining = false;
			Combining = false;
			return Combining;
		}

		public string Lookup(ref string c)
		{

			if (Strings.Len(c) != CharSize) {
				object argSource = this;
				int argErrNumber = CharSetUtil.ERR_STRING_TOO_LONG;
				object[] argRep = new object[] { (object) CharSize };
				CharSetUtil.RaiseError(ref argSource, ref argErrNumber, argRep);
			}

			string Lookup = null;
			Lookup = "";
			return Lookup;
		}
	}
}
