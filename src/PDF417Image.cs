using System.Drawing;

namespace BriraLio.Encoder
{
    /// <summary>
    /// Draws a PDF417 symbol that PDF417Encoder made.
    /// </summary>
    public class PDF417Image : MatrixImage
    {
        /// <summary>
        /// Draws the comments and the symbol on g.
        /// </summary>
        public void DrawPDF417(ref Graphics g)
        {
            DrawMatrix(g);
        }
    }
}
