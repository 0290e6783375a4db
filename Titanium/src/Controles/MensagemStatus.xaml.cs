/*
 * Status message window that shows the given text on a gradient background chosen from the
 * window's resources by the CorFundo value. It also sets the width and height limits of the text
 * panel.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Titanium.Controles
{
    /// <summary>
    /// Lógica interna para MensagemStatus.xaml
    /// </summary>
    public partial class MensagemStatusWindow
    {
        public MensagemStatusWindow(string textoMensagem, CorFundo corFundoJanela)
        {
            // Clears any cursor override set elsewhere, such as a wait cursor, so it does not
            // persist while the message is shown.
            Mouse.OverrideCursor = null;
            InitializeComponent();
            MensagemLabel.Content = textoMensagem;
            // Only texts under 300 characters are capped at 550 wide. For example, a 120-character
            // message wraps within 550, while a 400-character one keeps the width from the markup.
            if (textoMensagem.Length < 300) mensagemStackPanel.MaxWidth = 550;
            mensagemStackPanel.MinHeight = MensagemLabel.MinHeight = 25;
            Margin = new Thickness(40);

            // Each case looks up a named resource. The as-cast yields null if that resource is not
            // a LinearGradientBrush. A CorFundo value not listed keeps the background from the
            // markup.
            switch (corFundoJanela)
            {
                case CorFundo.AMARELO:
                    mensagemStackPanel.Background = Resources["FundoAmarelo"] as LinearGradientBrush;
                    break;
                case CorFundo.AZUL:
                    mensagemStackPanel.Background = Resources["FundoAzul"] as LinearGradientBrush;
                    break;
                case CorFundo.BORDO:
                    mensagemStackPanel.Background = Resources["FundoBordo"] as LinearGradientBrush;
                    // BORDO is the only case that also changes the text colour, to white.
                    MensagemLabel.Foreground = Brushes.White;
                    break;
                case CorFundo.ROXO:
                    mensagemStackPanel.Background = Resources["FundoVioleta"] as LinearGradientBrush;
                    break;
                case CorFundo.VERDE:
                    mensagemStackPanel.Background = Resources["FundoVerde"] as LinearGradientBrush;
                    break;
                case CorFundo.CINZA:
                    mensagemStackPanel.Background = Resources["FundoCinza"] as LinearGradientBrush;
                    break;
                case CorFundo.CINZACLARO:
                    mensagemStackPanel.Background = Resources["FundoCinzaClaro"] as LinearGradientBrush;
                    break;
                case CorFundo.LARANJA:
                    mensagemStackPanel.Background = Resources["FundoLaranja"] as LinearGradientBrush;
                    break;
                case CorFundo.VERMELHO:
                    mensagemStackPanel.Background = Resources["FundoVermelho"] as LinearGradientBrush;
                    break;
            }
        }
    }
}
