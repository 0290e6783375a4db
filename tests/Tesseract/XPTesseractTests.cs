using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using MELVANOR.Tesseract;
using Xunit;

namespace Enterprise.Tests.Tesseract
{
    public class XPTesseractTests
    {
        // Debian's tesseract-ocr-eng; the cashier passes its own folder (Application.StartupPath) instead.
        private const string TessData = "/usr/share/tesseract-ocr/5/tessdata";

        [Fact]
        public void GetText_reads_the_number_drawn_in_the_image()
        {
            string path = Path.Combine(Path.GetTempPath(), "xptesseract-ocr.png");
            using (var bmp = new Bitmap(400, 120))
            using (var g = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericSansSerif, 48))
            {
                g.Clear(Color.White);
                g.DrawString("4721", font, Brushes.Black, 20, 20);
                bmp.Save(path, ImageFormat.Png);
            }

            string text = XPTesseract.GetText(TessData, path);

            Assert.Equal("4721", text.Trim());
        }
    }
}
