using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;
using ZXing;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SoltaLor.Tests
{
    // What the tests read off a control's Picture (300 dpi; the symbol starts at 60, 60).
    static class Symbols
    {
        public static String Decode(Bitmap picture)
        {
            BarcodeReader reader = new BarcodeReader();
            reader.Options.TryHarder = true;
            Result result = reader.Decode(picture);
            Assert.NotNull(result);
            return result.Text;
        }

        // ZXing finds a Data Matrix symbol only about the middle of an image: cut it out first.
        public static String DecodeDataMatrix(Bitmap picture)
        {
            Size size = Size(picture);
            return Decode(picture.Clone(new Rectangle(50, 50, size.Width + 20, size.Height + 20), picture.PixelFormat));
        }

        public static Boolean Dark(Bitmap picture, int x, int y)
        {
            return picture.GetPixel(x, y).GetBrightness() < 0.5;
        }

        // The width and height of the symbol: its left column runs dark from top to bottom, and its
        // bottom row ends in a dark module.
        public static Size Size(Bitmap picture)
        {
            int height = 0;
            while (Dark(picture, 61, 61 + height))
            {
                height++;
            }
            int width = picture.Width - 1;
            while (!Dark(picture, width, 60 + height - 2))
            {
                width--;
            }
            return new Size(width - 59, height + 1);
        }

        // The modules of a linear barcode, read across its bars three pixels a module.
        public static String Modules(Bitmap picture)
        {
            int left = 0, right = picture.Width - 1;
            while (!Dark(picture, left, 200))
            {
                left++;
            }
            while (!Dark(picture, right, 200))
            {
                right--;
            }
            String modules = "";
            for (int x = left + 1; x < right; x += 3)
            {
                modules += Dark(picture, x, 200) ? '1' : '0';
            }
            return modules;
        }

        public static byte[] Bytes(Bitmap picture)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                picture.Save(stream, ImageFormat.Bmp);
                return stream.ToArray();
            }
        }
    }
}
