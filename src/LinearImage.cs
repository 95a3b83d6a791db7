using System;
using System.Drawing;

namespace BriraLio.Encoder
{
    /// <summary>
    /// Draws a linear barcode that LinearEncoder made, with its human readable text.
    /// </summary>
    public class LinearImage : BarcodeImage
    {
        /// <summary>The encoded text and its check character.</summary>
        public String encodestr = "", checkstr = "";
        /// <summary>The width of a narrow module and the height of the bars, in pixels.</summary>
        public int narrowbarwidth = 1, barheight;
        /// <summary>How far the text lies below the bars, in pixels.</summary>
        public int textmargin;
        /// <summary>The Symbology number of the barcode.</summary>
        public int symbology;
        /// <summary>Whether the text is drawn, and whether it ends with the check character.</summary>
        public Boolean showtext = true, addcheckdigittotext = true;

        /// <summary>
        /// Draws the comments, the bars and, when showtext, the text centred under the bars.
        /// </summary>
        public void DrawLinear(ref Graphics g)
        {
            using (SolidBrush brush = new SolidBrush(forecolor))
            {
                DrawSymbol(g, brush, narrowbarwidth, barheight);
                if (showtext)
                {
                    String humantext = addcheckdigittotext ? encodestr + checkstr : encodestr;
                    float x = leftmargin;
                    int barswidth = encodebinarystr.Length * narrowbarwidth;
                    if (barswidth > 0)
                    {
                        x += (barswidth - g.MeasureString(humantext, txtFont).Width) / 2;
                    }
                    g.DrawString(humantext, txtFont, brush, x, topmargin + barheight + textmargin);
                }
            }
        }
    }
}
