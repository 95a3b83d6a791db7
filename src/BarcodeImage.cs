using System;
using System.Drawing;

namespace BriraLio.Encoder
{
    /// <summary>
    /// What every barcode image draws: its background, the top and bottom comments and the dark
    /// modules of encodebinarystr. All lengths are pixels at the dpi of the bitmap drawn on.
    /// </summary>
    public class BarcodeImage
    {
        /// <summary>The modules, '1' dark and '0' light, one line per row, lines separated by '\n'.</summary>
        public String encodebinarystr = "";
        /// <summary>The comments drawn above and below the barcode.</summary>
        public String topcomment = "", bottomcomment = "";
        /// <summary>The size of the bitmap the barcode is drawn on.</summary>
        public int symbolwidth, symbolheight;
        /// <summary>Where the first module's top left corner lies.</summary>
        public int leftmargin, topmargin;
        /// <summary>Where the top comment's top left corner lies.</summary>
        public int topcommentleftmargin, topcommenttopmargin;
        /// <summary>The bottom comment's left edge, and how far its foot lies above symbolheight.</summary>
        public int bottomcommentleftmargin, bottomcommentbottommargin;
        /// <summary>The colours of the dark modules and text, and of the background.</summary>
        public Color forecolor = Color.Black, backcolor = Color.White;
        /// <summary>The font of the comments and text.</summary>
        public Font txtFont;

        /// <summary>
        /// Fills the symbol's size with backcolor, then draws the comments and each '1' of
        /// encodebinarystr as a modulewidth by moduleheight rectangle, from (leftmargin, topmargin).
        /// </summary>
        protected void DrawSymbol(Graphics g, Brush brush, int modulewidth, int moduleheight)
        {
            using (SolidBrush background = new SolidBrush(backcolor))
            {
                g.FillRectangle(background, 0, 0, symbolwidth, symbolheight);
            }
            g.DrawString(topcomment, txtFont, brush, topcommentleftmargin, topcommenttopmargin);
            float bottomcommentheight = g.MeasureString(bottomcomment, txtFont).Height;
            g.DrawString(bottomcomment, txtFont, brush, bottomcommentleftmargin, symbolheight - bottomcommentbottommargin - bottomcommentheight);

            String[] rows = encodebinarystr.Split('\n');
            for (int y = 0; y < rows.Length; y++)
            {
                for (int x = 0; x < rows[y].Length; x++)
                {
                    if (rows[y][x] == '1')
                    {
                        g.FillRectangle(brush, leftmargin + x * modulewidth, topmargin + y * moduleheight, modulewidth, moduleheight);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A 2D symbol image: every module is modulewidth by moduleheight pixels.
    /// </summary>
    public class MatrixImage : BarcodeImage
    {
        /// <summary>The size of one module in pixels.</summary>
        public int moduleheight, modulewidth;

        /// <summary>
        /// Draws the comments and the symbol in forecolor.
        /// </summary>
        protected void DrawMatrix(Graphics g)
        {
            using (SolidBrush brush = new SolidBrush(forecolor))
            {
                DrawSymbol(g, brush, modulewidth, moduleheight);
            }
        }
    }
}
