using Microsoft.VisualBasic;

namespace meCharacterSet
{
    static class CharSetUtil
    {
        public const int MY_ERR_OFFSET = 200;
        public const int ERR_OPTION_BASE_0 = 101;
        public const int ERR_DIAGNOSTIC = 102;
        public const int ERR_STRING_TOO_LONG = 103;
        public const int ERR_UTF8_CONVERT = 104;
        public const int ERR_UNKNOWN_CHARSET = 105;

        /// <summary>
        /// The raised number is vbObjectError plus 200 plus n, so ERR_STRING_TOO_LONG (103) becomes
        /// vbObjectError + 303; checked makes an overflowing sum throw instead of wrapping. The who
        /// and s arguments are not used.
        /// </summary>
        public static void RaiseError(ref object who, ref int n, params object[] s)
        {
            Information.Err().Raise(checked(Constants.vbObjectError + MY_ERR_OFFSET + n), null, null, null, null);
        }

        /// <summary>
        /// Raises ERR_STRING_TOO_LONG (103) unless c holds exactly size characters, the CharSize of
        /// the set that looks it up.
        /// </summary>
        public static void CheckLength(object who, string c, byte size)
        {
            if (Strings.Len(c) != size) {
                int n = ERR_STRING_TOO_LONG;
                RaiseError(ref who, ref n, size);
            }
        }

        /// <summary>
        /// The byte value of a one-character string, read through code page 1252 as the factory
        /// builds its strings, whatever the locale.
        /// </summary>
        public static int ByteValue(string c)
        {
            return System.Text.Encoding.GetEncoding(1252).GetBytes(c)[0];
        }

        /// <summary>
        /// Sets indices 0 through u inclusive to the empty string, so the array needs at least u +
        /// 1 elements; a null array or a shorter one throws.
        /// </summary>
        public static void LoadArray(ref string[] tarray, int u)
        {
            int c = 0;
            int a;

            a = c;
            checked
            {
                for (; a <= u; a = a + 1)
                    tarray[a] = "";
            }
        }

        /// <summary>
        /// Sets indices 0 through u inclusive to false, with the same length rule as LoadArray.
        /// </summary>
        public static void LoadArrayB(ref bool[] tarray, int u)
        {

            int a;

            checked
            {
                for (a = 0; a <= u; a = a + 1)
                    tarray[a] = false;
            }
        }

    }
}
