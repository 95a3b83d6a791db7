using System;
using System.Collections.Generic;
using ZXing;
using ZXing.Common;
using ZXing.PDF417;
using ZXing.PDF417.Internal;

namespace BriraLio.Encoder
{
    /// <summary>
    /// Encodes text as a PDF417 symbol, made by ZXing.Net.
    /// </summary>
    public class PDF417Encoder
    {
        /// <summary>The wanted ratio of the drawn symbol's height to its width.</summary>
        public double aspectRatio = 1;
        /// <summary>The most codeword columns and rows; 0 sets no limit.</summary>
        public int codeColumns, codeRows;
        /// <summary>The size of a module as drawn, which aspectRatio is measured with.</summary>
        public int moduleheight = 3, modulewidth = 1;
        /// <summary>The error correction level 0 to 8, or 9 to let it follow the data's length.</summary>
        public int errorLevel = 9;
        /// <summary>Whether the symbol is truncated (compact) PDF417.</summary>
        public Boolean isTruncated;

        /// <summary>
        /// Returns the symbol's modules, one line per codeword row, '1' dark and '0' light, lines
        /// separated by '\n', with no quiet zone. Of the column counts that hold str, the one whose
        /// symbol's height over width comes nearest to aspectRatio is taken.
        /// </summary>
        public String Encode(String str)
        {
            PDF417Writer writer = new PDF417Writer();
            Dictionary<EncodeHintType, Object> hints = new Dictionary<EncodeHintType, Object>();
            hints[EncodeHintType.MARGIN] = 0;
            // One matrix row per codeword row.
            hints[EncodeHintType.PDF417_ASPECT_RATIO] = PDF417AspectRatio.A1;
            hints[EncodeHintType.PDF417_COMPACT] = isTruncated;
            hints[EncodeHintType.ERROR_CORRECTION] = (PDF417ErrorCorrectionLevel)errorLevel;

            String best = null;
            double bestdistance = 0;
            WriterException error = null;
            for (int columns = 1; columns <= (codeColumns > 0 ? codeColumns : 30); columns++)
            {
                hints[EncodeHintType.PDF417_DIMENSIONS] = new Dimensions(columns, columns, 3, codeRows > 0 ? codeRows : 90);
                BitMatrix matrix;
                try
                {
                    matrix = writer.encode(str, BarcodeFormat.PDF_417, 0, 0, hints);
                }
                catch (WriterException e)
                {
                    // Too few columns or rows for str; if no count holds it, this goes to the caller.
                    error = e;
                    continue;
                }
                int across = 17 * columns + (isTruncated ? 35 : 69);
                // ZXing lays a symbol that is taller than wide on its side.
                Boolean turned = matrix.Width != across;
                int rows = turned ? matrix.Width : matrix.Height;
                double distance = Math.Abs((double)rows * moduleheight / ((double)across * modulewidth) - aspectRatio);
                if (best == null || distance < bestdistance)
                {
                    best = SymbolMatrix.ToText(matrix, turned);
                    bestdistance = distance;
                }
            }
            if (best == null)
            {
                throw error;
            }
            return best;
        }
    }
}
