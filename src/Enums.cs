namespace BriraLio.Encoder
{
    /// <summary>
    /// The barcode symbologies. Values below 20 are linear codes, values from 20 up are 2D symbols.
    /// </summary>
    public enum Symbology
    {
        /// <summary>No bars: only the text and comments are drawn.</summary>
        NOBARCODE = 0,
        /// <summary>Code 39.</summary>
        Code39,
        /// <summary>Standard (Industrial) 2 of 5.</summary>
        Code25,
        /// <summary>Interleaved 2 of 5.</summary>
        I25,
        /// <summary>Codabar.</summary>
        Codabar,
        /// <summary>PDF417.</summary>
        PDF417 = 20,
        /// <summary>Data Matrix (ECC 200).</summary>
        DataMatix
    }

    /// <summary>
    /// Clockwise rotation of the drawn barcode.
    /// </summary>
    public enum Rotation
    {
        /// <summary>Not rotated.</summary>
        Clockwise_Zero_Degree,
        /// <summary>Turned a quarter clockwise.</summary>
        Clockwise_90_Degree,
        /// <summary>Turned upside down.</summary>
        Clockwise_180_Degree,
        /// <summary>Turned three quarters clockwise.</summary>
        Clockwise_270_Degree
    }

    /// <summary>
    /// The Data Matrix encodation a message starts in.
    /// </summary>
    public enum EncodationMode
    {
        /// <summary>The encoder chooses the encodations itself.</summary>
        E_AUTO = 0,
        /// <summary>ASCII.</summary>
        E_ASCII,
        /// <summary>C40.</summary>
        E_C40,
        /// <summary>Text.</summary>
        E_TEXT,
        /// <summary>ANSI X12.</summary>
        E_X12,
        /// <summary>EDIFACT.</summary>
        E_EDIFACT,
        /// <summary>Base 256.</summary>
        E_BASE256
    }

    /// <summary>
    /// The ECC 200 symbol sizes, rows by columns; SIZE_AUTO takes the smallest that holds the data.
    /// </summary>
    public enum DataMatrixSize
    {
        /// <summary>The smallest size the data fits.</summary>
        SIZE_AUTO = 0,
        /// <summary>10 x 10.</summary>
        SIZE_10X10,
        /// <summary>12 x 12.</summary>
        SIZE_12X12,
        /// <summary>14 x 14.</summary>
        SIZE_14X14,
        /// <summary>16 x 16.</summary>
        SIZE_16X16,
        /// <summary>18 x 18.</summary>
        SIZE_18X18,
        /// <summary>20 x 20.</summary>
        SIZE_20X20,
        /// <summary>22 x 22.</summary>
        SIZE_22X22,
        /// <summary>24 x 24.</summary>
        SIZE_24X24,
        /// <summary>26 x 26.</summary>
        SIZE_26X26,
        /// <summary>32 x 32.</summary>
        SIZE_32X32,
        /// <summary>36 x 36.</summary>
        SIZE_36X36,
        /// <summary>40 x 40.</summary>
        SIZE_40X40,
        /// <summary>44 x 44.</summary>
        SIZE_44X44,
        /// <summary>48 x 48.</summary>
        SIZE_48X48,
        /// <summary>52 x 52.</summary>
        SIZE_52X52,
        /// <summary>64 x 64.</summary>
        SIZE_64X64,
        /// <summary>72 x 72.</summary>
        SIZE_72X72,
        /// <summary>80 x 80.</summary>
        SIZE_80X80,
        /// <summary>88 x 88.</summary>
        SIZE_88X88,
        /// <summary>96 x 96.</summary>
        SIZE_96X96,
        /// <summary>104 x 104.</summary>
        SIZE_104X104,
        /// <summary>120 x 120.</summary>
        SIZE_120X120,
        /// <summary>132 x 132.</summary>
        SIZE_132X132,
        /// <summary>144 x 144.</summary>
        SIZE_144X144,
        /// <summary>8 x 18.</summary>
        SIZE_8X18,
        /// <summary>8 x 32.</summary>
        SIZE_8X32,
        /// <summary>12 x 26.</summary>
        SIZE_12X26,
        /// <summary>12 x 36.</summary>
        SIZE_12X36,
        /// <summary>16 x 36.</summary>
        SIZE_16X36,
        /// <summary>16 x 48.</summary>
        SIZE_16X48
    }
}
