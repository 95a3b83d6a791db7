/*
 * Encodes text in the linear symbologies through the control and checks the decoded text, the
 * module pattern, the effect of the wide-element ratio and that characters a symbology cannot hold
 * are dropped.
 */
using System;
using System.ComponentModel;
using BriraLio.Encoder;
using Xunit;

namespace SoltaLor.Tests
{
    public class LinearTests
    {
        /// <summary>
        /// Code 39 check: C, O, D, E, -, 3, 9 have indices 12, 24, 13, 14, 36, 3, 9, which sum to
        /// 111, and 111 mod 43 is 25, the index of P. I25: ten digits plus a check make eleven, so
        /// a 0 leads, and weights 3 and 1 from the right sum to 85, so the check is 5.
        /// </summary>
        [Theory]
        [InlineData(Symbology.Code39, "code-39", true, "CODE-39P")]
        [InlineData(Symbology.Code39, "code-39", false, "CODE-39")]
        [InlineData(Symbology.I25, "1234567890", true, "012345678905")]
        [InlineData(Symbology.Codabar, "1234", true, "12346")]
        public void PictureDecodesToTextWithCheckCharacter(Symbology symbology, String text, Boolean addCheckDigit, String expected)
        {
            // Codabar 1234 gets A, index 16, at both ends: 16+1+2+3+4+16 is 42, 42 mod 16 is 10,
            // and 16 minus 10 gives check 6.
            using (EaseWinControl control = new EaseWinControl())
            {
                control.SymbologyID = symbology;
                control.AddCheckDigit = addCheckDigit;
                control.TextToEncode = text;
                Assert.Equal(expected, Symbols.Decode(control.Picture));
                // The designer keeps a symbology that differs from the control's own default.
                Assert.True(TypeDescriptor.GetProperties(control)["SymbologyID"].ShouldSerializeValue(control));
            }
        }

        [Fact]
        public void Code25DrawsTheStandardPattern()
        {
            using (EaseWinControl control = new EaseWinControl())
            {
                control.SymbologyID = Symbology.Code25;
                // The check for 1 is 7 because its only weight is 3, and (10 - 3) % 10 is 7.
                control.TextToEncode = "1";
                // Start, 1, check digit 7, stop.
                Assert.Equal("1110111010" + "11101010101110" + "10101011101110" + "111010111", Symbols.Modules(control.Picture));
            }
        }

        [Fact]
        public void RatioWidensTheWideElements()
        {
            using (EaseWinControl control = new EaseWinControl())
            {
                control.SymbologyID = Symbology.Code39;
                control.TextToEncode = "1";
                // *1 1* : four characters of three wide and six narrow elements, three gaps.
                Assert.Equal(4 * 15 + 3, Symbols.Modules(control.Picture).Length);
                control.Ratio = 2;
                Assert.Equal(4 * 12 + 3, Symbols.Modules(control.Picture).Length);
            }
        }

        [Fact]
        public void CharacterTheSymbologyCannotHoldIsDropped()
        {
            using (EaseWinControl control = new EaseWinControl())
            {
                control.SymbologyID = Symbology.I25;
                control.TextToEncode = "1234";
                byte[] expected = Symbols.Bytes(control.Picture);
                control.TextToEncode = "12a34";
                Assert.Equal(expected, Symbols.Bytes(control.Picture));
            }
        }
    }
}
