// Stand-in for OpenCvSharp.Extensions.BitmapConverter (OpenCvSharp4.Extensions, not served by NuGet here): ToMat turns a
// GDI+ bitmap into a 3-channel BGR Mat, ToBitmap a Mat into a bitmap, both through PNG encoding.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace OpenCvSharp.Extensions
{
    public static class BitmapConverter
    {
        public static Mat ToMat(this Bitmap src)
        {
            using (var stream = new MemoryStream())
            {
                src.Save(stream, ImageFormat.Png);
                return Cv2.ImDecode(stream.ToArray(), ImreadModes.Color);
            }
        }

        public static Bitmap ToBitmap(this Mat src)
        {
            Cv2.ImEncode(".png", src, out byte[] png);
            using (var stream = new MemoryStream(png))
            using (var image = new Bitmap(stream))
            {
                return new Bitmap(image);
            }
        }
    }
}
