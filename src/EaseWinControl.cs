/*
 * A Windows Forms control that encodes TextToEncode as a barcode, paints it on itself and keeps a
 * higher-resolution copy in Picture. Every property setter stores its field and calls the private
 * Update, which, like OnPaint and the Resize handler, runs Draw_Barcode. Draw_Barcode encodes the
 * text once with the PDF417, DataMatrix or linear encoder and then draws twice through the
 * matching image helper. The first drawing is a 96-dpi bitmap sized to the client area and is
 * painted onto the control. The second is a ResolutionDPI bitmap stored in picture, and both
 * bitmaps are rotated last.
 */
#region USING DIRECTIVES

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;

using BriraLio.Encoder;

#endregion

namespace SoltaLor

{
    /// <summary>
    /// Visible, Font, ForeColor, BackColor, Height and Width are redeclared here without new, so
    /// they hide the Control members of the same names. Code that holds the control as a Control or
    /// UserControl reference reaches the base members, not these.
    /// </summary>
    public class EaseWinControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Replaced with a new bitmap at ResolutionDPI by every Draw_Barcode run, including the run
        /// the constructor triggers, and already rotated when stored.
        /// </summary>
        private Bitmap picture;
        private System.ComponentModel.Container components = null;
        private Symbology symbology = Symbology.DataMatix;
        private String text = "1234567890";
        private String topcomment = "ASP.NET BARCODE CONTROL";
        private String bottomcomment = "BriraLio Copyright";
        private Rotation rotation = Rotation.Clockwise_Zero_Degree;
        /// <summary>
        /// Picture size in 96-dpi pixels, later scaled by ResolutionDPI / 96. The on-screen bitmap
        /// ignores these two and uses the client rectangle instead.
        /// </summary>
        private int symbolWidth = 240;
        private int symbolHeight = 150;
        /// <summary>
        /// Lengths here and below are in thousandths of an inch, because the Init methods convert
        /// them to pixels as value × dpi / 1000. For example, 200 becomes 19 px at 96 dpi (19.2
        /// rounded) and 60 px at 300 dpi.
        /// </summary>
        private double leftmargin = 200;
        private double topmargin = 200;
        private Color forecolor = Color.Black;
        private Color backcolor = Color.White;
        private Font txtFont = new Font("Times New Roman", 10);
        private double topcommentleftmargin = 0;
        private double topcommenttopmargin = 0;
        private double bottomcommentleftmargin = 0;
        private double bottomcommentbottommargin = 0;
        /// <summary>
        /// Only the Picture pass uses this resolution; the screen pass always passes 96.
        /// </summary>
        private int resolutiondpi = 300;
        private Boolean visible = true;
        /// <summary>
        /// Recomputed by each Draw_Barcode from narrowbarwidth and used only to put a lower bound
        /// on the Picture width.
        /// </summary>
        private int scaleratio = 3;
        private double textmargin = 0;
        private Boolean showtext = true;
        private Boolean addcheckdigit = true;
        private int ratio = 3;
        private Boolean addcheckdigittotext = true;
        /// <summary>
        /// 10 thousandths of an inch gives 1 px at 96 dpi (0.96 rounded) and 3 px at 300 dpi.
        /// </summary>
        private double narrowbarwidth = 10;
        private double barheight = 1000;
        /// <summary>
        /// With the defaults, a PDF417 module is 1 × 3 px on screen and 3 × 9 px at 300 dpi.
        /// aspectratio goes to the encoder unchanged.
        /// </summary>
        private double aspectratio = 1, modulewidth = 10, moduleheight = 30;
        /// <summary>
        /// Passed unchanged to the PDF417 encoder as codeColumns, codeRows and errorLevel.
        /// </summary>
        private int maxcols = 0, maxrows = 0, securitylevel = 9;
        private Boolean truncated = false;
        private EncodationMode encodationmode = EncodationMode.E_AUTO;
        private DataMatrixSize datamatrixsize = DataMatrixSize.SIZE_AUTO;
        /// <summary>
        /// Uses the same thousandths-of-an-inch unit, squared into one value for width and height.
        /// 23 gives 2 px at 96 dpi (2.208) and 7 px at 300 dpi (6.9).
        /// </summary>
        private byte datamatrixmodulesize = 23;
        private Boolean binaryEncode = true;

        #region Public Properties
        /// <summary>
        /// Symbology
        /// </summary>
        [Bindable(true), Category("Barcode"),
         DefaultValue(Symbology.DataMatix),
         Description("Select Barcode Symbology")
         ]
        public Symbology SymbologyID
        {
            get
            {
                return symbology;
            }
            set
            {
                // Every setter follows this pattern: store the field, then call the private
                // Update. Update redraws at once through CreateGraphics and rebuilds Picture, so
                // setting several properties in a row re-encodes once per assignment.
                symbology = value;
                this.Update();
            }
        }
        /// <summary>
        /// Visible
        /// </summary>
        [Bindable(true), Category("Barcode"),
        Description("Indicates whether the control is visible")
        ]
        public Boolean Visible
        {
            get
            {
                return visible;
            }
            set
            {
                // Only decides whether the screen bitmap is painted. Picture is still rebuilt when
                // this is false, and the base Control.Visible is left unchanged.
                visible = value;
                this.Update();
            }
        }
        /// <summary>
        /// Picture
        /// </summary>

        [Bindable(true), Category("Barcode"),
         Description("The bitmap image of the control")
        ]
        public Bitmap Picture
        {
            // Has no setter. A later draw replaces the returned reference, so a caller that keeps
            // an older Picture keeps the older rendering.
            get
            {
                return picture;
            }

        }
        /// <summary>
        /// Rotation
        /// </summary>
        [Bindable(true), Category("Barcode"),
         DefaultValue(Rotation.Clockwise_Zero_Degree),
         Description("Rotate barcode image in clockwise")
         ]
        public Rotation Rotation
        {
            get
            {
                return rotation;
            }
            set
            {
                // Applied after drawing to both the screen bitmap and Picture; 90 and 270 swap
                // each bitmap's width and height.
                rotation = value;
                this.Update();
            }
        }
        /// <summary>
        /// TopComment
        /// </summary>
        [Bindable(true), Category("Barcode"),
        DefaultValue("ASP.NET BARCODE CONTROL"),
        Description("The top comment of the control")
        ]
        public String TopComment
        {
            get
            {
                return topcomment;
            }
            set
            {
                topcomment = value;
                this.Update();
            }
        }

        /// <summary>
        /// TextToEncode
        /// </summary>
        [Bindable(true), Category("Barcode"),
         DefaultValue("1234567890"),
         Description("The message to be encoded")
         ]
        public String TextToEncode
        {
            get
            {
                return text;
            }
            set
            {
                // For linear symbologies the encoder gets a working copy by ref, so any rewrite it
                // makes shows up in the drawn text but never in this field.
                text = value;
                this.Update();
            }
        }
        /// <summary>
        /// LeftMargin
        /// </summary>
        [Bindable(true), Category("Barcode"),
         DefaultValue(200),
         Description("The left margin of the barcode")
        ]
        public double LeftMargin
        {
            get
            {
                return leftmargin;
            }
            set
            {
                leftmargin = value;
                this.Update();
            }
        }
        /// <summary>
        /// TopMargin
        /// </summary>
        [Bindable(true), Category("Barcode"),
         DefaultValue(200),
         Description("The top margin of the barcode")
        ]
        public double TopMargin
        {
            get
            {
                return topmargin;
            }
            set
            {
                topmargin = value;
                this.Update();
            }
        }
        /// <summary>
        /// Font
        /// </summary>
        [Bindable(true), Category("Barcode"),
         Description("The font for the text in the control")
        ]
        public Font Font
        {
            get
            {
                return txtFont;
            }
            set
            {
                // One font serves the human-readable text and both comments in every image helper,
                // on screen and in Picture alike.
                txtFont = value;
                this.Update();
            }
        }
        /// <summary>
        /// ForeColor
        /// </summary>
        [Bindable(true), Category("Barcode"),
         Description("The fore color of the control")
        ]
        public Color ForeColor
        {
            get
            {
                return forecolor;
            }
            set
            {
                forecolor = value;
                this.Update();
            }
        }
        /// <summary>
        /// BackColor
        /// </summary>
        [Bindable(true), Category("Barcode"),
         Description("The back color of the control")
        ]
        public Color BackColor
        {
            get
            {
                return backcolor;
            }
            set
            {
                // Also used to clear the screen bitmap before each draw.
                backcolor = value;
                this.Update();
            }
        }
        /// <summary>
        /// Height
        /// </summary>
        [Bindable(true), Category("Barcode"),
        DefaultValue(150),
        Description("The height of the control")
        ]
        public int Height
        {
            get
            {
                return symbolHeight;
            }
            set
            {
                // Sets only the Picture height in 96-dpi pixels. The control's real size and the
                // on-screen drawing follow the base Size and ClientRectangle.
                symbolHeight = value;
                this.Update();
            }
        }
        /// <summary>
        /// Width
        /// </summary>
        [Bindable(true), Category("Barcode"),
         DefaultValue(240),
         Description("The width of the control")
         ]
        public int Width
        {
            get
            {
                return symbolWidth;
            }
            set
            {
                // Like Height, this affects only Picture, whose width may also be raised to this
                // value × scaleratio.
                symbolWidth = value;
                this.Update();
            }
        }
        /// <summary>
        /// TopCommentTopMargin
        /// </summary>
        [Bindable(true), Category("Barcode"),
         DefaultValue(0),
         Description("The top margin of the top comment")
         ]
        public double TopCommentTopMargin
        {
            get
            {
                return topcommenttopmargin;
            }
            set
            {
                topcommenttopmargin = value;
                this.Update();
            }
        }
        /// <summary>
        /// TopCommentLeftMargin
        /// </summary>
        [Bindable(true), Category("Barcode"),
         DefaultValue(0),
         Description("The left margin of the top comment")
         ]
        public double TopCommentLeftMargin
        {
            get
            {
                return topcommentleftmargin;
            }
            set
            {
                topcommentleftmargin = value;
                this.Update();
            }
        }
        /// <summary>
        /// BottomComment
        /// </summary>
        [Bindable(true), Category("Barcode"),
         Description("The bottom comment of the barcode")
        ]
        public String BottomComment
        {
            // Has no setter, so the drawn bottom comment stays at the field's initial text.
            get
            {
                return bottomcomment;
            }
        }

        /// <summary>
        /// BottomCommentLeftMargin
        /// </summary>
        [Bindable(true), Category("Barcode"),
         Description("The left margin of the bottom comment")
        ]
        public double BottomCommentLeftMargin
        {
            // Has no setter, so this value stays 0 and converts to 0 px.
            get
            {
                return bottomcommentleftmargin;
            }
        }
        /// <summary>
        /// BottomCommentBottomMargin
        /// </summary>
        [Bindable(true), Category("Barcode"),
         Description("The bottom margin of the bottom comment")
        ]
        public double BottomCommentBottomMargin
        {
            // Has no setter, so this value stays 0.
            get
            {
                return bottomcommentbottommargin;
            }
        }


        /// <summary>
        /// ResolutionDPI
        /// </summary>
        [Bindable(true), Category("Barcode"),
         DefaultValue(300),
         Description("The resolution of the picture and printer")
        ]
        public int ResolutionDPI
        {
            get
            {
                return resolutiondpi;
            }
            set
            {
                // Used only for the Picture pass; the on-screen bitmap keeps 96 dpi whatever this
                // holds.
                resolutiondpi = value;
                this.Update();
            }
        }
        /// <summary>
        /// ShowText
        /// </summary>
        [Bindable(true), Category("Barcode"),
         DefaultValue(true),
         Description("True if showing the human readable text")
        ]
        public Boolean ShowText
        {
            get
            {
                return showtext;
            }
            set
            {
                showtext = value;
                this.Update();
            }
        }

        /// <summary>
        /// AddCheckDigit
        /// </summary>
        [Bindable(true), Category("Barcode"),
         DefaultValue(true),
         Description("True if including the check digit ")
        ]
        public Boolean AddCheckDigit
        {
            get
            {
                return addcheckdigit;
            }
            set
            {
                addcheckdigit = value;
                this.Update();
            }
        }

        /// <summary>
        /// AddCheckDigitToText
        /// </summary>
        [Bindable(true), Category("Barcode"),
         DefaultValue(true),
         Description("True if showing check digit in the human readable text")
        ]
        public Boolean AddCheckDigitToText
        {
            get
            {
                return addcheckdigittotext;
            }
            set
            {
                addcheckdigittotext = value;
                this.Update();
            }
        }

        /// <summary>
        /// Ratio
        /// </summary>
        [Bindable(true), Category("Barcode"),
         DefaultValue(3),
         Description("The ratio of width bar to narrow bar")
        ]
        public int Ratio
        {
            get
            {
                return ratio;
            }
            set
            {
                // Passed to LinearEncoder as narrowratio, so only linear symbologies use it.
                ratio = value;
                this.Update();
            }
        }

        /// <summary>
        /// NarrowBarWidth
        /// </summary>
        [Bindable(true), Category("Barcode"),
        DefaultValue(10),
        Description("The width of the narrow bar")
        ]
        public double NarrowBarWidth
        {
            get
            {
                return narrowbarwidth;
            }
            set
            {
                // Also drives scaleratio, which can widen Picture.
                narrowbarwidth = value;
                this.Update();
            }
        }

        /// <summary>
        /// BarHeight
        /// </summary>
        [Bindable(true), Category("Barcode"),
        DefaultValue(1000),
        Description("The height of the bar")
        ]
        public double BarHeight
        {
            get
            {
                return barheight;
            }
            set
            {
                barheight = value;
                this.Update();
            }
        }
        /// <summary>
        /// TextMargin
        /// </summary>
        [Bindable(true), Category("Barcode"),
         DefaultValue(0),
         Description("The top margin of the human readable text")
        ]
        public double TextMargin
        {
            get
            {
                return textmargin;
            }
            set
            {
                // Converted with a divisor of 10000 rather than 1000. For example, 1000 becomes 10
                // px at 96 dpi (9.6) and 30 px at 300 dpi.
                textmargin = value;
                this.Update();
            }
        }

        /// <summary>
        /// PDFMaxCols
        /// </summary>
        [Bindable(true), Category("Barcode"),
         DefaultValue(0),
         Description("the maximum number of codeword columns in a PDF417 symbol")
         ]
        public int PDFMaxCols
        {
            get
            {
                return maxcols;
            }
            set
            {
                // Read only when PDF417 is the selected symbology, as are the other PDF properties
                // below.
                maxcols = value;
                this.Update();
            }
        }
        /// <summary>
        /// PDFMaxRows
        /// </summary>
        [Bindable(true), Category("Barcode"),
        DefaultValue(0),
        Description("the maximum number of codeword rows in a PDF417 symbol")
        ]
        public int PDFMaxRows
        {
            get
            {
                return maxrows;
            }
            set
            {
                maxrows = value;
                this.Update();
            }
        }

        /// <summary>
        /// PDFSecurityLevel
        /// </summary>
        [Bindable(true), Category("Barcode"),
        DefaultValue(9),
        Description("The security level of PDF417 symbol")
        ]
        public int PDFSecurityLevel
        {
            get
            {
                return securitylevel;
            }
            set
            {
                securitylevel = value;
                this.Update();
            }
        }

        /// <summary>
        /// PDFTruncatedSymbol
        /// </summary>
        [Bindable(true), Category("Barcode"),
         DefaultValue(false),
         Description("True if setting for truncated")
         ]
        public Boolean PDFTruncatedSymbol
        {
            get
            {
                return truncated;
            }
            set
            {
                truncated = value;
                this.Update();
            }
        }

        /// <summary>
        /// PDFModuleWidth
        /// </summary>
        [Bindable(true), Category("Barcode"),
        DefaultValue(10),
        Description("The width of the module in a PDF417 symbol")
        ]
        public double PDFModuleWidth
        {
            get
            {
                return modulewidth;
            }
            set
            {
                modulewidth = value;
                this.Update();
            }
        }
        /// <summary>
        /// PDFModuleHeight
        /// </summary>
        [Bindable(true), Category("Barcode"),
        DefaultValue(30),
        Description("The height of the module in a PDF417 symbol")
        ]
        public double PDFModuleHeight
        {
            get
            {
                return moduleheight;
            }
            set
            {
                moduleheight = value;
                this.Update();
            }
        }
        /// <summary>
        /// PDFAspectRatio
        /// </summary>
        [Bindable(true), Category("Barcode"),
        DefaultValue(1),
        Description("The ratio of the overall height to width")
        ]
        public double PDFAspectRatio
        {
            get
            {
                return aspectratio;
            }
            set
            {
                aspectratio = value;
                this.Update();
            }
        }
        /// <summary>
        /// EncodationMode
        /// </summary>
        [Bindable(true), Category("Barcode"),
         DefaultValue(EncodationMode.E_AUTO),
         Description("The encodation mode of the datamatrix")
         ]
        public EncodationMode EncodationMode
        {
            get
            {
                return encodationmode;
            }
            set
            {
                // Passed to DataMatrixEncoder as its integer value.
                encodationmode = value;
                this.Update();
            }
        }
        /// <summary>
        /// DataMatrixSize
        /// </summary>
        [Bindable(true), Category("Barcode"),
         DefaultValue(DataMatrixSize.SIZE_AUTO),
         Description("The prefer encode format of the datamatrix")
         ]
        public DataMatrixSize DataMatrixSize
        {
            get
            {
                return datamatrixsize;
            }
            set
            {
                // Passed to DataMatrixEncoder as targetSizeID in integer form.
                datamatrixsize = value;
                this.Update();
            }
        }
        /// <summary>
        /// DataMatrixModuleSize
        /// </summary>
        [Bindable(true), Category("Barcode"),
         DefaultValue(23),
         Description("The size of the datamatrix module")
         ]
        public byte DataMatrixModuleSize
        {
            get
            {
                return datamatrixmodulesize;
            }
            set
            {
                // Being a byte, the module size is limited to 0–255 thousandths of an inch.
                datamatrixmodulesize = value;
                this.Update();
            }
        }
        /// <summary>
        /// DataMatrixBinaryEncode
        /// </summary>
        [Bindable(true), Category("Barcode"),
        DefaultValue(true),
        Description("encode binary with datamatrix ")
        ]
        public Boolean DataMatrixBinaryEncode
        {
            get
            {
                return binaryEncode;
            }
            set
            {
                binaryEncode = value;
                this.Update();
            }
        }
        #endregion

        /// <summary>
        /// InitializeComponent must run first so the client area is 240 × 150 and the Resize
        /// handler is attached before anything is drawn.
        /// </summary>
        public EaseWinControl()
        {
            //This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Draw the barcode
            this.Update();
            // CreateGraphics is used because no paint event is in progress. The using block
            // disposes that Graphics after the draw.
            using (Graphics g = this.CreateGraphics())
            {
                Draw_Barcode(g);
            }
        }

        /// <summary>
        /// Standard dispose pattern: managed parts are released only when called with true, then
        /// the base control cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Size is set before Resize is hooked, so this assignment does not run the handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "EaseWinControl";
            this.Size = new System.Drawing.Size(240, 150);
            this.Resize += new System.EventHandler(this.EaseWinControl_Resize);

        }
        #region Internal Functions

        /// <summary>
        /// Copies the control's settings into a LinearImage for one pass and converts lengths to
        /// pixels at resolutiondpi. Draw_Barcode calls it twice, at 96 and at ResolutionDPI, with
        /// the same str, checkStr and bar string. Both passes therefore draw the same symbol at
        /// different scales.
        /// </summary>
        private void InitLinearImg(ref Bitmap outputBitmap, ref LinearImage linearimg, String checkStr, String str, String encodebinarystr, int resolutiondpi, int width, int height)
        {
            linearimg.encodestr = str;
            // The layout size comes from the client rectangle scaled by dpi / 96, not from the
            // Width or Height properties. A 240 × 150 client gives 240 × 150 at 96 dpi and 750 ×
            // 468 at 300 dpi, using integer division.
            linearimg.symbolwidth = this.ClientRectangle.Width * resolutiondpi / 96;
            linearimg.symbolheight = this.ClientRectangle.Height * resolutiondpi / 96;
            linearimg.encodebinarystr = encodebinarystr;

            // A rounded width below one pixel is raised to 1, so each bar keeps some width. For
            // example, 4 at 96 dpi gives 0.384, which rounds to 0 and is then set to 1.
            if ((Int32)Math.Round(narrowbarwidth * resolutiondpi / 1000) >= 1)
            {
                linearimg.narrowbarwidth = (Int32)Math.Round(narrowbarwidth * resolutiondpi / 1000);
            }
            else
            {
                linearimg.narrowbarwidth = 1;
            }

            // The default 1000 gives 96 px at 96 dpi and 300 px at 300 dpi.
            linearimg.barheight = (Int32)Math.Round(barheight * resolutiondpi / 1000);

            linearimg.leftmargin = (Int32)Math.Round(leftmargin * resolutiondpi / 1000);

            linearimg.topmargin = (Int32)Math.Round(topmargin * resolutiondpi / 1000);

            // Uses the 10000 divisor described at TextMargin.
            linearimg.textmargin = (Int32)Math.Round(textmargin * resolutiondpi / 10000);

            linearimg.topcommentleftmargin = (Int32)Math.Round(topcommentleftmargin * resolutiondpi / 1000);

            linearimg.topcommenttopmargin = (Int32)Math.Round(topcommenttopmargin * resolutiondpi / 1000);

            // Also divided by 10000; since the field has no setter it stays 0, so the result is 0
            // px.
            linearimg.bottomcommentleftmargin = (Int32)Math.Round(bottomcommentleftmargin * resolutiondpi / 10000);

            linearimg.bottomcommentbottommargin = (Int32)Math.Round(bottomcommentbottommargin * resolutiondpi / 1000);

            linearimg.forecolor = forecolor;
            linearimg.backcolor = backcolor;
            // The symbology travels as its integer value.
            linearimg.symbology = (int)symbology;
            // Comes from LinearEncoder.Encoding in the screen pass and is reused unchanged in the
            // Picture pass.
            linearimg.checkstr = checkStr;
            linearimg.addcheckdigittotext = addcheckdigittotext;
            linearimg.showtext = showtext;
            linearimg.txtFont = txtFont;
            linearimg.topcomment = topcomment;
            linearimg.bottomcomment = bottomcomment;
        }

        /// <summary>
        /// Builds a PDF417Encoder from the PDF fields and returns its encoded string. Draw_Barcode
        /// calls it only with 96 and reuses the result for Picture. For Picture, InitPDF417Img
        /// works out the module sizes again at ResolutionDPI.
        /// </summary>
        private String GetPDF417Str(int resolutiondpi, String str)
        {
            PDF417Encoder pdf417 = new PDF417Encoder();

            pdf417.aspectRatio = aspectratio;

            pdf417.codeColumns = maxcols;
            pdf417.codeRows = maxrows;

            // At 96 dpi the defaults give a module height of 3 (2.88) and a width of 1 (0.96).
            pdf417.moduleheight = (Int32)Math.Round(moduleheight * resolutiondpi / 1000);
            pdf417.modulewidth = (Int32)Math.Round(modulewidth * resolutiondpi / 1000);

            pdf417.errorLevel = securitylevel;

            pdf417.isTruncated = truncated;
            return pdf417.Encode(str);
        }

        /// <summary>
        /// Fills a PDF417Image for one pass. Unlike the linear setup it carries no check-digit or
        /// show-text settings, only colours, font, comments, module sizes and margins.
        /// </summary>
        private void InitPDF417Img(ref Bitmap outputBitmap, ref PDF417Image pdf417img, String encodebinarystr, int resolutiondpi, int width, int height)
        {
            pdf417img.encodebinarystr = encodebinarystr;
            pdf417img.backcolor = backcolor;
            pdf417img.forecolor = forecolor;
            pdf417img.txtFont = txtFont;
            pdf417img.bottomcomment = bottomcomment;
            pdf417img.topcomment = topcomment;
            pdf417img.moduleheight = (Int32)Math.Round(moduleheight * resolutiondpi / 1000);
            pdf417img.modulewidth = (Int32)Math.Round(modulewidth * resolutiondpi / 1000);
            pdf417img.symbolheight = this.ClientRectangle.Height * resolutiondpi / 96;
            pdf417img.symbolwidth = this.ClientRectangle.Width * resolutiondpi / 96;
            pdf417img.bottomcommentbottommargin = (Int32)Math.Round(bottomcommentbottommargin * resolutiondpi / 1000);
            // Divided by 10000 like the linear version, and 0 as long as the field stays at its
            // initial value.
            pdf417img.bottomcommentleftmargin = (Int32)Math.Round(bottomcommentleftmargin * resolutiondpi / 10000);

            pdf417img.leftmargin = (Int32)Math.Round(leftmargin * resolutiondpi / 1000);

            pdf417img.topmargin = (Int32)Math.Round(topmargin * resolutiondpi / 1000);

            pdf417img.topcommentleftmargin = (Int32)Math.Round(topcommentleftmargin * resolutiondpi / 1000);

            pdf417img.topcommenttopmargin = (Int32)Math.Round(topcommenttopmargin * resolutiondpi / 1000);
        }

        /// <summary>
        /// Turns a bitmap once its barcode is drawn, by the Rotation setting.
        /// </summary>
        private void RotateBitmap(Bitmap outputBitmap)
        {
            // RotateFlip turns the bitmap in place; at 90 or 270 degrees a 240 × 150 bitmap
            // becomes 150 × 240. A value outside these four cases leaves the bitmap as drawn.
            switch (rotation)
            {
                case Rotation.Clockwise_Zero_Degree:
                    break;
                case Rotation.Clockwise_90_Degree:
                    outputBitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
                case Rotation.Clockwise_180_Degree:
                    outputBitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;
                case Rotation.Clockwise_270_Degree:
                    outputBitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
            }
        }

        /// <summary>
        /// Unlike GetPDF417Str, this encoding takes no resolution, because the module size is
        /// applied only when drawing.
        /// </summary>
        private String GetDataMatrixStr(String str)
        {
            DataMatrixEncoder datamatrix = new DataMatrixEncoder();

            datamatrix.targetSizeID = (int)datamatrixsize;
            datamatrix.m_nPreferredEncodation = (int)encodationmode;
            datamatrix.binaryEncode = binaryEncode;

            return datamatrix.Encode(str);
        }

        private void InitDataMatrixImg(ref Bitmap outputBitmap, ref DataMatrixImage datamatriximg, String encodebinarystr, int resolutiondpi, int width, int height)
        {
            datamatriximg.encodebinarystr = encodebinarystr;
            datamatriximg.backcolor = backcolor;
            datamatriximg.forecolor = forecolor;
            datamatriximg.txtFont = txtFont;
            datamatriximg.bottomcomment = bottomcomment;
            datamatriximg.topcomment = topcomment;

            // The 1000.0 literal forces floating division, since a byte times an int is an int. 23
            // × 300 / 1000.0 is 6.9, which rounds to 7, where integer division would give 6.
            datamatriximg.moduleheight = (Int32)Math.Round(datamatrixmodulesize * resolutiondpi / 1000.0);
            datamatriximg.modulewidth = (Int32)Math.Round(datamatrixmodulesize * resolutiondpi / 1000.0);
            datamatriximg.symbolheight = this.ClientRectangle.Height * resolutiondpi / 96;
            datamatriximg.symbolwidth = this.ClientRectangle.Width * resolutiondpi / 96;
            datamatriximg.bottomcommentbottommargin = (Int32)Math.Round(bottomcommentbottommargin * resolutiondpi / 1000);
            datamatriximg.bottomcommentleftmargin = (Int32)Math.Round(bottomcommentleftmargin * resolutiondpi / 10000);

            datamatriximg.leftmargin = (Int32)Math.Round(leftmargin * resolutiondpi / 1000);

            datamatriximg.topmargin = (Int32)Math.Round(topmargin * resolutiondpi / 1000);

            datamatriximg.topcommentleftmargin = (Int32)Math.Round(topcommentleftmargin * resolutiondpi / 1000);

            datamatriximg.topcommenttopmargin = (Int32)Math.Round(topcommenttopmargin * resolutiondpi / 1000);
        }
        #endregion

        #region Draw Barcode
        /// <summary>
        /// Encodes once and then draws twice. The encoded string, the working str and checkStr from
        /// the screen pass are the only encoding input to the Picture pass, so the Picture pass
        /// must stay after the screen pass.
        /// </summary>
        private void Draw_Barcode(Graphics gForm)
        {
            String encodebinarystr = "";
            String str = text;
            String checkStr = "";

            // The linear branch below needs a value under 20. A symbology above 19 other than
            // PDF417 and DataMatix therefore reaches no drawing branch, and only the cleared
            // screen background is painted.
            if ((int)symbology > 19)
            {
                str = "BRIRALIO COPYRIGHT " + text;
            }

            // These locals shadow the fields. They start in 96-dpi pixels and are rescaled to
            // Picture size after the screen pass.
            int symbolHeight = this.symbolHeight;
            int symbolWidth = this.symbolWidth;
            // A zero client width or height, as when the control is collapsed, makes the Bitmap
            // constructor throw ArgumentException.
            Bitmap outputBitmap = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);

            // Tags the bitmap at 96 dpi so its metadata matches the 96 passed to every Init method
            // in this pass.
            outputBitmap.SetResolution(96, 96);

            Graphics outputGraphic = Graphics.FromImage(outputBitmap);

            //Clear the background color
            outputGraphic.Clear(backcolor);

            // Ratio of the narrow bar in pixels at ResolutionDPI to the same bar at 96 dpi. With
            // 10 at 300 dpi this is 3 / 1 = 3.
            scaleratio = (int)(Math.Round(narrowbarwidth * resolutiondpi / 1000) / Math.Round(narrowbarwidth * 96 / 1000));

            // For 2D Barcode
            if (symbology == Symbology.PDF417)
            {
                // PDF417 is encoded at 96 dpi here, and the same result is reused for Picture.
                encodebinarystr = GetPDF417Str(96, str);

                PDF417Image pdf417img = new PDF417Image();
                InitPDF417Img(ref outputBitmap, ref pdf417img, encodebinarystr, 96, symbolWidth, symbolHeight);
                pdf417img.DrawPDF417(ref outputGraphic);

            }
            else if (symbology == Symbology.DataMatix)
            {
                encodebinarystr = GetDataMatrixStr(str);

                DataMatrixImage datamatriximg = new DataMatrixImage();
                InitDataMatrixImg(ref outputBitmap, ref datamatriximg, encodebinarystr, 96, symbolWidth, symbolHeight);
                datamatriximg.DrawDataMatrix(ref outputGraphic);

            }
            // For 1D Barcode
            else if ((int)symbology < 20)
            {
                LinearEncoder linearencoder = new LinearEncoder();
                linearencoder.narrowratio = this.ratio;
                if (!((symbology == Symbology.NOBARCODE) || (symbology == Symbology.Code39) || (symbology == Symbology.Code25) || (symbology == Symbology.I25) || (symbology == Symbology.Codabar)))
                {
                    // For every symbology except the five above, this overwrites the field itself,
                    // so a false set through AddCheckDigit is replaced by true on the next redraw
                    // and the getter then returns true.
                    addcheckdigit = true;
                }

                // Encoding receives whatever addcheckdigit holds after the override above.
                String reserved = null;
                String reserved1 = null;
                // str is passed by ref, so the encoder can change the text that later appears
                // under the bars. checkStr comes back through out, and both feed the Picture pass
                // too. The two extra outputs are received and ignored.
                encodebinarystr = linearencoder.Encoding((int)symbology, ref str, addcheckdigit, out checkStr, out reserved, out reserved1);

                LinearImage linearimg = new LinearImage();
                InitLinearImg(ref outputBitmap, ref linearimg, checkStr, str, encodebinarystr, 96, symbolWidth, symbolHeight);
                linearimg.DrawLinear(ref outputGraphic);

            }

            // The screen copy is turned once drawn, before it is painted onto the control.
            outputGraphic.Dispose();
            RotateBitmap(outputBitmap);

            if (visible == true)
            {
                // DrawImage with a Rectangle scales the bitmap to fit it. After a 90 or 270 degree
                // turn, the swapped bitmap is stretched back into the client area.
                gForm.DrawImage(outputBitmap, this.ClientRectangle);
            }
            // Only the screen copy is disposed; picture is kept for the Picture property.
            outputBitmap.Dispose();

            // With the defaults at 300 dpi this gives 750 × 468.
            symbolHeight = this.symbolHeight * resolutiondpi / 96;
            symbolWidth = this.symbolWidth * resolutiondpi / 96;

            // Only the width has this floor. At 350 dpi the scaled width is 875, while scaleratio
            // is Round(3.5) = 4 over Round(0.96) = 1, giving 4. Width becomes 4 × 240 = 960.
            if (symbolWidth < this.symbolWidth * scaleratio)
            {
                symbolWidth = this.symbolWidth * scaleratio;
            }

            // Tagging the bitmap with SetResolution makes printed or saved output carry
            // ResolutionDPI. The Init methods still size the layout from the client rectangle.
            picture = new Bitmap(symbolWidth, symbolHeight);
            picture.SetResolution(resolutiondpi, resolutiondpi);
            Graphics outputGraphic2 = Graphics.FromImage(picture);

            if (symbology == Symbology.PDF417)
            {
                PDF417Image pdf417img2 = new PDF417Image();
                // Reuses encodebinarystr from the screen pass; only pixel sizes are recomputed at
                // ResolutionDPI.
                InitPDF417Img(ref picture, ref pdf417img2, encodebinarystr, resolutiondpi, symbolWidth, symbolHeight);
                pdf417img2.DrawPDF417(ref outputGraphic2);

            }
            else if (symbology == Symbology.DataMatix)
            {
                DataMatrixImage datamatriximg = new DataMatrixImage();
                InitDataMatrixImg(ref picture, ref datamatriximg, encodebinarystr, resolutiondpi, symbolWidth, symbolHeight);
                datamatriximg.DrawDataMatrix(ref outputGraphic2);

            }
            else if ((int)symbology < 20)
            {
                LinearImage linearimg2 = new LinearImage();
                // Passes the same str and checkStr the encoder returned during the screen pass.
                InitLinearImg(ref picture, ref linearimg2, checkStr, str, encodebinarystr, resolutiondpi, symbolWidth, symbolHeight);
                linearimg2.DrawLinear(ref outputGraphic2);

            }
            outputGraphic2.Dispose();
            // Rotation is applied last, so Picture has the same orientation as the on-screen
            // drawing.
            RotateBitmap(picture);
        }
        #endregion


        /// <summary>
        /// Each repaint re-encodes the text and rebuilds Picture, not just the screen image.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            Draw_Barcode(pe.Graphics);
        }
        /// <summary>
        /// Redraws immediately with a new Graphics so the bitmap matches the new client size.
        /// </summary>
        private void EaseWinControl_Resize(object sender, System.EventArgs e)
        {
            using (Graphics g = this.CreateGraphics())
            {
                Draw_Barcode(g);
            }

        }

        /// <summary>
        /// Declared without new, this private method hides Control.Update, and calls inside this
        /// class bind to it. It draws straight away instead of invalidating, so every property
        /// change costs a full encode and two draws.
        /// </summary>
        private void Update()
        {
            using (Graphics g = this.CreateGraphics())
            {
                Draw_Barcode(g);
            }
        }


    }

}
