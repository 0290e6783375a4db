using System;
using System.Drawing;
using System.Drawing.Imaging;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Cash.Helper
{
    /// <summary>
    /// Images for the cashier: a file as an ImageSource, a GDI bitmap as a BitmapImage, and the screen captures the amount
    /// recognition reads (capture, crop, enlarge, and the clean-up of the till styles into OcrImgPath2).
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>The image file as an ImageSource, read at once (the file stays free); null when it is missing.</summary>
        public static ImageSource GetImageSource(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return null;
            var image = new BitmapImage();
            image.BeginInit();
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.UriSource = new System.Uri(Path.GetFullPath(path));
            image.EndInit();
            image.Freeze();
            return image;
        }

        public static BitmapImage BitmapToBitmapImage(Bitmap bitmap)
        {
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                var image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                image.Freeze();
                return image;
            }
        }

        /// <summary>Captures <paramref name="rect"/> of the screen, enlarged <paramref name="multiple"/> times (when above 1), grey when <paramref name="gray"/>, into <paramref name="path"/>.</summary>
        public static void CreateScreenImg(Rectangle rect, bool gray, string path, double multiple)
        {
            if (rect.Width <= 0 || rect.Height <= 0) return;
            using (var bitmap = new Bitmap(rect.Width, rect.Height))
            {
                using (var g = Graphics.FromImage(bitmap)) g.CopyFromScreen(rect.Location, Point.Empty, rect.Size);
                using (Bitmap result = gray ? ToGray(bitmap) : new Bitmap(bitmap)) ScreenImg(result, path, multiple);
            }
        }

        /// <summary>The part <paramref name="rect"/> of the image; null without an image or when the part lies outside it.</summary>
        public static Bitmap TailoringImage(Image img, Rectangle rect)
        {
            if (img == null) return null;
            rect.Intersect(new Rectangle(0, 0, img.Width, img.Height));
            if (rect.Width <= 0 || rect.Height <= 0) return null;
            var part = new Bitmap(rect.Width, rect.Height);
            using (var g = Graphics.FromImage(part)) g.DrawImage(img, new Rectangle(0, 0, rect.Width, rect.Height), rect, GraphicsUnit.Pixel);
            return part;
        }

        /// <summary>Saves the bitmap as PNG at <paramref name="path"/>, enlarged <paramref name="multiple"/> times when above 1.</summary>
        public static void ScreenImg(Bitmap bitmap, string path, double multiple)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            if (multiple <= 1)
            {
                bitmap.Save(path, ImageFormat.Png);
                return;
            }
            using (var large = new Bitmap((int)(bitmap.Width * multiple), (int)(bitmap.Height * multiple)))
            {
                using (var g = Graphics.FromImage(large))
                {
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.DrawImage(bitmap, 0, 0, large.Width, large.Height);
                }
                large.Save(path, ImageFormat.Png);
            }
        }

        /// <summary>Standard till styles: the capture at <paramref name="path"/> as black digits on white (grey, threshold, inverted when the background is dark) into OcrImgPath2.</summary>
        public static void CashMoImage(string path, bool preventDisturb) => Binarize(path, 0);

        /// <summary>The special till style: as CashMoImage, with <paramref name="border"/> pixels cut off each edge (the display frame).</summary>
        public static void CashTcslImage(string path, bool preventDisturb, int border) => Binarize(path, border);

        private static void Binarize(string path, int border)
        {
            using (var source = new Bitmap(path))
            using (var gray = ToGray(source))
            {
                long sum = 0;
                for (int y = 0; y < gray.Height; y++)
                    for (int x = 0; x < gray.Width; x++) sum += gray.GetPixel(x, y).R;
                int mean = gray.Width * gray.Height == 0 ? 128 : (int)(sum / (gray.Width * gray.Height));
                bool darkBackground = mean < 128;
                var rect = new Rectangle(border, border, Math.Max(1, gray.Width - 2 * border), Math.Max(1, gray.Height - 2 * border));
                using (var result = new Bitmap(rect.Width, rect.Height))
                {
                    for (int y = 0; y < rect.Height; y++)
                        for (int x = 0; x < rect.Width; x++)
                        {
                            bool ink = gray.GetPixel(Math.Min(gray.Width - 1, x + rect.X), Math.Min(gray.Height - 1, y + rect.Y)).R < mean;
                            if (darkBackground) ink = !ink;
                            result.SetPixel(x, y, ink ? Color.Black : Color.White);
                        }
                    result.Save(PathHelper.OcrImgPath2, ImageFormat.Png);
                }
            }
        }

        private static Bitmap ToGray(Bitmap bitmap)
        {
            var gray = new Bitmap(bitmap.Width, bitmap.Height);
            for (int y = 0; y < bitmap.Height; y++)
                for (int x = 0; x < bitmap.Width; x++)
                {
                    Color c = bitmap.GetPixel(x, y);
                    int l = (c.R * 299 + c.G * 587 + c.B * 114) / 1000;
                    gray.SetPixel(x, y, Color.FromArgb(l, l, l));
                }
            return gray;
        }
    }
}
