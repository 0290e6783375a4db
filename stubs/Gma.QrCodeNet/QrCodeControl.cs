// Stand-in for Gma.QrCodeNet's WinForms QR code control: a control that shows Text as a QR code (encoded by QRCoder),
// sizing itself to the symbol when AutoSize is on.
using System.Drawing;
using System.Windows.Forms;
using QRCoder;

namespace Gma.QrCodeNet.Encoding.Windows.Controls
{
    public class QrCodeControl : Control
    {
        private const int TamanhoModulo = 4;
        private const int Margem = 4;
        private bool[,] modulos = new bool[0, 0];

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                using (var gerador = new QRCodeGenerator())
                using (var dados = gerador.CreateQrCode(value ?? "", QRCodeGenerator.ECCLevel.M))
                {
                    var n = dados.ModuleMatrix.Count;
                    modulos = new bool[n, n];
                    for (var y = 0; y < n; y++)
                        for (var x = 0; x < n; x++)
                            modulos[x, y] = dados.ModuleMatrix[y][x];
                }
                if (AutoSize) Size = GetPreferredSize(Size.Empty);
                Invalidate();
            }
        }

        public override bool AutoSize
        {
            get { return base.AutoSize; }
            set
            {
                base.AutoSize = value;
                if (value) Size = GetPreferredSize(Size.Empty);
            }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            var lado = (modulos.GetLength(0) + 2 * Margem) * TamanhoModulo;
            return new Size(lado, lado);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Color.White);
            var n = modulos.GetLength(0);
            var lado = System.Math.Max(1, System.Math.Min(Width, Height) / (n + 2 * Margem));
            for (var y = 0; y < n; y++)
                for (var x = 0; x < n; x++)
                    if (modulos[x, y])
                        e.Graphics.FillRectangle(Brushes.Black, (x + Margem) * lado, (y + Margem) * lado, lado, lado);
        }
    }
}
