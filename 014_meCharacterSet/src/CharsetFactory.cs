/*
 * Decodes MARC-8 byte arrays into strings by keeping three active character sets in objG: slot 0
 * is G0, slot 1 is G1 and slot 2 is the control set, starting as ASCII, ANSEL and Control.
 * MARC8ToString walks the bytes and at each position tries the three slots in order, handing any
 * byte 27 to priEscape, which may replace the G0 or G1 slot and return the index after the escape
 * sequence. Combining marks are held back and written after the next base character. GetCharSet
 * creates each set lazily and caches it, so the objects in objG are shared with later callers.
 * objG is not reset between decode calls, so an escape seen in one call still applies to the next.
 * Problems go to priWarning, which raises an error only when Diagnostics is diagFatal.
 */
using Microsoft.VisualBasic;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic.CompilerServices;
using VB = Microsoft.VisualBasic;

namespace meCharacterSet
{
    /// <summary>
    /// This class serves as a general interface to G-Zero and G-One charsets.
    /// </summary>
    internal class CharsetFactory
    {
        /// <summary>
        /// Indexes into objG; the decode loop tries GG0, then GG1, then CTL and stops after CTL.
        /// </summary>
        private enum CharSet : int
        {
            GG0 = 0,
            GG1 = 1,
            CTL = 2,
        }


        /// <summary>
        /// diagNoChange is a sentinel meaning "keep the current setting"; in the shown code only
        /// diagFatal changes behaviour, making priWarning raise, while diagIgnore and diagLog both
        /// let warnings pass silently.
        /// </summary>
        public enum DIAGS : int
        {
            diagNoChange = 0,
            diagIgnore = 1,
            diagLog = 2,
            diagFatal = 3,
        }


        /// <summary>
        /// Values are the character codes that follow byte 27 in an escape; several members share a
        /// value, for example EscMultiG0A and EscMultiG0B1 are both 36, so they compare equal as
        /// enum values.
        /// </summary>
        public enum MARC8ESCAPES : int
        {
            escESCAPE = 27,                 // 1B
            escGREEKSYMBOLS = 103,          //  g
            escSUBSCRIPTS = 98,             //  b
            escSUPERSCRIPTS = 112,          //  p
            escASCIIDEFAULT = 115,          //  s
            escSINGLEG0A = 40,             //  (
            EscSingleG0B = 44,             //  ,
            EscMultiG0A = 36,             //  $
            EscMultiG0B1 = 36,             //  $1
            EscMultiG0B2 = 44,             //  $,1

            escSINGLEG1A = 41,             //  ) 
            EscSingleG1B = 45,             //  -
             EscMultiG1A1 = 36,               //  $)1
             EscMultiG1A2 = 41,               //  ) 
             EscMultiG1B1 = 36,               //  $-1
             EscMultiG1B2 = 45,               //  -

            escBASICARABIC = 51,           //  3
            escEXTENDEDARABIC = 52,        //  4
            escBASICLATIN = 66,            //  B
            EscExtendedLatin = 69,         //  E
            EscCJK = 49,                   //  1
            EscBasicCyrillic = 78,         //  N
            EscExtendedCyrillic = 81,      //  Q
            escBASICGREEK = 83,            //  S
            escBASICHEBREW = 50,           //  2
        }


        /// <summary>
        /// Keys understood by GetCharSet; any value outside this list reaches its default branch
        /// and raises ERR_UNKNOWN_CHARSET.
        /// </summary>
        public enum MARCCHARSET : int
        {
            csANSEL = 0,
            csArabic_Basic = 1,
            csArabic_Extended = 2,
            csASCII = 3,
            csControl = 4,
            csCyrillic_Basic = 5,
            csCyrillic_Extended = 6,
            csEast_Asian = 7,
            csGreek = 8,
            csGreek_Symbols = 9,
            csHebrew = 10,
            csSubscripts = 11,
            csSuperscripts = 12,
        }


        /// <summary>
        /// Three slots indexed by the CharSet enum; the constructor allocates it before
        /// Class_Initialize fills it.
        /// </summary>
        private _ICharSet[] objG;
        /// <summary>
        /// Read by priWarning on every warning.
        /// </summary>
        private CharsetFactory.DIAGS diagDiagnostics;
        /// <summary>
        /// Only ESCAPE is compared against in the decode loop; priEscape matches the other codes as
        /// one-character strings.
        /// </summary>
        private const int ESCAPE = 27;
        private const int GREEK_SYMBOLS = 103;
        private const int SUBSCRIPTS = 98;
        private const int SUPERSCRIPTS = 112;
        private const int ASCII_DEFAULT = 115;
        private const int SINGLE_G0_A = 40;
        private const int SINGLE_G0_B = 44;
        private const int MULTI_G0_A = 36;
        private const int MULTI_G0_B_1 = 36;
        private const int MULTI_G0_B_2 = 44;
        private const int SINGLE_G1_A = 41;
        private const int SINGLE_G1_B = 45;
        private const int MULTI_G1_A_1 = 36;
        private const int MULTI_G1_A_2 = 41;
        private const int MULTI_G1_B_1 = 36;
        private const int MULTI_G1_B_2 = 45;
        private const int BASIC_ARABIC = 51;
        private const int EXTENDED_ARABIC = 52;
        private const int BASIC_LATIN = 66;
        private const int EXTENDED_LATIN = 69;
        private const int CJK = 49;
        private const int BASIC_CYRILLIC = 78;
        private const int EXTENDED_CYRILLIC = 81;
        private const int BASIC_GREEK = 83;
        private const int BASIC_HEBREW = 50;
        /// <summary>
        /// Cache slots: each stays null until GetCharSet first asks for that set, and the same
        /// instance is then returned every time.
        /// </summary>
        private _ICharSet objANSEL;
        private _ICharSet objARABIC_BASIC;
        private _ICharSet objARABIC_EXTENDED;
        private _ICharSet objASCII;
        private _ICharSet objCONTROL;
        private _ICharSet objCYRILLIC_BASIC;
        private _ICharSet objCYRILLIC_EXTENDED;
        private _ICharSet objEAST_ASIAN;
        private _ICharSet objGREEK;
        private _ICharSet objGREEK_SYMBOLS;
        private _ICharSet objHEBREW;
        private _ICharSet objSUBSCRIPTS;
        private _ICharSet objSUPERSCRIPTS;
        private void Class_Initialize()
        {
            // Going through GetCharSet means objG[0] is the cached ASCII object, so a later "s" or
            // "B" escape puts back that same instance.
            CharsetFactory.MARCCHARSET cs = CharsetFactory.MARCCHARSET.csASCII;
            this.objG[0] = this.GetCharSet(ref cs);
            cs = CharsetFactory.MARCCHARSET.csANSEL;
            this.objG[1] = this.GetCharSet(ref cs);
            cs = CharsetFactory.MARCCHARSET.csControl;
            this.objG[2] = this.GetCharSet(ref cs);
            // Warnings are silent unless a caller raises this to diagFatal.
            this.diagDiagnostics = CharsetFactory.DIAGS.diagIgnore;
        }

        /// <summary>
        /// Drops every reference; runs from the finalizer.
        /// </summary>
        private void Class_Terminate()
        {
            this.objG[0] = null;
            this.objG[1] = null;
            this.objG[2] = null;
            this.objANSEL = null;
            this.objARABIC_BASIC = null;
            this.objARABIC_EXTENDED = null;
            this.objASCII = null;
            this.objCONTROL = null;
            this.objCYRILLIC_BASIC = null;
            this.objCYRILLIC_EXTENDED = null;
            this.objEAST_ASIAN = null;
            this.objGREEK = null;
            this.objGREEK_SYMBOLS = null;
            this.objHEBREW = null;
            this.objSUBSCRIPTS = null;
            this.objSUPERSCRIPTS = null;
        }

        /// <summary>
        /// Returns the cached instance for cs, building it on first request, so each set is
        /// constructed at most once per factory. For an unknown value it raises ERR_UNKNOWN_CHARSET
        /// with cs as the argument; if that call returns, the result is null.
        /// </summary>
        public _ICharSet GetCharSet(ref CharsetFactory.MARCCHARSET cs)
        {
            _ICharSet result = null;

            switch (cs)
            {
                case CharsetFactory.MARCCHARSET.csANSEL:
                    if (this.objANSEL == null)
                    {
                        this.objANSEL = new AnselCharSet();
                    }
                    result = this.objANSEL;
                    break;
                case CharsetFactory.MARCCHARSET.csArabic_Basic:
                    if (this.objARABIC_BASIC == null)
                    {
                        this.objARABIC_BASIC = new ArabicBasicCharSet();
                    }
                    result = this.objARABIC_BASIC;
                    break;
                case CharsetFactory.MARCCHARSET.csArabic_Extended:
                    if (this.objARABIC_EXTENDED == null)
                    {
                        this.objARABIC_EXTENDED = new ArabicExtendedCharSet();
                    }
                    result = this.objARABIC_EXTENDED;
                    break;
                case CharsetFactory.MARCCHARSET.csASCII:
                    if (this.objASCII == null)
                    {
                        this.objASCII = new ASCIICharSet();
                    }
                    result = this.objASCII;
                    break;
                case CharsetFactory.MARCCHARSET.csControl:
                    if (this.objCONTROL == null)
                    {
                        this.objCONTROL = new ControlCharSet();
                    }
                    result = this.objCONTROL;
                    break;
                case CharsetFactory.MARCCHARSET.csCyrillic_Basic:
                    if (this.objCYRILLIC_BASIC == null)
                    {
                        this.objCYRILLIC_BASIC = new CyrillicBasicCharSet();
                    }
                    result = this.objCYRILLIC_BASIC;
                    break;
                case CharsetFactory.MARCCHARSET.csCyrillic_Extended:
                    if (this.objCYRILLIC_EXTENDED == null)
                    {
                        this.objCYRILLIC_EXTENDED = new CyrillicExtendedCharSet();
                    }
                    result = this.objCYRILLIC_EXTENDED;
                    break;
                case CharsetFactory.MARCCHARSET.csEast_Asian:
                    if (this.objEAST_ASIAN == null)
                    {
                        this.objEAST_ASIAN = new EastAsianCharSet();
                    }
                    result = this.objEAST_ASIAN;
                    break;
                case CharsetFactory.MARCCHARSET.csGreek:
                    if (this.objGREEK == null)
                    {
                        this.objGREEK = new GreekCharSet();
                    }
                    result = this.objGREEK;
                    break;
                case CharsetFactory.MARCCHARSET.csGreek_Symbols:
                    if (this.objGREEK_SYMBOLS == null)
                    {
                        this.objGREEK_SYMBOLS = new GreekSymbolsCharSet();
                    }
                    result = this.objGREEK_SYMBOLS;
                    break;
                case CharsetFactory.MARCCHARSET.csHebrew:
                    if (this.objHEBREW == null)
                    {
                        this.objHEBREW = new HebrewCharSet();
                    }
                    result = this.objHEBREW;
                    break;
                case CharsetFactory.MARCCHARSET.csSubscripts:
                    if (this.objSUBSCRIPTS == null)
                    {
                        this.objSUBSCRIPTS = new SubscriptsCharSet();
                    }
                    result = this.objSUBSCRIPTS;
                    break;
                case CharsetFactory.MARCCHARSET.csSuperscripts:
                    if (this.objSUPERSCRIPTS == null)
                    {
                        this.objSUPERSCRIPTS = new SuperscriptsCharSet();
                    }
                    result = this.objSUPERSCRIPTS;
                    break;
                default:
                    object self = this;
                    int errNumber = CharSetUtil.ERR_UNKNOWN_CHARSET;
                    CharSetUtil.RaiseError(ref self, ref errNumber, new object[] { cs });
                    break;
            }

            return result;
        }

        /// <summary>
        /// The setter ignores diagNoChange, so that value can never become the stored setting.
        /// </summary>
        public CharsetFactory.DIAGS Diagnostics
        {
            get
            {
                return this.diagDiagnostics;
            }
            set
            {
                if (value != CharsetFactory.DIAGS.diagNoChange)
                {
                    this.diagDiagnostics = value;
                }
            }
        }
        /// <summary>
        /// Returns the current G0 set and, if G is not null, installs G in its place; passing null
        /// only reads. The ref argument is not written back.
        /// </summary>
        public _ICharSet G0([Optional][DefaultParameterValue(null)] ref _ICharSet G)
        {
            return this.priG(CharsetFactory.CharSet.GG0, G);
        }

        /// <summary>
        /// Same read-and-replace as G0, applied to the G1 slot.
        /// </summary>
        public _ICharSet G1([Optional][DefaultParameterValue(null)] ref _ICharSet G)
        {
            return this.priG(CharsetFactory.CharSet.GG1, G);
        }

        /// <summary>
        /// Each argument left null, or diag left at diagNoChange, keeps the existing setting; the
        /// control slot cannot be changed here.
        /// </summary>
        public void Initialize([Optional][DefaultParameterValue(null)] ref _ICharSet GZero, [Optional][DefaultParameterValue(null)] ref _ICharSet GOne, [Optional][DefaultParameterValue(CharsetFactory.DIAGS.diagNoChange)] ref CharsetFactory.DIAGS diag)
        {
            if (GZero != null)
            {
                this.objG[0] = GZero;
            }
            if (GOne != null)
            {
                this.objG[1] = GOne;
            }
            if (diag != CharsetFactory.DIAGS.diagNoChange)
            {
                this.diagDiagnostics = diag;
            }
        }

        /// <summary>
        /// lft is the index of the ESC byte and rt the exclusive end. Returns the index just after
        /// a recognised sequence, or lft itself when the sequence is too short or unknown, which
        /// the caller reads as "not an escape". Example: ESC "(" "N" at 0 to 2 with rt 3 sets G0 to
        /// Cyrillic Basic and returns 3; ESC "$" "," "1" with rt 4 sets G0 to East Asian and
        /// returns 4.
        /// </summary>
        private int priEscape(ref byte[] b, ref int lft, ref int rt)
        {
            string first;
            _ICharSet charSet = null;
            int next; int result;
            CharsetFactory.MARCCHARSET cs;
            // At least one byte must follow ESC; otherwise nothing is consumed.
            if (checked(lft + 1) >= rt)
            {
                result = lft;
            }
            else
            {
                first = this.priSubStr(ref b, checked(lft + 1), 1);
                next = checked(lft + 2);
                // The one-letter escapes "g", "b", "p" and "s" always target G0 and consume two
                // bytes.
                if (VB.Strings.StrComp(first, "g", CompareMethod.Binary) == 0) {
                    cs = CharsetFactory.MARCCHARSET.csGreek_Symbols;
                    charSet = this.GetCharSet(ref cs);
                } else if (VB.Strings.StrComp(first, "b", CompareMethod.Binary) == 0) {
                    cs = CharsetFactory.MARCCHARSET.csSubscripts;
                    charSet = this.GetCharSet(ref cs);
                } else if (VB.Strings.StrComp(first, "p", CompareMethod.Binary) == 0) {
                    cs = CharsetFactory.MARCCHARSET.csSuperscripts;
                    charSet = this.GetCharSet(ref cs);
                } else if (VB.Strings.StrComp(first, "s", CompareMethod.Binary) == 0) {
                    cs = CharsetFactory.MARCCHARSET.csASCII;
                    charSet = this.GetCharSet(ref cs);
                }
                if (charSet != null)
                {
                    this.objG[0] = charSet;
                    result = next;
                }
                else if (checked(lft + 2) >= rt)
                {
                    result = lft;
                }
                else
                {
                    next = checked(lft + 3);
                    string second = this.priSubStr(ref b, checked(lft + 2), 1);
                    string pair = first + second;
                    CharsetFactory.CharSet gset = CharsetFactory.CharSet.GG0;
                    string third;
                    // Order matters: "(" and "," select G0 and ")" and "-" select G1 with the set
                    // code in the second byte, and the three-byte "$)" "$-" "$," forms are tested
                    // before the bare "$" form. If "$)" appears with no third byte, the "$" branch
                    // takes ")" as the code, priGetCharset warns, and lft is returned.
                    if (VB.Strings.StrComp(first, "(", CompareMethod.Binary) == 0 | VB.Strings.StrComp(first, ",", CompareMethod.Binary) == 0) {
                        gset = CharsetFactory.CharSet.GG0;
                        charSet = this.priGetCharset(ref second);
                    } else if (VB.Strings.StrComp(first, ")", CompareMethod.Binary) == 0 | VB.Strings.StrComp(first, "-", CompareMethod.Binary) == 0) {
                        gset = CharsetFactory.CharSet.GG1;
                        charSet = this.priGetCharset(ref second);
                    } else if ((VB.Strings.StrComp(pair, "$)", CompareMethod.Binary) == 0 | VB.Strings.StrComp(pair, "$-", CompareMethod.Binary) == 0) & checked(lft + 3) < rt) {
                        gset = CharsetFactory.CharSet.GG1;
                        next = checked(lft + 4);
                        third = this.priSubStr(ref b, checked(lft + 3), 1);
                        charSet = this.priGetCharset(ref third);
                    } else if (VB.Strings.StrComp(pair, "$,", CompareMethod.Binary) == 0 & checked(lft + 3) < rt) {
                        gset = CharsetFactory.CharSet.GG0;
                        next = checked(lft + 4);
                        third = this.priSubStr(ref b, checked(lft + 3), 1);
                        charSet = this.priGetCharset(ref third);
                    } else if (VB.Strings.StrComp(first, "$", CompareMethod.Binary) == 0) {
                        gset = CharsetFactory.CharSet.GG0;
                        charSet = this.priGetCharset(ref second);
                    }
                    if (charSet != null)
                    {
                        // The previous set returned by priG is not needed here.
                        this.priG(gset, charSet);
                        result = next;
                    }
                    else
                    {
                        // This position is the zero-based index of the ESC byte, unlike the
                        // one-based position in MARC8ToString's warning.
                        string warning = "Invalid character escape at position " + Conversions.ToString(lft);
                        this.priWarning(ref warning);
                        result = lft;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the old occupant of the slot whether or not it is replaced; a null arg leaves
        /// the slot unchanged.
        /// </summary>
        private _ICharSet priG(CharsetFactory.CharSet G, _ICharSet arg)
        {
            _ICharSet previous = this.objG[(int)G];
            if (arg != null)
            {
                this.objG[(int)G] = arg;
            }
            return previous;
        }

        /// <summary>
        /// Maps the final code character of an escape to a set; "B" gives ASCII and "E" gives
        /// ANSEL. Any other code warns with its hex value and returns null, which priEscape turns
        /// into an unconsumed escape.
        /// </summary>
        private _ICharSet priGetCharset(ref string code)
        {
            _ICharSet charSet;
            CharsetFactory.MARCCHARSET cs;
            if (VB.Strings.StrComp(code, "3", CompareMethod.Binary) == 0)
            {
                cs = CharsetFactory.MARCCHARSET.csArabic_Basic;
                charSet = this.GetCharSet(ref cs);
            }
            else if (VB.Strings.StrComp(code, "4", CompareMethod.Binary) == 0)
            {
                cs = CharsetFactory.MARCCHARSET.csArabic_Extended;
                charSet = this.GetCharSet(ref cs);
            }
            else if (VB.Strings.StrComp(code, "B", CompareMethod.Binary) == 0)
            {
                cs = CharsetFactory.MARCCHARSET.csASCII;
                charSet = this.GetCharSet(ref cs);
            }
            else if (VB.Strings.StrComp(code, "E", CompareMethod.Binary) == 0)
            {
                cs = CharsetFactory.MARCCHARSET.csANSEL;
                charSet = this.GetCharSet(ref cs);
            }
            else if (VB.Strings.StrComp(code, "1", CompareMethod.Binary) == 0)
            {
                cs = CharsetFactory.MARCCHARSET.csEast_Asian;
                charSet = this.GetCharSet(ref cs);
            }
            else if (VB.Strings.StrComp(code, "N", CompareMethod.Binary) == 0)
            {
                cs = CharsetFactory.MARCCHARSET.csCyrillic_Basic;
                charSet = this.GetCharSet(ref cs);
            }
            else if (VB.Strings.StrComp(code, "Q", CompareMethod.Binary) == 0)
            {
                cs = CharsetFactory.MARCCHARSET.csCyrillic_Extended;
                charSet = this.GetCharSet(ref cs);
            }
            else if (VB.Strings.StrComp(code, "S", CompareMethod.Binary) == 0)
            {
                cs = CharsetFactory.MARCCHARSET.csGreek;
                charSet = this.GetCharSet(ref cs);
            }
            else if (VB.Strings.StrComp(code, "2", CompareMethod.Binary) == 0)
            {
                cs = CharsetFactory.MARCCHARSET.csHebrew;
                charSet = this.GetCharSet(ref cs);
            }
            else
            {
                string text = "Unknown charset " + this.priHexify(ref code);
                this.priWarning(ref text);
                charSet = null;
            }
            return charSet;
        }

        /// <summary>
        /// Lists the bytes set G would read starting at i, clipped at the end of the array, as hex
        /// followed by their big-endian value; for example bytes 0x41 0x42 with a two-byte set give
        /// "&amp;H41 &amp;H42 (16706)", since 65*256+66 = 16706. MARC8ToString passes a start
        /// inside the array, so at least one byte is read.
        /// </summary>
        private string priGetHex(ref byte[] b, ref _ICharSet G, ref int i)
        {
            string character;
            string hex = "";
            long value = 0;
            int last = checked(System.Math.Min(i + (int)G.CharSize, b.Length) - 1);
            for (int pos = i; pos <= last; pos = checked(pos + 1))
            {
                character = this.priSubStr(ref b, pos, 1);
                hex = hex + this.priHexify(ref character) + " ";
                value = checked(value * 256 + b[pos]);
            }
            // Drops the trailing space left after the last hex value.
            hex = VB.Strings.Left(hex, checked(VB.Strings.Len(hex) - 1));
            return hex + " (" + Conversions.ToString(value) + ")";
        }

        /// <summary>
        /// Prefixes the hex character code with "&amp;H"; "A" becomes "&amp;H41".
        /// </summary>
        private string priHexify(ref string C)
        {
            return "&H" + VB.Conversion.Hex(VB.Strings.Asc(C));
        }

        /// <summary>
        /// Encodes the chars with code page 1252 and reads the substring from those bytes.
        /// </summary>
        private string priSubStr(ref char[] b, object strt, object lngth)
        {
            byte[] bytes = System.Text.Encoding.GetEncoding(1252).GetBytes(b);
            return this.priSubStr(ref bytes, strt, lngth);
        }

        /// <summary>
        /// Decodes lngth bytes from strt with code page 1252, which maps each byte to one
        /// character, so string length equals byte count.
        /// </summary>
        private string priSubStr(ref byte[] b, object strt, object lngth)
        {
            return System.Text.Encoding.GetEncoding(1252).GetString(b, Conversions.ToInteger(strt), Conversions.ToInteger(lngth));
        }

        /// <summary>
        /// Raises ERR_DIAGNOSTIC with the message only under diagFatal; at every other level the
        /// message is discarded and decoding carries on.
        /// </summary>
        private void priWarning(ref string w)
        {
            if (this.diagDiagnostics == CharsetFactory.DIAGS.diagFatal)
            {
                object self = this;
                int errNumber = CharSetUtil.ERR_DIAGNOSTIC;
                CharSetUtil.RaiseError(ref self, ref errNumber, new object[] { w });
            }
        }

        /// <summary>
        /// Decodes the whole array with the current objG sets. At each position it tries G0, G1 and
        /// control in turn until one yields a non-empty mapping, consumes an escape, or takes a
        /// combining mark.
        /// </summary>
        public string MARC8ToString(ref byte[] b)
        {
            string combining = "";
            // Raises ERR_OPTION_BASE_0 when the array's lower bound is not 0.
            if (VB.Information.LBound(b, 1) != 0)
            {
                object self = this;
                int errNumber = CharSetUtil.ERR_OPTION_BASE_0;
                CharSetUtil.RaiseError(ref self, ref errNumber, new object[0]);
            }
            string result = "";
            int pos = 0;
            // One past the last index, so for a 5-byte array end is 5.
            int end = checked(VB.Information.UBound(b, 1) + 1);
            while (pos < end)
            {
                bool handled = false;
                string found = "";
                int start = pos;
                // Every position starts the search again at G0.
                CharsetFactory.CharSet CHARSET = CharsetFactory.CharSet.GG0;
                do
                {
                    byte charSize = this.objG[(int)CHARSET].CharSize;
                    // When the set's character would run past the end, the next set is tried;
                    // continue in a do-while jumps to the loop condition, so the counter still
                    // reaches its limit.
                    if (checked(pos + (int)charSize) > end)
                    {
                        CHARSET++;
                        continue;
                    }
                    string chunk = this.priSubStr(ref b, pos, charSize);
                    // An ESC at the start of the chunk is tried as an escape; if priEscape returns
                    // pos unchanged, the chunk is then decoded like any other.
                    if (VB.Strings.Asc(VB.Strings.Left(chunk, 1)) == ESCAPE)
                    {
                        int next = this.priEscape(ref b, ref pos, ref end);
                        if (next != pos)
                        {
                            pos = next;
                            handled = true;
                            break;
                        }
                    }
                    // A combining mark is held in combining instead of being written now, and is
                    // emitted after the next base character; bytes "mark" then "e" come out as "e"
                    // followed by the mark.
                    if (this.objG[(int)CHARSET].Combining(ref chunk))
                    {
                        combining += this.objG[(int)CHARSET].Lookup(ref chunk);
                        pos = checked(pos + (int)charSize);
                        handled = true;
                        break;
                    }
                    found = this.objG[(int)CHARSET].Lookup(ref chunk);
                    // When the set has no text for a code below 30, the raw character with that
                    // code is used instead.
                    if (VB.Strings.StrComp(found, "", CompareMethod.Binary) == 0 && VB.Strings.Asc(chunk) < 30)
                    {
                        found = (Conversions.ToString(VB.Strings.Chr(VB.Strings.Asc(chunk))));
                    }
                    // A non-empty result ends the search at this position; otherwise the next set
                    // is tried.
                    if (VB.Strings.Len(found) > 0)
                    {
                        pos = checked(pos + (int)charSize);
                        break;
                    }
                    CHARSET++;
                }
                while (CHARSET <= CharsetFactory.CharSet.CTL);
                // Escapes and combining marks have already moved pos, so only a looked-up
                // character, or a failure, needs handling here.
                if (!handled)
                {
                    // If found is empty but marks are pending, the else branch flushes the marks
                    // without moving pos, and the same byte is tried again on the next pass.
                    if (VB.Strings.Len(found) == 0 & VB.Strings.Len(combining) == 0)
                    {
                        // Gives a one-based position and shows how each of the three sets would
                        // read the bytes there; decoding then skips a single byte.
                        string warning = "No mapping to a valid character at position " + Conversions.ToString(checked(start + 1)) + ": considered " + this.priGetHex(ref b, ref this.objG[0], ref start) + " in " + this.objG[0].Name + " ; " + this.priGetHex(ref b, ref this.objG[1], ref start) + " in " + this.objG[1].Name + " ; " + this.priGetHex(ref b, ref this.objG[2], ref start) + " in " + this.objG[2].Name;
                        this.priWarning(ref warning);
                        pos = checked(pos + 1);
                    }
                    else
                    {
                        result = result + found + combining;
                        combining = "";
                    }
                }
            }
            // Marks with no following base character are appended at the end.
            return result + combining;
        }

        /// <summary>
        /// Decodes like MARC8ToString after encoding the chars with code page 1252. An empty decode
        /// returns null rather than an empty string, because result starts as null and the loop
        /// never runs.
        /// </summary>
        public string MARC8ToStringWEntities(ref char[] b)
        {
            byte[] bytes = System.Text.Encoding.GetEncoding(1252).GetBytes(b);
            string decoded = this.MARC8ToString(ref bytes);
            string result = null;
            for (int length = VB.Strings.Len(decoded), pos = 1; pos <= length; pos = checked(pos + 1))
            {
                string C = VB.Strings.Mid(decoded, pos, 1);
                // Characters up to 126 are copied as they are. Every other character, including
                // 127, becomes a hex entity; for example U+00E9 becomes "&#XE9;".
                if (VB.Strings.AscW(C) < 127)
                {
                    result += C;
                }
                else
                {
                    result = result + "&#X" + VB.Conversion.Hex(VB.Strings.AscW(C)) + ";";
                }
            }
            return result;
        }

        /// <summary>
        /// Encodes the chars with code page 1252 and returns MARC8ToString's .NET string; no UTF-8
        /// byte encoding happens here.
        /// </summary>
        public string MARC8ToUTF8(ref char[] b)
        {
            byte[] bytes = System.Text.Encoding.GetEncoding(1252).GetBytes(b);
            return this.MARC8ToString(ref bytes);
        }

        /// <summary>
        /// objG must exist before Class_Initialize assigns its three slots.
        /// </summary>
        public CharsetFactory()
        {
            objG = new _ICharSet[3];
            Class_Initialize();
        }

        /// <summary>
        /// Clears the cached sets when the garbage collector finalizes the factory.
        /// </summary>
        ~CharsetFactory()
        {
            Class_Terminate();
        }
    }
}
