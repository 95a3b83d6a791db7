using System.Drawing;

namespace BriraLio.Encoder
{
    /// <summary>
    /// Draws a Data Matrix symbol that DataMatrixEncoder made.
    /// </summary>
    public class DataMatrixImage : MatrixImage
    {
        /// <summary>
        /// Draws the comments and the symbol on g.
        /// </summary>
        public void DrawDataMatrix(ref Graphics g)
        {
            DrawMatrix(g);
        }
    }
}
