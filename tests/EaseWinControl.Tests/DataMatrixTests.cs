/*
 * Checks the Data Matrix output of a new control: its picture decodes to a fixed prefix followed
 * by the text, a forced size sets the module count or is refused, and the C40 and UTF-8 options
 * still decode.
 */
using System;
using System.Drawing;
using BriraLio.Encoder;
using Xunit;

namespace SoltaLor.Tests
{
    public class DataMatrixTests
    {
        [Fact]
        public void NewControlPictureDecodesToPrefixedText()
        {
            using (EaseWinControl control = new EaseWinControl())
            {
                Assert.Equal("BRIRALIO COPYRIGHT 1234567890", Symbols.DecodeDataMatrix(control.Picture));
            }
        }

        [Fact]
        public void ForcedSizeGivesThatManyModulesAndTooSmallThrows()
        {
            using (EaseWinControl control = new EaseWinControl())
            {
                // SIZE_32X32 is DataMatrixSize 10, so DataMatrixEncoder takes the tenth row of its
                // size table as both the least and the most size.
                control.DataMatrixSize = DataMatrixSize.SIZE_32X32;
                // 7 px a module at 300 dpi.
                Assert.Equal(new Size(32 * 7, 32 * 7), Symbols.Size(control.Picture));
                Assert.ThrowsAny<ArgumentException>(() => control.DataMatrixSize = DataMatrixSize.SIZE_10X10);
            }
        }

        [Fact]
        public void C40EncodationDecodes()
        {
            using (EaseWinControl control = new EaseWinControl())
            {
                control.EncodationMode = EncodationMode.E_C40;
                Assert.Equal("BRIRALIO COPYRIGHT 1234567890", Symbols.DecodeDataMatrix(control.Picture));
            }
        }

        [Fact]
        public void TextEncodeCarriesUtf8Bytes()
        {
            using (EaseWinControl control = new EaseWinControl())
            {
                // With binary encoding off, the euro sign goes in as its three UTF-8 bytes.
                control.DataMatrixBinaryEncode = false;
                control.TextToEncode = "\u20AC";
                // The reader gives each byte as one character.
                Assert.Equal("BRIRALIO COPYRIGHT \u00E2\u0082\u00AC", Symbols.DecodeDataMatrix(control.Picture));
            }
        }
    }
}
