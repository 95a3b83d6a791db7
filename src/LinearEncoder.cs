using System;
using System.Text;

namespace BriraLio.Encoder
{
    /// <summary>
    /// Encodes text in a linear symbology as a string of modules, '1' dark and '0' light: a narrow
    /// element is one module and a wide one narrowratio modules, start and stop included.
    /// </summary>
    public class LinearEncoder
    {
        private const String Digits = "0123456789";
        private const String Code39Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%*";
        private const String CodabarChars = "0123456789-$:/.+ABCD";
        // A pattern lists a character's elements from its left, bar first, bars and spaces taking
        // turns; a set bit is a wide element.
        private static readonly int[] Code39Patterns =
        {
            0x034, 0x121, 0x061, 0x160, 0x031, 0x130, 0x070, 0x025, 0x124, 0x064,
            0x109, 0x049, 0x148, 0x019, 0x118, 0x058, 0x00D, 0x10C, 0x04C, 0x01C,
            0x103, 0x043, 0x142, 0x013, 0x112, 0x052, 0x007, 0x106, 0x046, 0x016,
            0x181, 0x0C1, 0x1C0, 0x091, 0x190, 0x0D0, 0x085, 0x184, 0x0C4, 0x0A8,
            0x0A2, 0x08A, 0x02A, 0x094
        };
        private static readonly int[] CodabarPatterns =
        {
            0x003, 0x006, 0x009, 0x060, 0x012, 0x042, 0x021, 0x024, 0x030, 0x048,
            0x00C, 0x018, 0x045, 0x051, 0x054, 0x015, 0x01A, 0x029, 0x00B, 0x00E
        };
        // The five elements of each digit in 2 of 5, two of them wide.
        private static readonly int[] TwoOfFivePatterns = { 0x06, 0x11, 0x09, 0x18, 0x05, 0x14, 0x0C, 0x03, 0x12, 0x0A };

        private StringBuilder modules;

        /// <summary>
        /// How many modules wide a wide element is.
        /// </summary>
        public int narrowratio = 3;

        /// <summary>
        /// Returns the modules of str in the given Symbology number, and leaves in str the data
        /// encoded: characters the symbology cannot hold dropped, Code39 upper-cased, I25 led by a
        /// 0 to an even count of digits. checkStr gets the check character, or "" when none is
        /// added; reserved and reserved1 get "".
        /// </summary>
        public String Encoding(int symbology, ref String str, Boolean addcheckdigit, out String checkStr, out String reserved, out String reserved1)
        {
            modules = new StringBuilder();
            checkStr = "";
            reserved = "";
            reserved1 = "";
            switch ((Symbology)symbology)
            {
                case Symbology.Code39:
                    str = Keep(str.ToUpperInvariant(), Code39Chars.Substring(0, 43));
                    if (addcheckdigit)
                    {
                        checkStr = Code39Chars[Sum(str, Code39Chars) % 43].ToString();
                    }
                    Characters("*" + str + checkStr + "*", Code39Chars, Code39Patterns, 9);
                    break;
                case Symbology.Code25:
                    str = Keep(str, Digits);
                    if (addcheckdigit)
                    {
                        checkStr = Mod10(str);
                    }
                    // Start: wide bar, wide bar, narrow bar; each bar of the data is followed by a
                    // narrow space; stop: wide bar, narrow bar, wide bar.
                    Pattern(0x28, 6);
                    foreach (char c in str + checkStr)
                    {
                        Interleave(TwoOfFivePatterns[c - '0'], 0);
                    }
                    Pattern(0x11, 5);
                    break;
                case Symbology.I25:
                    str = Keep(str, Digits);
                    if ((str.Length + (addcheckdigit ? 1 : 0)) % 2 == 1)
                    {
                        str = "0" + str;
                    }
                    if (addcheckdigit)
                    {
                        checkStr = Mod10(str);
                    }
                    String digits = str + checkStr;
                    // Start: four narrow elements; stop: wide bar, narrow space, narrow bar.
                    Pattern(0x0, 4);
                    for (int i = 0; i < digits.Length; i += 2)
                    {
                        Interleave(TwoOfFivePatterns[digits[i] - '0'], TwoOfFivePatterns[digits[i + 1] - '0']);
                    }
                    Pattern(0x4, 3);
                    break;
                case Symbology.Codabar:
                    str = Keep(str, CodabarChars);
                    // A text that brings its own start and stop keeps them; else A and A frame it.
                    Boolean framed = str.Length > 1 && CodabarChars.IndexOf(str[0]) > 15 && CodabarChars.IndexOf(str[str.Length - 1]) > 15;
                    String start = framed ? str.Substring(0, 1) : "A";
                    String stop = framed ? str.Substring(str.Length - 1) : "A";
                    String data = Keep(framed ? str.Substring(1, str.Length - 2) : str, CodabarChars.Substring(0, 16));
                    str = framed ? start + data + stop : data;
                    if (addcheckdigit)
                    {
                        checkStr = CodabarChars[(16 - Sum(start + data + stop, CodabarChars) % 16) % 16].ToString();
                    }
                    Characters(start + data + checkStr + stop, CodabarChars, CodabarPatterns, 7);
                    break;
            }
            return modules.ToString();
        }

        private static String Keep(String str, String allowed)
        {
            StringBuilder kept = new StringBuilder();
            foreach (char c in str)
            {
                if (allowed.IndexOf(c) >= 0)
                {
                    kept.Append(c);
                }
            }
            return kept.ToString();
        }

        private static int Sum(String str, String alphabet)
        {
            int sum = 0;
            foreach (char c in str)
            {
                sum += alphabet.IndexOf(c);
            }
            return sum;
        }

        // The 2 of 5 check digit: weights 3 and 1 by turns from the rightmost digit.
        private static String Mod10(String digits)
        {
            int sum = 0;
            for (int i = 0; i < digits.Length; i++)
            {
                sum += (digits[digits.Length - 1 - i] - '0') * (i % 2 == 0 ? 3 : 1);
            }
            return ((10 - sum % 10) % 10).ToString();
        }

        // Each character's pattern, a narrow space between two characters.
        private void Characters(String str, String alphabet, int[] patterns, int elements)
        {
            for (int i = 0; i < str.Length; i++)
            {
                if (i > 0)
                {
                    Element(false, false);
                }
                Pattern(patterns[alphabet.IndexOf(str[i])], elements);
            }
        }

        private void Pattern(int bits, int elements)
        {
            for (int i = 0; i < elements; i++)
            {
                Element(i % 2 == 0, (bits >> (elements - 1 - i) & 1) == 1);
            }
        }

        // Five bars from one 2 of 5 pattern, each followed by a space from the other.
        private void Interleave(int bars, int spaces)
        {
            for (int i = 4; i >= 0; i--)
            {
                Element(true, (bars >> i & 1) == 1);
                Element(false, (spaces >> i & 1) == 1);
            }
        }

        private void Element(Boolean bar, Boolean wide)
        {
            modules.Append(bar ? '1' : '0', wide ? narrowratio : 1);
        }
    }
}
