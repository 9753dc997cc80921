/*
 * Maps single-byte codes to extended Arabic letters and two combining marks through the _ICharSet
 * contract. The constructor allocates a 256-slot string table and a 256-slot flag table and fills
 * both once. Lookup and Combining then read those tables, indexing by the byte value of a
 * one-character input. The assignments for bytes 161–254 repeat those for 33–126 at an offset of
 * 128, so 177 and 49 both give "چ". In the flag table, this method sets only bytes 253 and 254 to
 * true.
 */
namespace meCharacterSet
{
    internal partial class ArabicExtendedCharSet : _ICharSet
    {
        string[] arrMarc2Unicode;
        /// <summary>
        /// Parallel to arrMarc2Unicode: the same byte indexes both, one giving the output string
        /// and the other whether that code is reported as combining.
        /// </summary>
        bool[] arrCombining;

        public ArabicExtendedCharSet()
        {
            // Both arrays must exist before Class_Initialize, since it writes into them by index;
            // 256 slots cover every byte value.
            arrMarc2Unicode = new string[256];
            arrCombining = new bool[256];
            Class_Initialize();
        }

        void Class_Initialize()
        {
            // The bulk fill comes first so the explicit entries overwrite it; bytes not assigned
            // below (0–32, 121–124, 127–160, 249–252, 255), and any flag not set true, keep what
            // LoadArray and LoadArrayB stored.
            CharSetUtil.LoadArray(ref arrMarc2Unicode, 255);
            CharSetUtil.LoadArrayB(ref arrCombining, 255);
            // Lower block, bytes 33–120: one letter per byte, not always in Unicode order; for
            // example 49 gives "چ" and 50 gives "ڿ".
            arrMarc2Unicode[33] = "۽";
            arrMarc2Unicode[34] = "ٲ";
            arrMarc2Unicode[35] = "ٳ";
            arrMarc2Unicode[36] = "ٹ";
            arrMarc2Unicode[37] = "ٺ";
            arrMarc2Unicode[38] = "ٻ";
            arrMarc2Unicode[39] = "ټ";
            arrMarc2Unicode[40] = "ٽ";
            arrMarc2Unicode[41] = "پ";
            arrMarc2Unicode[42] = "ٿ";
            arrMarc2Unicode[43] = "ڀ";
            arrMarc2Unicode[44] = "ځ";
            arrMarc2Unicode[45] = "ڂ";
            arrMarc2Unicode[46] = "ڃ";
            arrMarc2Unicode[47] = "ڄ";
            arrMarc2Unicode[48] = "څ";
            arrMarc2Unicode[49] = "چ";
            arrMarc2Unicode[50] = "ڿ";
            arrMarc2Unicode[51] = "ڇ";
            arrMarc2Unicode[52] = "ڈ";
            arrMarc2Unicode[53] = "ډ";
            arrMarc2Unicode[54] = "ڊ";
            arrMarc2Unicode[55] = "ڋ";
            arrMarc2Unicode[56] = "ڌ";
            arrMarc2Unicode[57] = "ڍ";
            arrMarc2Unicode[58] = "ڎ";
            arrMarc2Unicode[59] = "ڏ";
            arrMarc2Unicode[60] = "ڐ";
            arrMarc2Unicode[61] = "ڑ";
            arrMarc2Unicode[62] = "ڒ";
            arrMarc2Unicode[63] = "ړ";
            arrMarc2Unicode[64] = "ڔ";
            arrMarc2Unicode[65] = "ڕ";
            arrMarc2Unicode[66] = "ږ";
            arrMarc2Unicode[67] = "ڗ";
            arrMarc2Unicode[68] = "ژ";
            arrMarc2Unicode[69] = "ڙ";
            arrMarc2Unicode[70] = "ښ";
            arrMarc2Unicode[71] = "ڛ";
            arrMarc2Unicode[72] = "ڜ";
            arrMarc2Unicode[73] = "ۺ";
            arrMarc2Unicode[74] = "ڝ";
            arrMarc2Unicode[75] = "ڞ";
            arrMarc2Unicode[76] = "ۻ";
            arrMarc2Unicode[77] = "ڟ";
            arrMarc2Unicode[78] = "ڠ";
            arrMarc2Unicode[79] = "ۼ";
            arrMarc2Unicode[80] = "ڡ";
            arrMarc2Unicode[81] = "ڢ";
            arrMarc2Unicode[82] = "ڣ";
            arrMarc2Unicode[83] = "ڤ";
            arrMarc2Unicode[84] = "ڥ";
            arrMarc2Unicode[85] = "ڦ";
            arrMarc2Unicode[86] = "ڧ";
            arrMarc2Unicode[87] = "ڨ";
            arrMarc2Unicode[88] = "ک";
            arrMarc2Unicode[89] = "ڪ";
            arrMarc2Unicode[90] = "ګ";
            arrMarc2Unicode[91] = "ڬ";
            arrMarc2Unicode[92] = "ڭ";
            arrMarc2Unicode[93] = "ڮ";
            arrMarc2Unicode[94] = "گ";
            arrMarc2Unicode[95] = "ڰ";
            arrMarc2Unicode[96] = "ڱ";
            arrMarc2Unicode[97] = "ڲ";
            arrMarc2Unicode[98] = "ڳ";
            arrMarc2Unicode[99] = "ڴ";
            arrMarc2Unicode[100] = "ڵ";
            arrMarc2Unicode[101] = "ڶ";
            arrMarc2Unicode[102] = "ڷ";
            arrMarc2Unicode[103] = "ڸ";
            arrMarc2Unicode[104] = "ں";
            arrMarc2Unicode[105] = "ڻ";
            arrMarc2Unicode[106] = "ڼ";
            arrMarc2Unicode[107] = "ڽ";
            arrMarc2Unicode[108] = "ڹ";
            arrMarc2Unicode[109] = "ھ";
            arrMarc2Unicode[110] = "ۀ";
            arrMarc2Unicode[111] = "ۄ";
            arrMarc2Unicode[112] = "ۅ";
            arrMarc2Unicode[113] = "ۆ";
            arrMarc2Unicode[114] = "ۊ";
            arrMarc2Unicode[115] = "ۋ";
            arrMarc2Unicode[116] = "ۍ";
            arrMarc2Unicode[117] = "ێ";
            arrMarc2Unicode[118] = "ې";
            arrMarc2Unicode[119] = "ے";
            arrMarc2Unicode[120] = "ۓ";
            // The marks at 125 and 126 get no flag assignment in this method; only their copies at
            // 253 and 254 are set true below.
            arrMarc2Unicode[125] = "̆";
            arrMarc2Unicode[126] = "̌";
            // Upper block: each entry repeats the one 128 lower, so 161 and 33 both give "۽" and
            // 248 and 120 both give "ۓ"; edits to one block need the matching edit in the other to
            // keep them equal.
            arrMarc2Unicode[161] = "۽";
            arrMarc2Unicode[162] = "ٲ";
            arrMarc2Unicode[163] = "ٳ";
            arrMarc2Unicode[164] = "ٹ";
            arrMarc2Unicode[165] = "ٺ";
            arrMarc2Unicode[166] = "ٻ";
            arrMarc2Unicode[167] = "ټ";
            arrMarc2Unicode[168] = "ٽ";
            arrMarc2Unicode[169] = "پ";
            arrMarc2Unicode[170] = "ٿ";
            arrMarc2Unicode[171] = "ڀ";
            arrMarc2Unicode[172] = "ځ";
            arrMarc2Unicode[173] = "ڂ";
            arrMarc2Unicode[174] = "ڃ";
            arrMarc2Unicode[175] = "ڄ";
            arrMarc2Unicode[176] = "څ";
            arrMarc2Unicode[177] = "چ";
            arrMarc2Unicode[178] = "ڿ";
            arrMarc2Unicode[179] = "ڇ";
            arrMarc2Unicode[180] = "ڈ";
            arrMarc2Unicode[181] = "ډ";
            arrMarc2Unicode[182] = "ڊ";
            arrMarc2Unicode[183] = "ڋ";
            arrMarc2Unicode[184] = "ڌ";
            arrMarc2Unicode[185] = "ڍ";
            arrMarc2Unicode[186] = "ڎ";
            arrMarc2Unicode[187] = "ڏ";
            arrMarc2Unicode[188] = "ڐ";
            arrMarc2Unicode[189] = "ڑ";
            arrMarc2Unicode[190] = "ڒ";
            arrMarc2Unicode[191] = "ړ";
            arrMarc2Unicode[192] = "ڔ";
            arrMarc2Unicode[193] = "ڕ";
            arrMarc2Unicode[194] = "ږ";
            arrMarc2Unicode[195] = "ڗ";
            arrMarc2Unicode[196] = "ژ";
            arrMarc2Unicode[197] = "ڙ";
            arrMarc2Unicode[198] = "ښ";
            arrMarc2Unicode[199] = "ڛ";
            arrMarc2Unicode[200] = "ڜ";
            arrMarc2Unicode[201] = "ۺ";
            arrMarc2Unicode[202] = "ڝ";
            arrMarc2Unicode[203] = "ڞ";
            arrMarc2Unicode[204] = "ۻ";
            arrMarc2Unicode[205] = "ڟ";
            arrMarc2Unicode[206] = "ڠ";
            arrMarc2Unicode[207] = "ۼ";
            arrMarc2Unicode[208] = "ڡ";
            arrMarc2Unicode[209] = "ڢ";
            arrMarc2Unicode[210] = "ڣ";
            arrMarc2Unicode[211] = "ڤ";
            arrMarc2Unicode[212] = "ڥ";
            arrMarc2Unicode[213] = "ڦ";
            arrMarc2Unicode[214] = "ڧ";
            arrMarc2Unicode[215] = "ڨ";
            arrMarc2Unicode[216] = "ک";
            arrMarc2Unicode[217] = "ڪ";
            arrMarc2Unicode[218] = "ګ";
            arrMarc2Unicode[219] = "ڬ";
            arrMarc2Unicode[220] = "ڭ";
            arrMarc2Unicode[221] = "ڮ";
            arrMarc2Unicode[222] = "گ";
            arrMarc2Unicode[223] = "ڰ";
            arrMarc2Unicode[224] = "ڱ";
            arrMarc2Unicode[225] = "ڲ";
            arrMarc2Unicode[226] = "ڳ";
            arrMarc2Unicode[227] = "ڴ";
            arrMarc2Unicode[228] = "ڵ";
            arrMarc2Unicode[229] = "ڶ";
            arrMarc2Unicode[230] = "ڷ";
            arrMarc2Unicode[231] = "ڸ";
            arrMarc2Unicode[232] = "ں";
            arrMarc2Unicode[233] = "ڻ";
            arrMarc2Unicode[234] = "ڼ";
            arrMarc2Unicode[235] = "ڽ";
            arrMarc2Unicode[236] = "ڹ";
            arrMarc2Unicode[237] = "ھ";
            arrMarc2Unicode[238] = "ۀ";
            arrMarc2Unicode[239] = "ۄ";
            arrMarc2Unicode[240] = "ۅ";
            arrMarc2Unicode[241] = "ۆ";
            arrMarc2Unicode[242] = "ۊ";
            arrMarc2Unicode[243] = "ۋ";
            arrMarc2Unicode[244] = "ۍ";
            arrMarc2Unicode[245] = "ێ";
            arrMarc2Unicode[246] = "ې";
            arrMarc2Unicode[247] = "ے";
            arrMarc2Unicode[248] = "ۓ";
            arrMarc2Unicode[253] = "̆";
            arrMarc2Unicode[254] = "̌";
            // These two flags pair with the string entries at 253 and 254, so for byte 253
            // Combining returns true while Lookup returns its mark.
            arrCombining[253] = true;
            arrCombining[254] = true;

        }

        /// <summary>
        /// Checks the input against length 1, then returns the flag at its byte value; 253 gives
        /// true, while 33 gives whatever LoadArrayB stored, since this class sets no flag for it.
        /// </summary>
        bool _ICharSet.Combining(ref string c)
        {
            CharSetUtil.CheckLength(this, c, 1);
            return arrCombining[CharSetUtil.ByteValue(c)];
        }

        /// <summary>
        /// Indexes the string table the same way; 49 gives "چ", and the index must fall within
        /// 0–255 or the access throws IndexOutOfRangeException.
        /// </summary>
        string _ICharSet.Lookup(ref string c)
        {
            CharSetUtil.CheckLength(this, c, 1);
            return arrMarc2Unicode[CharSetUtil.ByteValue(c)];
        }

        /// <summary>
        /// One unit per code, matching the length both lookups pass to CheckLength.
        /// </summary>
        byte _ICharSet.CharSize
        {
            get { return 1; }
        }
        /// <summary>
        /// Returns the runtime type name, so this class reports "ArabicExtendedCharSet".
        /// </summary>
        string _ICharSet.Name
        {
            get { return GetType().Name; }
        }
    }
}
