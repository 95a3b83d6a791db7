using System;
using System.Collections.Generic;
using System.Text;
using ZXing;
using ZXing.Datamatrix;

namespace BriraLio.Encoder
{
    /// <summary>
    /// Encodes text as an ECC 200 Data Matrix symbol, made by ZXing.Net.
    /// </summary>
    public class DataMatrixEncoder
    {
        // Rows and columns of each DataMatrixSize after SIZE_AUTO, in its order.
        private static readonly int[,] Sizes =
        {
            { 10, 10 }, { 12, 12 }, { 14, 14 }, { 16, 16 }, { 18, 18 }, { 20, 20 }, { 22, 22 }, { 24, 24 },
            { 26, 26 }, { 32, 32 }, { 36, 36 }, { 40, 40 }, { 44, 44 }, { 48, 48 }, { 52, 52 }, { 64, 64 },
            { 72, 72 }, { 80, 80 }, { 88, 88 }, { 96, 96 }, { 104, 104 }, { 120, 120 }, { 132, 132 }, { 144, 144 },
            { 8, 18 }, { 8, 32 }, { 12, 26 }, { 12, 36 }, { 16, 36 }, { 16, 48 }
        };

        /// <summary>The DataMatrixSize number: 0 takes the smallest size the data fits.</summary>
        public int targetSizeID;
        /// <summary>The EncodationMode number the message starts in: 0 lets the encoder choose.</summary>
        public int m_nPreferredEncodation;
        /// <summary>True takes each character as one byte; false encodes the text as UTF-8.</summary>
        public Boolean binaryEncode = true;

        /// <summary>
        /// Returns the symbol's modules, one line per row, '1' dark and '0' light, lines separated
        /// by '\n', with no quiet zone.
        /// </summary>
        public String Encode(String str)
        {
            Dictionary<EncodeHintType, Object> hints = new Dictionary<EncodeHintType, Object>();
            if (targetSizeID > 0)
            {
                Dimension size = new Dimension(Sizes[targetSizeID - 1, 1], Sizes[targetSizeID - 1, 0]);
                hints[EncodeHintType.MIN_SIZE] = size;
                hints[EncodeHintType.MAX_SIZE] = size;
            }
            if (m_nPreferredEncodation > 0)
            {
                hints[EncodeHintType.DATA_MATRIX_DEFAULT_ENCODATION] = m_nPreferredEncodation - 1;
            }
            else
            {
                // ZXing's compact encoding pads to the smallest size, so a forced size is left to
                // its default encoder, which also chooses the encodations as it goes.
                hints[EncodeHintType.DATA_MATRIX_COMPACT] = targetSizeID == 0;
            }
            if (!binaryEncode)
            {
                str = Encoding.GetEncoding("ISO-8859-1").GetString(Encoding.UTF8.GetBytes(str));
            }
            return SymbolMatrix.ToText(new DataMatrixWriter().encode(str, BarcodeFormat.DATA_MATRIX, 0, 0, hints), false);
        }
    }
}
