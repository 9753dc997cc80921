/*
 * Exposes a conversion object that turns a string into bytes with code page 1252 and hands them to
 * a CharsetFactory created in the constructor.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Runtime.InteropServices;
using System.Text;
namespace meCharacterSet
{
	[ProgId("MARCDictionary_NET.MARCDictionary")]
	public class MARCDictionary
	{
		public enum ModeType
		{
			ToUTF8,
			ToMARC8
		}

		private CharsetFactory obj_CFactory;
		public ModeType gSetMode;


		private void Class_Initialize_Renamed()
		{
			obj_CFactory = new CharsetFactory();
		}

		public MARCDictionary() : base()
		{
			Class_Initialize_Renamed();

		}

		private void Class_Terminate_Renamed()
		{
			obj_CFactory = null;
		}

		public string MARC8UTF8 (string c)
		{
			string result = null;
			try {
				// Code page 1252 gives one byte per character; for example, U+00C0 becomes 0xC0.
				byte[] bytes = Encoding.GetEncoding(1252).GetBytes(c);
				result = obj_CFactory.MARC8ToString(ref bytes);
			}
			catch (Exception x) {
				// Any failure returns the input unchanged.
				result = c;
			}

			return result;
		}
	}
}
