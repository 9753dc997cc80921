/*
 * Translates single-byte codes into Unicode strings through the _ICharSet contract, and reports
 * which codes are combining marks. The constructor allocates two 256-slot tables and fills each of
 * them once. After that, Lookup and Combining only read the tables, indexing by the byte value of
 * a one-character input. Bytes 161–200 give spacing letters and symbols such as "Ł" or "©". Bytes
 * 224–251 and 254 give combining diacritics, and every byte given a diacritic here is also set
 * true in the combining table.
 */
namespace meCharacterSet
{
    internal partial class AnselCharSet : _ICharSet
    {
        bool tSetMode;
        string[] arrMarc2Unicode;
        bool[] arrCombining;

        /// <summary>
        /// Allocation comes before Class_Initialize because that method writes into both arrays by
        /// index; 256 slots let every byte value 0–255 index them directly.
        /// </summary>
        public AnselCharSet()
        {
            arrMarc2Unicode = new string[256];
            arrCombining = new bool[256];
            Class_Initialize();
        }

        void Class_Initialize()
        {
            // The bulk fill runs first so the explicit assignments below overwrite it; bytes left
            // unassigned here, such as 175, 187, 201–223, 252, 253 or 255, keep whatever LoadArray
            // and LoadArrayB stored.
            CharSetUtil.LoadArray(ref arrMarc2Unicode, 255);
            CharSetUtil.LoadArrayB(ref arrCombining, 255);
            arrMarc2Unicode[161] = "Ł";
            arrMarc2Unicode[162] = "Ø";
            arrMarc2Unicode[163] = "Đ";
            arrMarc2Unicode[164] = "Þ";
            arrMarc2Unicode[165] = "Æ";
            arrMarc2Unicode[166] = "Œ";
            arrMarc2Unicode[167] = "ʹ";
            arrMarc2Unicode[168] = "·";
            arrMarc2Unicode[169] = "♭";
            arrMarc2Unicode[170] = "®";
            arrMarc2Unicode[171] = "±";
            arrMarc2Unicode[172] = "Ơ";
            arrMarc2Unicode[173] = "Ư";
            arrMarc2Unicode[174] = "ʾ";
            arrMarc2Unicode[176] = "ʻ";
            arrMarc2Unicode[177] = "ł";
            arrMarc2Unicode[178] = "ø";
            arrMarc2Unicode[179] = "đ";
            arrMarc2Unicode[180] = "þ";
            arrMarc2Unicode[181] = "æ";
            arrMarc2Unicode[182] = "œ";
            arrMarc2Unicode[183] = "ʺ";
            arrMarc2Unicode[184] = "ı";
            arrMarc2Unicode[185] = "£";
            arrMarc2Unicode[186] = "ð";
            arrMarc2Unicode[188] = "ơ";
            arrMarc2Unicode[189] = "ư";
            arrMarc2Unicode[192] = "°";
            arrMarc2Unicode[193] = "ℓ";
            arrMarc2Unicode[194] = "℗";
            arrMarc2Unicode[195] = "©";
            arrMarc2Unicode[196] = "♯";
            arrMarc2Unicode[197] = "¿";
            arrMarc2Unicode[198] = "¡";
            arrMarc2Unicode[199] = "ß";
            arrMarc2Unicode[200] = "€";
            arrMarc2Unicode[224] = "̉";
            arrMarc2Unicode[225] = "̀";
            arrMarc2Unicode[226] = "́";
            arrMarc2Unicode[227] = "̂";
            arrMarc2Unicode[228] = "̃";
            arrMarc2Unicode[229] = "̄";
            arrMarc2Unicode[230] = "̆";
            arrMarc2Unicode[231] = "̇";
            arrMarc2Unicode[232] = "̈";
            arrMarc2Unicode[233] = "̌";
            arrMarc2Unicode[234] = "̊";
            // Bytes 235 and 236 store the same string, as do 250 and 251, so Lookup gives
            // identical output for each pair.
            arrMarc2Unicode[235] = "͡";
            arrMarc2Unicode[236] = "͡";
            arrMarc2Unicode[237] = "̕";
            arrMarc2Unicode[238] = "̋";
            arrMarc2Unicode[239] = "̐";
            arrMarc2Unicode[240] = "̧";
            arrMarc2Unicode[241] = "̨";
            arrMarc2Unicode[242] = "̣";
            arrMarc2Unicode[243] = "̤";
            arrMarc2Unicode[244] = "̥";
            arrMarc2Unicode[245] = "̳";
            arrMarc2Unicode[246] = "̲";
            arrMarc2Unicode[247] = "̦";
            arrMarc2Unicode[248] = "̜";
            arrMarc2Unicode[249] = "̮";
            arrMarc2Unicode[250] = "͠";
            arrMarc2Unicode[251] = "͠";
            arrMarc2Unicode[254] = "̓";
            // These flags follow the diacritic entries above: byte 226 looks up a combining acute
            // and Combining reports true for it, while byte 161 ("Ł") gets no flag here.
            arrCombining[224] = true;
            arrCombining[225] = true;
            arrCombining[226] = true;
            arrCombining[227] = true;
            arrCombining[228] = true;
            arrCombining[229] = true;
            arrCombining[230] = true;
            arrCombining[231] = true;
            arrCombining[232] = true;
            arrCombining[233] = true;
            arrCombining[234] = true;
            arrCombining[235] = true;
            arrCombining[236] = true;
            arrCombining[237] = true;
            arrCombining[238] = true;
            arrCombining[239] = true;
            arrCombining[240] = true;
            arrCombining[241] = true;
            arrCombining[242] = true;
            arrCombining[243] = true;
            arrCombining[244] = true;
            arrCombining[245] = true;
            arrCombining[246] = true;
            arrCombining[247] = true;
            arrCombining[248] = true;
            arrCombining[249] = true;
            arrCombining[250] = true;
            arrCombining[251] = true;
            arrCombining[254] = true;

        }

        /// <summary>
        /// Passes the input to CheckLength with the expected length 1, matching CharSize, then
        /// reads the flag at the byte's index; ByteValue must yield 0–255 or the array access
        /// throws IndexOutOfRangeException.
        /// </summary>
        bool _ICharSet.Combining(ref string c)
        {
            CharSetUtil.CheckLength(this, c, 1);
            return arrCombining[CharSetUtil.ByteValue(c)];
        }

        /// <summary>
        /// Same length check as Combining, then returns the table entry; for an input whose byte
        /// value is 195 the result is "©".
        /// </summary>
        string _ICharSet.Lookup(ref string c)
        {
            CharSetUtil.CheckLength(this, c, 1);
            return arrMarc2Unicode[CharSetUtil.ByteValue(c)];
        }

        byte _ICharSet.CharSize
        {
            get { return 1; }
        }
        /// <summary>
        /// GetType() gives the runtime type, so an instance reports "AnselCharSet", and a derived
        /// type would report its own name.
        /// </summary>
        string _ICharSet.Name
        {
            get { return GetType().Name; }
        }
    }
}
