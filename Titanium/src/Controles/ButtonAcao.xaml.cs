/*
 * Exposes the icon, shortcut text and title of the button's markup as properties that read and
 * write the named elements directly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Button = System.Windows.Controls.Button;

namespace Titanium.Controles
{
    /// <summary>
    /// Lógica interna para ButtonAcao.xaml
    /// </summary>
    public partial class ButtonAcao
    {
        public ImageSource Icone
        {
            get => imagem.Source;
            set => imagem.Source = value;
        }

        public DockPanel AtalhoPanel
        {
            get => atalhoPanel;
            // The setter reassigns the field that names the panel and does not put the given panel
            // into the layout.
            set => atalhoPanel = value;
        }

        public string Atalho
        {
            // Reads back whatever Content holds, converted with ToString.
            get => atalhoLabel.Content.ToString();
            set => atalhoLabel.Content = value;
        }

        public string Titulo
        {
            get => tituloLabel.Content.ToString();
            set => tituloLabel.Content = value;
        }

        public ButtonAcao()
        {
            InitializeComponent();
        }
    }
}
