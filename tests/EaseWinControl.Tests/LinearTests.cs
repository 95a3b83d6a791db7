using System;
using BriraLio.Encoder;
using Xunit;

namespace SoltaLor.Tests
{
    public class LinearTests
    {
        [Theory]
        [InlineData(Symbology.Code39, "code-39", "CODE-39P")]
        [InlineData(Symbology.I25, "1234567890", "012345678905")]
        [InlineData(Symbology.Codabar, "1234", "12346")]
        public void PictureDecodesToTextWithCheckCharacter(Symbology symbology, String text, String expected)
        {
            using (EaseWinControl control = new EaseWinControl())
            {
                control.SymbologyID = symbology;
                control.TextToEncode = text;
                Assert.Equal(expected, Symbols.Decode(control.Picture));
            }
        }

        [Fact]
        public void Code25DrawsTheStandardPattern()
        {
            using (EaseWinControl control = new EaseWinControl())
            {
                control.SymbologyID = Symbology.Code25;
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
