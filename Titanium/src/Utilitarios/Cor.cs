/*
 * Pairs a display name with a WPF brush; Codigo keeps the brush colour as text, such as
 * "#FFFF0000" for opaque red.
 */
using System.Windows.Media;

namespace Titanium.Utilitarios
{
    public class Cor
    {
        public string Nome { get; set; }
        public string Codigo { get; set; }
        public SolidColorBrush Brush { get; set; }

        public Cor(string _nome, SolidColorBrush _brush)
        {
            this.Nome = _nome;
            this.Brush = _brush;
            this.Codigo = _brush.Color.ToString();
        }
    }
}
