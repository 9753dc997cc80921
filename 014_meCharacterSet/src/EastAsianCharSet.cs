/*
 * Reads an embedded text resource in the constructor and builds a hashtable that maps
 * three-character keys to single Unicode characters, which Lookup then queries. Each non-comment
 * line holds a six-hex-digit code, whose three byte values become the key, and a four-hex-digit
 * code point. Lookup and Combining both first check for three-character input, and Combining is
 * always false.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Reflection;
namespace meCharacterSet
{
	internal partial class EastAsianCharSet : _ICharSet
	{
		// Maps MARC-8 characters in the East Asian character sets to their Unicode equivalents.
		private System.Collections.Hashtable dictMarc2Unicode;

		private const bool NO_ALT_MAPPINGS = true;

		private void Class_Initialize_Renamed()
		{
			Assembly thisExe;
			thisExe = System.Reflection.Assembly.GetExecutingAssembly();
			System.IO.Stream file = thisExe.GetManifestResourceStream("meCharacterSet.EastAsian.txt");

			System.IO.StreamReader Reader = default(System.IO.StreamReader);
			try {
				Reader = new System.IO.StreamReader(file);
			}
			catch (Exception ex) {
				Interaction.MsgBox("Resource wasn't found. " + '\r'+'\n' + ex.Message);
			}
			string fileText = Reader.ReadToEnd();
			Reader.Close();
			// Mid and InStr are 1-based. InStr returns 0 when no CRLF remains, which ends the
			// loop, so text after the last CRLF is not parsed.
			int NextLineStart = 1;
			int LineEnd = Strings.InStr(NextLineStart, fileText, "\r\n", CompareMethod.Binary);

			long NumEntries = 0;
			string MARCKey = null;

			while (LineEnd != 0) {
				if (Strings.Mid(fileText, NextLineStart, 1) != "#") {
					string MARCCode = Strings.Mid(fileText, NextLineStart, 6);
					// Line layout: columns 1–6 hold the code, column 7 a separator, columns 8–11
					// the code point, and columns 12–13 are tested for ",,".
					string UnicodeField = Strings.Mid(fileText, NextLineStart + 7, 4);
					string CombiningField = Strings.Mid(fileText, NextLineStart + 11, 2);
					// When columns 12–13 differ from ",," the code point is read from columns
					// 13–16 instead.
					if (CombiningField != ",,") {
						UnicodeField = Strings.Mid(fileText, (NextLineStart + 12), 4);
					}

					// Example: code 21302F yields the key Chr(0x21)+Chr(0x30)+Chr(0x2F), i.e.
					// "!0/".
					MARCKey = Strings.Chr(Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger("&H" + Strings.Left(MARCCode, 2))).ToString() + Strings.Chr(Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger("&H" + Strings.Mid(MARCCode, 3, 2))).ToString() + Strings.Chr(Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger("&H" + Strings.Right(MARCCode, 2))).ToString();
					// Hashtable.Add throws on a duplicate key, so a code listed twice aborts
					// construction.
					dictMarc2Unicode.Add(MARCKey, Strings.ChrW(Microsoft.VisualBasic.CompilerServices.Conversions.ToInteger("&H" + UnicodeField)));
					NumEntries = NumEntries + 1;
				}

				NextLineStart = LineEnd + 2;
				LineEnd = Strings.InStr(NextLineStart, fileText, "\r\n", CompareMethod.Binary);
			}
		}

		public EastAsianCharSet()
		{
			dictMarc2Unicode = new System.Collections.Hashtable();
			Class_Initialize_Renamed();
		}

		private void Class_Terminate_Renamed()
		{
			if (dictMarc2Unicode.Count > 0) {
				dictMarc2Unicode.Clear();
			}
		}

		bool _ICharSet.Combining(ref string c)
		{
			CharSetUtil.CheckLength(this, c, 3);
			return false;
		}

		string _ICharSet.Lookup(ref string c)
		{
			CharSetUtil.CheckLength(this, c, 3);
			// A missing key gives an empty string rather than an exception.
			return dictMarc2Unicode.ContainsKey(c) ? dictMarc2Unicode[c].ToString() : "";
		}

		byte _ICharSet.CharSize
		{
			get
			{
				return 3;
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
