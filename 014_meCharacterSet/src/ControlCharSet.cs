/*
 * Maps each one-byte code of this control set to its Unicode string through a 256-entry table
 * filled once at construction, where unlisted bytes give an empty string. Lookup and Combining
 * both raise error 103 unless given exactly one character.
 */
using Microsoft.VisualBasic;

namespace meCharacterSet
{
    internal class ControlCharSet : _ICharSet
    {
        private string[] arrMarc2Unicode;
        /// <summary>
        /// Blanking all 256 slots first makes every unlisted byte look up as "" rather than null.
        /// The constructor must allocate the array before this runs.
        /// </summary>
        private void Class_Initialize_Renamed()
        {
            CharSetUtil.LoadArray(ref arrMarc2Unicode, 255);

            arrMarc2Unicode[27] = "\u001B"; // Unicode 0x001b
            arrMarc2Unicode[29] = "\u001D"; // Unicode 0x001d
            arrMarc2Unicode[30] = "\u001E"; // Unicode 0x001e
            arrMarc2Unicode[31] = "\u001F"; // Unicode 0x001f
            arrMarc2Unicode[32] = " "; // Unicode 0x0020
            arrMarc2Unicode[136] = Strings.ChrW(152).ToString(); // Unicode 0x0098
            arrMarc2Unicode[137] = Strings.ChrW(156).ToString(); // Unicode 0x009c
            arrMarc2Unicode[141] = "\u200D"; // Unicode 0x200d
            arrMarc2Unicode[142] = "\u200C"; // Unicode 0x200c

        }

        public ControlCharSet()
        {
            arrMarc2Unicode = new string[256];
            Class_Initialize_Renamed();
        }

        bool _ICharSet.Combining(ref string c)
        {
            CharSetUtil.CheckLength(this, c, 1);
            // No byte in this set is combining.
            return false;
        }

        string _ICharSet.Lookup(ref string c)
        {
            CharSetUtil.CheckLength(this, c, 1);
            return arrMarc2Unicode[CharSetUtil.ByteValue(c)];
        }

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
