/*
 * Checks that turning the control's Code 39 picture by 90 degrees swaps width and height and still
 * decodes, and that 180 degrees matches the upright bitmap turned.
 */
using System.Drawing;
using BriraLio.Encoder;
using Xunit;

namespace SoltaLor.Tests
{
    public class RotationTests
    {
        [Fact]
        public void RotationTurnsTheDrawnBarcode()
        {
            using (EaseWinControl control = new EaseWinControl())
            {
                control.SymbologyID = Symbology.Code39;
                Bitmap upright = control.Picture;
                control.Rotation = Rotation.Clockwise_90_Degree;
                Assert.Equal(new Size(upright.Height, upright.Width), control.Picture.Size);
                // The default digits sum to 45, and 45 mod 43 gives check 2.
                Assert.Equal("12345678902", Symbols.Decode(control.Picture));
                control.Rotation = Rotation.Clockwise_180_Degree;
                upright.RotateFlip(RotateFlipType.Rotate180FlipNone);
                Assert.Equal(Symbols.Bytes(upright), Symbols.Bytes(control.Picture));
            }
        }
    }
}
