/*
 * Maps single-byte codes to Unicode strings for Arabic script, digits and punctuation through the
 * _ICharSet contract. The constructor builds one 256-slot table. LoadArray fills it once, and the
 * bytes assigned below then overwrite that fill. Lookup indexes the table by the byte value of a
 * one-character input. Each assignment from 161 to 250 repeats the one 128 lower, so 200 and 72
 * both give "ب". Combining answers false for every byte after its length check.
 */
namespace meCharacterSet
{
    internal partial class ArabicBasicCharSet : _ICharSet
    {
        /// <summary>
        /// Indexed directly by byte value 0–255; there is no flag table, because Combining answers
        /// without consulting one.
        /// </summary>
        string[] arrMarc2Unicode;

        public ArabicBasicCharSet()
        {
            // Allocated before Class_Initialize, which writes into it by index and would otherwise
            // hit a null reference.
            arrMarc2Unicode = new string[256];
            Class_Initialize();
        }

        void Class_Initialize()
        {
            // Runs first so the explicit entries below win; bytes not assigned here, such as 64,
            // 92, 117–119, 123–160 and 251–255, keep whatever LoadArray stored.
            CharSetUtil.LoadArray(ref arrMarc2Unicode, 255);
            // Lower block, bytes 33–122: most punctuation maps to itself, while a few bytes take
            // Arabic forms, for example 37 gives "٪", 44 gives "،" and 63 gives "؟".
            arrMarc2Unicode[33] = "!";
            arrMarc2Unicode[34] = "\"";
            arrMarc2Unicode[35] = "#";
            arrMarc2Unicode[36] = "$";
            arrMarc2Unicode[37] = "٪";
            arrMarc2Unicode[38] = "&";
            arrMarc2Unicode[39] = "'";
            arrMarc2Unicode[40] = "(";
            arrMarc2Unicode[41] = ")";
            arrMarc2Unicode[42] = "٭";
            arrMarc2Unicode[43] = "+";
            arrMarc2Unicode[44] = "،";
            arrMarc2Unicode[45] = "-";
            arrMarc2Unicode[46] = ".";
            arrMarc2Unicode[47] = "/";
            // Digits 48–57 map in order to the Arabic-Indic digits, so byte 48 + n returns the
            // digit for n; for example 53 gives "٥".
            arrMarc2Unicode[48] = "٠";
            arrMarc2Unicode[49] = "١";
            arrMarc2Unicode[50] = "٢";
            arrMarc2Unicode[51] = "٣";
            arrMarc2Unicode[52] = "٤";
            arrMarc2Unicode[53] = "٥";
            arrMarc2Unicode[54] = "٦";
            arrMarc2Unicode[55] = "٧";
            arrMarc2Unicode[56] = "٨";
            arrMarc2Unicode[57] = "٩";
            arrMarc2Unicode[58] = ":";
            arrMarc2Unicode[59] = "؛";
            arrMarc2Unicode[60] = "<";
            arrMarc2Unicode[61] = "=";
            arrMarc2Unicode[62] = ">";
            arrMarc2Unicode[63] = "؟";
            // Letters start at 65 and run in sequence to 90, pause for the brackets at 91 and 93
            // and the tatweel at 96, and continue from 97.
            arrMarc2Unicode[65] = "ء";
            arrMarc2Unicode[66] = "آ";
            arrMarc2Unicode[67] = "أ";
            arrMarc2Unicode[68] = "ؤ";
            arrMarc2Unicode[69] = "إ";
            arrMarc2Unicode[70] = "ئ";
            arrMarc2Unicode[71] = "ا";
            arrMarc2Unicode[72] = "ب";
            arrMarc2Unicode[73] = "ة";
            arrMarc2Unicode[74] = "ت";
            arrMarc2Unicode[75] = "ث";
            arrMarc2Unicode[76] = "ج";
            arrMarc2Unicode[77] = "ح";
            arrMarc2Unicode[78] = "خ";
            arrMarc2Unicode[79] = "د";
            arrMarc2Unicode[80] = "ذ";
            arrMarc2Unicode[81] = "ر";
            arrMarc2Unicode[82] = "ز";
            arrMarc2Unicode[83] = "س";
            arrMarc2Unicode[84] = "ش";
            arrMarc2Unicode[85] = "ص";
            arrMarc2Unicode[86] = "ض";
            arrMarc2Unicode[87] = "ط";
            arrMarc2Unicode[88] = "ظ";
            arrMarc2Unicode[89] = "ع";
            arrMarc2Unicode[90] = "غ";
            arrMarc2Unicode[91] = "[";
            arrMarc2Unicode[93] = "]";
            arrMarc2Unicode[96] = "ـ";
            arrMarc2Unicode[97] = "ف";
            arrMarc2Unicode[98] = "ق";
            arrMarc2Unicode[99] = "ك";
            arrMarc2Unicode[100] = "ل";
            arrMarc2Unicode[101] = "م";
            arrMarc2Unicode[102] = "ن";
            arrMarc2Unicode[103] = "ه";
            arrMarc2Unicode[104] = "و";
            arrMarc2Unicode[105] = "ى";
            arrMarc2Unicode[106] = "ي";
            arrMarc2Unicode[107] = "ً";
            arrMarc2Unicode[108] = "ٌ";
            arrMarc2Unicode[109] = "ٍ";
            arrMarc2Unicode[110] = "َ";
            arrMarc2Unicode[111] = "ُ";
            arrMarc2Unicode[112] = "ِ";
            arrMarc2Unicode[113] = "ّ";
            arrMarc2Unicode[114] = "ْ";
            arrMarc2Unicode[115] = "ٱ";
            arrMarc2Unicode[116] = "ٰ";
            arrMarc2Unicode[120] = "٬";
            arrMarc2Unicode[121] = "”";
            arrMarc2Unicode[122] = "“";
            // Upper block: bytes 161–250 repeat 33–122 entry by entry at an offset of 128, so 161
            // gives "!" like 33 and 250 gives "“" like 122; changing one block without the other
            // breaks that equality.
            arrMarc2Unicode[161] = "!";
            arrMarc2Unicode[162] = "\"";
            arrMarc2Unicode[163] = "#";
            arrMarc2Unicode[164] = "$";
            arrMarc2Unicode[165] = "٪";
            arrMarc2Unicode[166] = "&";
            arrMarc2Unicode[167] = "'";
            arrMarc2Unicode[168] = "(";
            arrMarc2Unicode[169] = ")";
            arrMarc2Unicode[170] = "٭";
            arrMarc2Unicode[171] = "+";
            arrMarc2Unicode[172] = "،";
            arrMarc2Unicode[173] = "-";
            arrMarc2Unicode[174] = ".";
            arrMarc2Unicode[175] = "/";
            arrMarc2Unicode[176] = "٠";
            arrMarc2Unicode[177] = "١";
            arrMarc2Unicode[178] = "٢";
            arrMarc2Unicode[179] = "٣";
            arrMarc2Unicode[180] = "٤";
            arrMarc2Unicode[181] = "٥";
            arrMarc2Unicode[182] = "٦";
            arrMarc2Unicode[183] = "٧";
            arrMarc2Unicode[184] = "٨";
            arrMarc2Unicode[185] = "٩";
            arrMarc2Unicode[186] = ":";
            arrMarc2Unicode[187] = "؛";
            arrMarc2Unicode[188] = "<";
            arrMarc2Unicode[189] = "=";
            arrMarc2Unicode[190] = ">";
            arrMarc2Unicode[191] = "؟";
            arrMarc2Unicode[193] = "ء";
            arrMarc2Unicode[194] = "آ";
            arrMarc2Unicode[195] = "أ";
            arrMarc2Unicode[196] = "ؤ";
            arrMarc2Unicode[197] = "إ";
            arrMarc2Unicode[198] = "ئ";
            arrMarc2Unicode[199] = "ا";
            arrMarc2Unicode[200] = "ب";
            arrMarc2Unicode[201] = "ة";
            arrMarc2Unicode[202] = "ت";
            arrMarc2Unicode[203] = "ث";
            arrMarc2Unicode[204] = "ج";
            arrMarc2Unicode[205] = "ح";
            arrMarc2Unicode[206] = "خ";
            arrMarc2Unicode[207] = "د";
            arrMarc2Unicode[208] = "ذ";
            arrMarc2Unicode[209] = "ر";
            arrMarc2Unicode[210] = "ز";
            arrMarc2Unicode[211] = "س";
            arrMarc2Unicode[212] = "ش";
            arrMarc2Unicode[213] = "ص";
            arrMarc2Unicode[214] = "ض";
            arrMarc2Unicode[215] = "ط";
            arrMarc2Unicode[216] = "ظ";
            arrMarc2Unicode[217] = "ع";
            arrMarc2Unicode[218] = "غ";
            arrMarc2Unicode[219] = "[";
            arrMarc2Unicode[221] = "]";
            arrMarc2Unicode[224] = "ـ";
            arrMarc2Unicode[225] = "ف";
            arrMarc2Unicode[226] = "ق";
            arrMarc2Unicode[227] = "ك";
            arrMarc2Unicode[228] = "ل";
            arrMarc2Unicode[229] = "م";
            arrMarc2Unicode[230] = "ن";
            arrMarc2Unicode[231] = "ه";
            arrMarc2Unicode[232] = "و";
            arrMarc2Unicode[233] = "ى";
            arrMarc2Unicode[234] = "ي";
            arrMarc2Unicode[235] = "ً";
            arrMarc2Unicode[236] = "ٌ";
            arrMarc2Unicode[237] = "ٍ";
            arrMarc2Unicode[238] = "َ";
            arrMarc2Unicode[239] = "ُ";
            arrMarc2Unicode[240] = "ِ";
            arrMarc2Unicode[241] = "ّ";
            arrMarc2Unicode[242] = "ْ";
            arrMarc2Unicode[243] = "ٱ";
            arrMarc2Unicode[244] = "ٰ";
            arrMarc2Unicode[248] = "٬";
            arrMarc2Unicode[249] = "”";
            arrMarc2Unicode[250] = "“";

        }

        /// <summary>
        /// Checks the input length against 1 and then returns false whichever byte was passed, so
        /// no code in this set is reported as combining.
        /// </summary>
        bool _ICharSet.Combining(ref string c)
        {
            CharSetUtil.CheckLength(this, c, 1);
            return false;
        }

        /// <summary>
        /// After the same length check, indexes the table by the input's byte value, which must
        /// fall in 0–255 for the access to succeed; byte 72 or 200 gives "ب".
        /// </summary>
        string _ICharSet.Lookup(ref string c)
        {
            CharSetUtil.CheckLength(this, c, 1);
            return arrMarc2Unicode[CharSetUtil.ByteValue(c)];
        }

        /// <summary>
        /// Each code is one unit, the same length that Combining and Lookup pass to CheckLength.
        /// </summary>
        byte _ICharSet.CharSize
        {
            get { return 1; }
        }
        /// <summary>
        /// Reports the runtime type name, which is "ArabicBasicCharSet" for this class.
        /// </summary>
        string _ICharSet.Name
        {
            get { return GetType().Name; }
        }
    }
}
