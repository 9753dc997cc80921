using Microsoft.VisualBasic;

namespace meCharacterSet
{
    /// <summary>
    /// Maps each single byte of the record encoding to its Unicode text, indexed by the byte value,
    /// so byte 65 yields Cyrillic "а" and byte 193 yields the same letter.
    /// </summary>
    internal class CyrillicBasicCharSet : _ICharSet
    {
        /// <summary>
        /// Holds 256 entries, one per byte value 0 to 255; a byte with no mapping keeps the empty
        /// string that LoadArray puts there, so it produces no text rather than a null.
        /// </summary>
        private string[] arrMarc2Unicode;
        /// <summary>
        /// Fills the table after the constructor has sized it; LoadArray must run first because it
        /// writes an empty string into every slot, and running it afterwards would wipe out the
        /// letters set below.
        /// </summary>
        private void Class_Initialize_Renamed()
        {
            // Clears slots 0 to 255 inclusive, which is why the array needs 256 elements; a
            // smaller array would throw an index error here.
            CharSetUtil.LoadArray(ref arrMarc2Unicode, 255);

            // Bytes 33 to 63 map to the ASCII punctuation and digits at the same code, so byte 48
            // yields "0".
            arrMarc2Unicode[33] = @"!"; // Unicode 0x0021 Exclamation Mark
            arrMarc2Unicode[34] = @""""; // Unicode 0x0022 Quotation Mark
            arrMarc2Unicode[35] = @"#"; // Unicode 0x0023 Number Sign
            arrMarc2Unicode[36] = @"$"; // Unicode 0x0024 Dollar Sign
            arrMarc2Unicode[37] = @"%"; // Unicode 0x0025 Percent Sign
            arrMarc2Unicode[38] = @"&"; // Unicode 0x0026 Ampersand
            arrMarc2Unicode[39] = @"'"; // Unicode 0x0027 Apostrophe
            arrMarc2Unicode[40] = @"("; // Unicode 0x0028 Left Parenthesis
            arrMarc2Unicode[41] = @")"; // Unicode 0x0029 Right Parenthesis
            arrMarc2Unicode[42] = @"*"; // Unicode 0x002A Asterisk
            arrMarc2Unicode[43] = @"+"; // Unicode 0x002B Plus Sign
            arrMarc2Unicode[44] = @","; // Unicode 0x002C Comma
            arrMarc2Unicode[45] = @"-"; // Unicode 0x002D Hyphen-Minus
            arrMarc2Unicode[46] = @"."; // Unicode 0x002E Full Stop
            arrMarc2Unicode[47] = @"/"; // Unicode 0x002F Solidus
            arrMarc2Unicode[48] = @"0"; // Unicode 0x0030 Digit Zero
            arrMarc2Unicode[49] = @"1"; // Unicode 0x0031 Digit One
            arrMarc2Unicode[50] = @"2"; // Unicode 0x0032 Digit Two
            arrMarc2Unicode[51] = @"3"; // Unicode 0x0033 Digit Three
            arrMarc2Unicode[52] = @"4"; // Unicode 0x0034 Digit Four
            arrMarc2Unicode[53] = @"5"; // Unicode 0x0035 Digit Five
            arrMarc2Unicode[54] = @"6"; // Unicode 0x0036 Digit Six
            arrMarc2Unicode[55] = @"7"; // Unicode 0x0037 Digit Seven
            arrMarc2Unicode[56] = @"8"; // Unicode 0x0038 Digit Eight
            arrMarc2Unicode[57] = @"9"; // Unicode 0x0039 Digit Nine
            arrMarc2Unicode[58] = @":"; // Unicode 0x003A Colon
            arrMarc2Unicode[59] = @";"; // Unicode 0x003B Semicolon
            arrMarc2Unicode[60] = @"<"; // Unicode 0x003C Less-Than Sign
            arrMarc2Unicode[61] = @"="; // Unicode 0x003D Equals Sign
            arrMarc2Unicode[62] = @">"; // Unicode 0x003E Greater-Than Sign
            arrMarc2Unicode[63] = @"?"; // Unicode 0x003F Question Mark
            // From byte 64 the Latin letter positions hold Cyrillic lowercase in phonetic order
            // rather than Unicode order, so byte 65 ("A") gives "а", byte 67 ("C") gives "ц" and
            // byte 86 ("V") gives "ж".
            arrMarc2Unicode[64] = @"ю"; // Unicode 0x044E Cyrillic (Lower) Yu
            arrMarc2Unicode[65] = @"а"; // Unicode 0x0430 Cyrillic (Lower) A
            arrMarc2Unicode[66] = @"б"; // Unicode 0x0431 Cyrillic (Lower) Be
            arrMarc2Unicode[67] = @"ц"; // Unicode 0x0446 Cyrillic (Lower) Tse
            arrMarc2Unicode[68] = @"д"; // Unicode 0x0434 Cyrillic (Lower) De
            arrMarc2Unicode[69] = @"е"; // Unicode 0x0435 Cyrillic (Lower) Ye
            arrMarc2Unicode[70] = @"ф"; // Unicode 0x0444 Cyrillic (Lower) Ef
            arrMarc2Unicode[71] = @"г"; // Unicode 0x0433 Cyrillic (Lower) Ghe
            arrMarc2Unicode[72] = @"х"; // Unicode 0x0445 Cyrillic (Lower) Kha
            arrMarc2Unicode[73] = @"и"; // Unicode 0x0438 Cyrillic (Lower) I
            arrMarc2Unicode[74] = @"й"; // Unicode 0x0439 Cyrillic (Lower) Short I
            arrMarc2Unicode[75] = @"к"; // Unicode 0x043A Cyrillic (Lower) Ka
            arrMarc2Unicode[76] = @"л"; // Unicode 0x043B Cyrillic (Lower) El
            arrMarc2Unicode[77] = @"м"; // Unicode 0x043C Cyrillic (Lower) Em
            arrMarc2Unicode[78] = @"н"; // Unicode 0x043D Cyrillic (Lower) En
            arrMarc2Unicode[79] = @"о"; // Unicode 0x043E Cyrillic (Lower) O
            arrMarc2Unicode[80] = @"п"; // Unicode 0x043F Cyrillic (Lower) Pe
            arrMarc2Unicode[81] = @"я"; // Unicode 0x044F Cyrillic (Lower) Ya
            arrMarc2Unicode[82] = @"р"; // Unicode 0x0440 Cyrillic (Lower) Er
            arrMarc2Unicode[83] = @"с"; // Unicode 0x0441 Cyrillic (Lower) Es
            arrMarc2Unicode[84] = @"т"; // Unicode 0x0442 Cyrillic (Lower) Te
            arrMarc2Unicode[85] = @"у"; // Unicode 0x0443 Cyrillic (Lower) U
            arrMarc2Unicode[86] = @"ж"; // Unicode 0x0436 Cyrillic (Lower) Zhe
            arrMarc2Unicode[87] = @"в"; // Unicode 0x0432 Cyrillic (Lower) Ve
            arrMarc2Unicode[88] = @"ь"; // Unicode 0x044C Cyrillic (Lower) Soft Sign
            arrMarc2Unicode[89] = @"ы"; // Unicode 0x044B Cyrillic (Lower) Yeru
            arrMarc2Unicode[90] = @"з"; // Unicode 0x0437 Cyrillic (Lower) Ze
            arrMarc2Unicode[91] = @"ш"; // Unicode 0x0448 Cyrillic (Lower) Sha
            arrMarc2Unicode[92] = @"э"; // Unicode 0x044D Cyrillic (Lower) E
            arrMarc2Unicode[93] = @"щ"; // Unicode 0x0449 Cyrillic (Lower) Shcha
            arrMarc2Unicode[94] = @"ч"; // Unicode 0x0447 Cyrillic (Lower) Che
            arrMarc2Unicode[95] = @"ъ"; // Unicode 0x044A Cyrillic (Lower) Hard Sign
            // Bytes 96 to 126 repeat the lowercase run one position block higher as capitals: byte
            // n here gives the capital of byte n minus 32, so byte 97 gives "А" to match byte 65's
            // "а".
            arrMarc2Unicode[96] = @"Ю"; // Unicode 0x042E Cyrillic (Upper) Yu
            arrMarc2Unicode[97] = @"А"; // Unicode 0x0410 Cyrillic (Upper) A
            arrMarc2Unicode[98] = @"Б"; // Unicode 0x0411 Cyrillic (Upper) Be
            arrMarc2Unicode[99] = @"Ц"; // Unicode 0x0426 Cyrillic (Upper) Tse
            arrMarc2Unicode[100] = @"Д"; // Unicode 0x0414 Cyrillic (Upper) De
            arrMarc2Unicode[101] = @"Е"; // Unicode 0x0415 Cyrillic (Upper) Ye
            arrMarc2Unicode[102] = @"Ф"; // Unicode 0x0424 Cyrillic (Upper) Ef
            arrMarc2Unicode[103] = @"Г"; // Unicode 0x0413 Cyrillic (Upper) Ghe
            arrMarc2Unicode[104] = @"Х"; // Unicode 0x0425 Cyrillic (Upper) Kha
            arrMarc2Unicode[105] = @"И"; // Unicode 0x0418 Cyrillic (Upper) I
            arrMarc2Unicode[106] = @"Й"; // Unicode 0x0419 Cyrillic (Upper) Short I
            arrMarc2Unicode[107] = @"К"; // Unicode 0x041A Cyrillic (Upper) Ka
            arrMarc2Unicode[108] = @"Л"; // Unicode 0x041B Cyrillic (Upper) El
            arrMarc2Unicode[109] = @"М"; // Unicode 0x041C Cyrillic (Upper) Em
            arrMarc2Unicode[110] = @"Н"; // Unicode 0x041D Cyrillic (Upper) En
            arrMarc2Unicode[111] = @"О"; // Unicode 0x041E Cyrillic (Upper) O
            arrMarc2Unicode[112] = @"П"; // Unicode 0x041F Cyrillic (Upper) Pe
            arrMarc2Unicode[113] = @"Я"; // Unicode 0x042F Cyrillic (Upper) Ya
            arrMarc2Unicode[114] = @"Р"; // Unicode 0x0420 Cyrillic (Upper) Er
            arrMarc2Unicode[115] = @"С"; // Unicode 0x0421 Cyrillic (Upper) Es
            arrMarc2Unicode[116] = @"Т"; // Unicode 0x0422 Cyrillic (Upper) Te
            arrMarc2Unicode[117] = @"У"; // Unicode 0x0423 Cyrillic (Upper) U
            arrMarc2Unicode[118] = @"Ж"; // Unicode 0x0416 Cyrillic (Upper) Zhe
            arrMarc2Unicode[119] = @"В"; // Unicode 0x0412 Cyrillic (Upper) Ve
            arrMarc2Unicode[120] = @"Ь"; // Unicode 0x042C Cyrillic (Upper) Soft Sign
            arrMarc2Unicode[121] = @"Ы"; // Unicode 0x042B Cyrillic (Upper) Yeru
            arrMarc2Unicode[122] = @"З"; // Unicode 0x0417 Cyrillic (Upper) Ze
            arrMarc2Unicode[123] = @"Ш"; // Unicode 0x0428 Cyrillic (Upper) Sha
            arrMarc2Unicode[124] = @"Э"; // Unicode 0x042D Cyrillic (Upper) E
            arrMarc2Unicode[125] = @"Щ"; // Unicode 0x0429 Cyrillic (Upper) Shcha
            // Byte 127 and bytes 0 to 32 are never set here and stay empty; space and the control
            // bytes come from the separate control table.
            arrMarc2Unicode[126] = @"Ч"; // Unicode 0x0427 Cyrillic (Upper) Che
            // Bytes 161 to 254 repeat bytes 33 to 126 with the high bit set, so byte n here gives
            // the same text as byte n minus 128, for example 193 and 65 both give "а". Keep the
            // two halves in step when changing either one.
            arrMarc2Unicode[161] = @"!"; // Unicode 0x0021 Exclamation Mark
            arrMarc2Unicode[162] = @""""; // Unicode 0x0022 Quotation Mark
            arrMarc2Unicode[163] = @"#"; // Unicode 0x0023 Number Sign
            arrMarc2Unicode[164] = @"$"; // Unicode 0x0024 Dollar Sign
            arrMarc2Unicode[165] = @"%"; // Unicode 0x0025 Percent Sign
            arrMarc2Unicode[166] = @"&"; // Unicode 0x0026 Ampersand
            arrMarc2Unicode[167] = @"'"; // Unicode 0x0027 Apostrophe
            arrMarc2Unicode[168] = @"("; // Unicode 0x0028 Left Parenthesis
            arrMarc2Unicode[169] = @")"; // Unicode 0x0029 Right Parenthesis
            arrMarc2Unicode[170] = @"*"; // Unicode 0x002A Asterisk
            arrMarc2Unicode[171] = @"+"; // Unicode 0x002B Plus Sign
            arrMarc2Unicode[172] = @","; // Unicode 0x002C Comma
            arrMarc2Unicode[173] = @"-"; // Unicode 0x002D Hyphen-Minus
            arrMarc2Unicode[174] = @"."; // Unicode 0x002E Full Stop
            arrMarc2Unicode[175] = @"/"; // Unicode 0x002F Solidus
            arrMarc2Unicode[176] = @"0"; // Unicode 0x0030 Digit Zero
            arrMarc2Unicode[177] = @"1"; // Unicode 0x0031 Digit One
            arrMarc2Unicode[178] = @"2"; // Unicode 0x0032 Digit Two
            arrMarc2Unicode[179] = @"3"; // Unicode 0x0033 Digit Three
            arrMarc2Unicode[180] = @"4"; // Unicode 0x0034 Digit Four
            arrMarc2Unicode[181] = @"5"; // Unicode 0x0035 Digit Five
            arrMarc2Unicode[182] = @"6"; // Unicode 0x0036 Digit Six
            arrMarc2Unicode[183] = @"7"; // Unicode 0x0037 Digit Seven
            arrMarc2Unicode[184] = @"8"; // Unicode 0x0038 Digit Eight
            arrMarc2Unicode[185] = @"9"; // Unicode 0x0039 Digit Nine
            arrMarc2Unicode[186] = @":"; // Unicode 0x003A Colon
            arrMarc2Unicode[187] = @";"; // Unicode 0x003B Semicolon
            arrMarc2Unicode[188] = @"<"; // Unicode 0x003C Less-Than Sign
            arrMarc2Unicode[189] = @"="; // Unicode 0x003D Equals Sign
            arrMarc2Unicode[190] = @">"; // Unicode 0x003E Greater-Than Sign
            arrMarc2Unicode[191] = @"?"; // Unicode 0x003F Question Mark
            arrMarc2Unicode[192] = @"ю"; // Unicode 0x044E Cyrillic (Lower) Yu
            arrMarc2Unicode[193] = @"а"; // Unicode 0x0430 Cyrillic (Lower) A
            arrMarc2Unicode[194] = @"б"; // Unicode 0x0431 Cyrillic (Lower) Be
            arrMarc2Unicode[195] = @"ц"; // Unicode 0x0446 Cyrillic (Lower) Tse
            arrMarc2Unicode[196] = @"д"; // Unicode 0x0434 Cyrillic (Lower) De
            arrMarc2Unicode[197] = @"е"; // Unicode 0x0435 Cyrillic (Lower) Ye
            arrMarc2Unicode[198] = @"ф"; // Unicode 0x0444 Cyrillic (Lower) Ef
            arrMarc2Unicode[199] = @"г"; // Unicode 0x0433 Cyrillic (Lower) Ghe
            arrMarc2Unicode[200] = @"х"; // Unicode 0x0445 Cyrillic (Lower) Kha
            arrMarc2Unicode[201] = @"и"; // Unicode 0x0438 Cyrillic (Lower) I
            arrMarc2Unicode[202] = @"й"; // Unicode 0x0439 Cyrillic (Lower) Short I
            arrMarc2Unicode[203] = @"к"; // Unicode 0x043A Cyrillic (Lower) Ka
            arrMarc2Unicode[204] = @"л"; // Unicode 0x043B Cyrillic (Lower) El
            arrMarc2Unicode[205] = @"м"; // Unicode 0x043C Cyrillic (Lower) Em
            arrMarc2Unicode[206] = @"н"; // Unicode 0x043D Cyrillic (Lower) En
            arrMarc2Unicode[207] = @"о"; // Unicode 0x043E Cyrillic (Lower) O
            arrMarc2Unicode[208] = @"п"; // Unicode 0x043F Cyrillic (Lower) Pe
            arrMarc2Unicode[209] = @"я"; // Unicode 0x044F Cyrillic (Lower) Ya
            arrMarc2Unicode[210] = @"р"; // Unicode 0x0440 Cyrillic (Lower) Er
            arrMarc2Unicode[211] = @"с"; // Unicode 0x0441 Cyrillic (Lower) Es
            arrMarc2Unicode[212] = @"т"; // Unicode 0x0442 Cyrillic (Lower) Te
            arrMarc2Unicode[213] = @"у"; // Unicode 0x0443 Cyrillic (Lower) U
            arrMarc2Unicode[214] = @"ж"; // Unicode 0x0436 Cyrillic (Lower) Zhe
            arrMarc2Unicode[215] = @"в"; // Unicode 0x0432 Cyrillic (Lower) Ve
            arrMarc2Unicode[216] = @"ь"; // Unicode 0x044C Cyrillic (Lower) Soft Sign
            arrMarc2Unicode[217] = @"ы"; // Unicode 0x044B Cyrillic (Lower) Yeru
            arrMarc2Unicode[218] = @"з"; // Unicode 0x0437 Cyrillic (Lower) Ze
            arrMarc2Unicode[219] = @"ш"; // Unicode 0x0448 Cyrillic (Lower) Sha
            arrMarc2Unicode[220] = @"э"; // Unicode 0x044D Cyrillic (Lower) E
            arrMarc2Unicode[221] = @"щ"; // Unicode 0x0449 Cyrillic (Lower) Shcha
            arrMarc2Unicode[222] = @"ч"; // Unicode 0x0447 Cyrillic (Lower) Che
            arrMarc2Unicode[223] = @"ъ"; // Unicode 0x044A Cyrillic (Lower) Hard Sign
            arrMarc2Unicode[224] = @"Ю"; // Unicode 0x042E Cyrillic (Upper) Yu
            arrMarc2Unicode[225] = @"А"; // Unicode 0x0410 Cyrillic (Upper) A
            arrMarc2Unicode[226] = @"Б"; // Unicode 0x0411 Cyrillic (Upper) Be
            arrMarc2Unicode[227] = @"Ц"; // Unicode 0x0426 Cyrillic (Upper) Tse
            arrMarc2Unicode[228] = @"Д"; // Unicode 0x0414 Cyrillic (Upper) De
            arrMarc2Unicode[229] = @"Е"; // Unicode 0x0415 Cyrillic (Upper) Ye
            arrMarc2Unicode[230] = @"Ф"; // Unicode 0x0424 Cyrillic (Upper) Ef
            arrMarc2Unicode[231] = @"Г"; // Unicode 0x0413 Cyrillic (Upper) Ghe
            arrMarc2Unicode[232] = @"Х"; // Unicode 0x0425 Cyrillic (Upper) Kha
            arrMarc2Unicode[233] = @"И"; // Unicode 0x0418 Cyrillic (Upper) I
            arrMarc2Unicode[234] = @"Й"; // Unicode 0x0419 Cyrillic (Upper) Short I
            arrMarc2Unicode[235] = @"К"; // Unicode 0x041A Cyrillic (Upper) Ka
            arrMarc2Unicode[236] = @"Л"; // Unicode 0x041B Cyrillic (Upper) El
            arrMarc2Unicode[237] = @"М"; // Unicode 0x041C Cyrillic (Upper) Em
            arrMarc2Unicode[238] = @"Н"; // Unicode 0x041D Cyrillic (Upper) En
            arrMarc2Unicode[239] = @"О"; // Unicode 0x041E Cyrillic (Upper) O
            arrMarc2Unicode[240] = @"П"; // Unicode 0x041F Cyrillic (Upper) Pe
            arrMarc2Unicode[241] = @"Я"; // Unicode 0x042F Cyrillic (Upper) Ya
            arrMarc2Unicode[242] = @"Р"; // Unicode 0x0420 Cyrillic (Upper) Er
            arrMarc2Unicode[243] = @"С"; // Unicode 0x0421 Cyrillic (Upper) Es
            arrMarc2Unicode[244] = @"Т"; // Unicode 0x0422 Cyrillic (Upper) Te
            arrMarc2Unicode[245] = @"У"; // Unicode 0x0423 Cyrillic (Upper) U
            arrMarc2Unicode[246] = @"Ж"; // Unicode 0x0416 Cyrillic (Upper) Zhe
            arrMarc2Unicode[247] = @"В"; // Unicode 0x0412 Cyrillic (Upper) Ve
            arrMarc2Unicode[248] = @"Ь"; // Unicode 0x042C Cyrillic (Upper) Soft Sign
            arrMarc2Unicode[249] = @"Ы"; // Unicode 0x042B Cyrillic (Upper) Yeru
            arrMarc2Unicode[250] = @"З"; // Unicode 0x0417 Cyrillic (Upper) Ze
            arrMarc2Unicode[251] = @"Ш"; // Unicode 0x0428 Cyrillic (Upper) Sha
            arrMarc2Unicode[252] = @"Э"; // Unicode 0x042D Cyrillic (Upper) E
            arrMarc2Unicode[253] = @"Щ"; // Unicode 0x0429 Cyrillic (Upper) Shcha
            // Byte 255, like byte 128 to 160, keeps the empty string.
            arrMarc2Unicode[254] = @"Ч"; // Unicode 0x0427 Cyrillic (Upper) Che


        }

        /// <summary>
        /// The array must be created before the fill, since LoadArray writes into it by index and
        /// does not allocate it.
        /// </summary>
        public CyrillicBasicCharSet()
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

        /// <summary>
        /// Every code in this set is one byte long.
        /// </summary>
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
