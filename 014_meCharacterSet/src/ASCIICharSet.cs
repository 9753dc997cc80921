/*
 * Maps single bytes to characters with a 256-entry string table whose printable range 32 through
 * 126 holds the same character as the byte code, so byte 65 gives "A". The constructor allocates
 * the table and then fills it; after that the object is only read. Combining always answers false,
 * so a caller never buffers a chunk from this set as a mark. CharSize reports one byte per
 * character, and Name reports the runtime type name.
 */
using Microsoft.VisualBasic;
using VB = Microsoft.VisualBasic;

namespace meCharacterSet
{
    /// <summary>
    /// Character set for the plain printable range; CharsetFactory puts an instance of it in its G0
    /// slot by default and on the "s" or "B" escapes.
    /// </summary>
    internal class ASCIICharSet : _ICharSet
    {
        /// <summary>
        /// Indexed by byte value 0 to 255; each slot holds the text that byte decodes to.
        /// </summary>
        private string[] arrMarc2Unicode;
        private void Class_Initialize()
        {
            // Runs before the explicit entries below, so those assignments take precedence over
            // anything LoadArray puts in slots 32 to 126.
            CharSetUtil.LoadArray(ref this.arrMarc2Unicode, 255);
            // From here to 126 each slot gets the character whose code equals its index; for
            // example slot 48 is "0" and slot 126 is "~". Slots 0 to 31 and 127 to 255 keep
            // whatever LoadArray left there.
            this.arrMarc2Unicode[32] = " ";
            this.arrMarc2Unicode[33] = "!";
            this.arrMarc2Unicode[34] = "\"";
            this.arrMarc2Unicode[35] = "#";
            this.arrMarc2Unicode[36] = "$";
            this.arrMarc2Unicode[37] = "%";
            this.arrMarc2Unicode[38] = "&";
            this.arrMarc2Unicode[39] = "'";
            this.arrMarc2Unicode[40] = "(";
            this.arrMarc2Unicode[41] = ")";
            this.arrMarc2Unicode[42] = "*";
            this.arrMarc2Unicode[43] = "+";
            this.arrMarc2Unicode[44] = ",";
            this.arrMarc2Unicode[45] = "-";
            this.arrMarc2Unicode[46] = ".";
            this.arrMarc2Unicode[47] = "/";
            this.arrMarc2Unicode[48] = "0";
            this.arrMarc2Unicode[49] = "1";
            this.arrMarc2Unicode[50] = "2";
            this.arrMarc2Unicode[51] = "3";
            this.arrMarc2Unicode[52] = "4";
            this.arrMarc2Unicode[53] = "5";
            this.arrMarc2Unicode[54] = "6";
            this.arrMarc2Unicode[55] = "7";
            this.arrMarc2Unicode[56] = "8";
            this.arrMarc2Unicode[57] = "9";
            this.arrMarc2Unicode[58] = ":";
            this.arrMarc2Unicode[59] = ";";
            this.arrMarc2Unicode[60] = "<";
            this.arrMarc2Unicode[61] = "=";
            this.arrMarc2Unicode[62] = ">";
            this.arrMarc2Unicode[63] = "?";
            this.arrMarc2Unicode[64] = "@";
            this.arrMarc2Unicode[65] = "A";
            this.arrMarc2Unicode[66] = "B";
            this.arrMarc2Unicode[67] = "C";
            this.arrMarc2Unicode[68] = "D";
            this.arrMarc2Unicode[69] = "E";
            this.arrMarc2Unicode[70] = "F";
            this.arrMarc2Unicode[71] = "G";
            this.arrMarc2Unicode[72] = "H";
            this.arrMarc2Unicode[73] = "I";
            this.arrMarc2Unicode[74] = "J";
            this.arrMarc2Unicode[75] = "K";
            this.arrMarc2Unicode[76] = "L";
            this.arrMarc2Unicode[77] = "M";
            this.arrMarc2Unicode[78] = "N";
            this.arrMarc2Unicode[79] = "O";
            this.arrMarc2Unicode[80] = "P";
            this.arrMarc2Unicode[81] = "Q";
            this.arrMarc2Unicode[82] = "R";
            this.arrMarc2Unicode[83] = "S";
            this.arrMarc2Unicode[84] = "T";
            this.arrMarc2Unicode[85] = "U";
            this.arrMarc2Unicode[86] = "V";
            this.arrMarc2Unicode[87] = "W";
            this.arrMarc2Unicode[88] = "X";
            this.arrMarc2Unicode[89] = "Y";
            this.arrMarc2Unicode[90] = "Z";
            this.arrMarc2Unicode[91] = "[";
            this.arrMarc2Unicode[92] = "\\";
            this.arrMarc2Unicode[93] = "]";
            this.arrMarc2Unicode[94] = "^";
            this.arrMarc2Unicode[95] = "_";
            this.arrMarc2Unicode[96] = "`";
            this.arrMarc2Unicode[97] = "a";
            this.arrMarc2Unicode[98] = "b";
            this.arrMarc2Unicode[99] = "c";
            this.arrMarc2Unicode[100] = "d";
            this.arrMarc2Unicode[101] = "e";
            this.arrMarc2Unicode[102] = "f";
            this.arrMarc2Unicode[103] = "g";
            this.arrMarc2Unicode[104] = "h";
            this.arrMarc2Unicode[105] = "i";
            this.arrMarc2Unicode[106] = "j";
            this.arrMarc2Unicode[107] = "k";
            this.arrMarc2Unicode[108] = "l";
            this.arrMarc2Unicode[109] = "m";
            this.arrMarc2Unicode[110] = "n";
            this.arrMarc2Unicode[111] = "o";
            this.arrMarc2Unicode[112] = "p";
            this.arrMarc2Unicode[113] = "q";
            this.arrMarc2Unicode[114] = "r";
            this.arrMarc2Unicode[115] = "s";
            this.arrMarc2Unicode[116] = "t";
            this.arrMarc2Unicode[117] = "u";
            this.arrMarc2Unicode[118] = "v";
            this.arrMarc2Unicode[119] = "w";
            this.arrMarc2Unicode[120] = "x";
            this.arrMarc2Unicode[121] = "y";
            this.arrMarc2Unicode[122] = "z";
            this.arrMarc2Unicode[123] = "{";
            this.arrMarc2Unicode[124] = "|";
            this.arrMarc2Unicode[125] = "}";
            this.arrMarc2Unicode[126] = "~";
        }

        public ASCIICharSet()
        {
            // Allocates 256 slots so that any byte value 0 to 255 is a valid index; this must come
            // before Class_Initialize, which writes into the array.
            arrMarc2Unicode = new string[256];
            Class_Initialize();
        }

        /// <summary>
        /// Checks that the chunk is exactly one character, then reports that nothing in this set is
        /// a combining mark.
        /// </summary>
        bool _ICharSet.Combining(ref string c)
        {
            CharSetUtil.CheckLength(this, c, 1);
            return false;
        }

        /// <summary>
        /// Validates the one-character chunk, then indexes the table by its byte value; "a" gives
        /// slot 97 and returns "a". A byte outside 32 to 126 returns what LoadArray stored, which
        /// MARC8ToString treats as no mapping if it is empty.
        /// </summary>
        string _ICharSet.Lookup(ref string c)
        {
            CharSetUtil.CheckLength(this, c, 1);
            return arrMarc2Unicode[CharSetUtil.ByteValue(c)];
        }

        byte _ICharSet.CharSize
        {
            get
            {
                // MARC8ToString reads and advances by this many bytes when this set is active.
                return 1;
            }
        }

        string _ICharSet.Name
        {
            get
            {
                // Gives the runtime type name, which CharsetFactory puts into its "No mapping"
                // warnings.
                return VB.Information.TypeName(this);
            }
        }
    }
}
