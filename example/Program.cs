using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using BriraLio.Encoder;
using SoltaLor;

namespace Example
{
    /// <summary>
    /// Shows an EaseWinControl filling a window. Arguments, all optional: a Symbology name, the
    /// text to encode, and a PNG file to save Picture to before the window opens.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(String[] args)
        {
            EaseWinControl barcode = new EaseWinControl();
            if (args.Length > 0)
            {
                barcode.SymbologyID = (Symbology)Enum.Parse(typeof(Symbology), args[0]);
            }
            if (args.Length > 1)
            {
                barcode.TextToEncode = args[1];
            }
            Form form = new Form();
            form.Text = "EaseWinControl";
            form.ClientSize = new Size(barcode.Width, barcode.Height);
            barcode.Dock = DockStyle.Fill;
            form.Controls.Add(barcode);
            if (args.Length > 2)
            {
                barcode.Picture.Save(args[2], ImageFormat.Png);
            }
            Application.Run(form);
        }
    }
}
