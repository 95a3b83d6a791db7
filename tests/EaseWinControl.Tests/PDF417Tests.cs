/*
 * Checks the PDF417 output of the control: the decoded text carries a fixed prefix, the truncated
 * form changes the picture yet still decodes, and the aspect ratio and column limit shape the
 * symbol.
 */
using System.Drawing;
using BriraLio.Encoder;
using Xunit;

namespace SoltaLor.Tests
{
    public class PDF417Tests
    {
        [Fact]
        public void PictureDecodesToPrefixedText()
        {
            using (EaseWinControl control = new EaseWinControl())
            {
                control.SymbologyID = Symbology.PDF417;
                control.TextToEncode = "Hello PDF417";
                Assert.Equal("BRIRALIO COPYRIGHT Hello PDF417", Symbols.Decode(control.Picture));
            }
        }

        [Fact]
        public void TruncatedSymbolRedrawsAtOnce()
        {
            using (EaseWinControl control = new EaseWinControl())
            {
                control.SymbologyID = Symbology.PDF417;
                byte[] full = Symbols.Bytes(control.Picture);
                // Truncation narrows each row from 17 modules a column plus 69 to 17 a column plus
                // 35, so the bitmap must differ.
                control.PDFTruncatedSymbol = true;
                Assert.NotEqual(full, Symbols.Bytes(control.Picture));
                Assert.Equal("BRIRALIO COPYRIGHT 1234567890", Symbols.Decode(control.Picture));
            }
        }

        [Fact]
        public void AspectRatioAndMaxColsShapeTheSymbol()
        {
            using (EaseWinControl control = new EaseWinControl())
            {
                control.SymbologyID = Symbology.PDF417;
                control.TextToEncode = "Hello PDF417";
                // A ratio of 2 favours a symbol twice as tall as wide, so fewer columns and more
                // rows win, while 0.1 favours many columns.
                control.PDFAspectRatio = 2;
                Size tall = Symbols.Size(control.Picture);
                control.PDFAspectRatio = 0.1;
                Size wide = Symbols.Size(control.Picture);
                Assert.True(tall.Height > wide.Height && tall.Width < wide.Width, tall + " " + wide);
                // Two columns: 17 modules each, 69 for start, stop and row indicators; 3 px a module.
                control.PDFMaxCols = 2;
                // The column count is now capped at 2, so a row is 103 modules, 309 px.
                Assert.Equal((17 * 2 + 69) * 3, Symbols.Size(control.Picture).Width);
            }
        }
    }
}
