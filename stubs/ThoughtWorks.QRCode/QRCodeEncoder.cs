// Stand-in for ThoughtWorks.QRCode.Codec.QRCodeEncoder (not served by NuGet here): the members the cashier's receipt
// printing sets and calls; the code is made by the QRCoder package.
using System.Drawing;
using System.Text;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }

        public enum ERROR_CORRECTION { L, M, Q, H }

        public Color QRCodeBackgroundColor { get; set; } = Color.White;

        public Color QRCodeForegroundColor { get; set; } = Color.Black;

        public ENCODE_MODE QRCodeEncodeMode { get; set; } = ENCODE_MODE.BYTE;

        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; } = ERROR_CORRECTION.M;

        /// <summary>0: the smallest version that holds the text.</summary>
        public int QRCodeVersion { get; set; }

        /// <summary>Pixels per module.</summary>
        public int QRCodeScale { get; set; } = 4;

        public Bitmap Encode(string content, Encoding encoding)
        {
            var level = (QRCodeGenerator.ECCLevel)(int)QRCodeErrorCorrect;
            bool utf8 = encoding is UTF8Encoding;
            using (var generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(content, level, forceUtf8: utf8, requestedVersion: QRCodeVersion > 0 ? QRCodeVersion : -1))
            using (var code = new QRCoder.QRCode(data))
            {
                return code.GetGraphic(QRCodeScale, QRCodeForegroundColor, QRCodeBackgroundColor, true);
            }
        }
    }
}
