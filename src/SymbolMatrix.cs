using System;
using System.Text;
using ZXing.Common;

namespace BriraLio.Encoder
{
    /// <summary>
    /// Writes a symbol that ZXing made as the module text the images draw.
    /// </summary>
    internal static class SymbolMatrix
    {
        /// <summary>
        /// One line per row, '1' dark and '0' light, lines separated by '\n'. A turned matrix holds
        /// the symbol a quarter turn anticlockwise, and is read back upright.
        /// </summary>
        internal static String ToText(BitMatrix matrix, Boolean turned)
        {
            int rows = turned ? matrix.Width : matrix.Height;
            int columns = turned ? matrix.Height : matrix.Width;
            StringBuilder text = new StringBuilder();
            for (int r = 0; r < rows; r++)
            {
                if (r > 0)
                {
                    text.Append('\n');
                }
                for (int c = 0; c < columns; c++)
                {
                    text.Append((turned ? matrix[r, columns - 1 - c] : matrix[c, r]) ? '1' : '0');
                }
            }
            return text.ToString();
        }
    }
}
