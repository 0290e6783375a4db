/*
 * A WPF button whose caption is built from labels. Titulo splits the caption at its first
 * underscore into left text, a highlighted shortcut letter and right text, or otherwise shows
 * plain text beside the Atalho label. Fundo paints a gradient through AplicaCorButton. Focus,
 * hover and click switch the button to a transparent look with dark labels, and losing focus or
 * the mouse restores the colour saved at Loaded in CorDeFundo. The validation members of
 * IControleValrazo always report success, defineEditavel toggles enabling and opacity, and the
 * arrow keys move focus.
 */
using System.Linq;
using Titanium;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using Titanium.Utilitarios;

namespace Titanium.Controles
{
    /// <summary>
    /// Interaction logic for TitaniumButton.xaml
    /// </summary>
    public partial class TitaniumButton : System.Windows.Controls.Button, IControleValrazo
    {
        //Armazena o título informado ao botão
        private string _titulo;

        public string Atalho
        {
            // atalhoLabel.Content must be non-null for this getter.
            get => atalhoLabel.Content.ToString();
            set
            {
                atalhoLabel.Content = value;
                // Padding is added only for a non-empty shortcut.
                if (!string.IsNullOrEmpty(value)) atalhoLabel.Padding = new Thickness(2, 0, 2, 0);
            }
        }

        /// <summary>
        /// Armazena o Título 
        /// </summary>
        public string Titulo
        {
            get => _titulo;

            // The value must be non-null, and any underscore must be followed by at least one
            // character. For example, "_Salvar" gives "", "S", "alvar", and "Sai_r" gives "Sai",
            // "r", "".
            set
            {
                _titulo = value;

                //Caso não seja detectado o caractere subscore "_" os labels necessários para AtalhoNatural são desabilitados
                if (!_titulo.Contains("_"))
                {
                    textoLabel.Content = _titulo;
                    textoLabel.Visibility = atalhoLabel.Visibility = Visibility.Visible;
                    esquerdaLabel.Visibility = direitaLabel.Visibility = letraAtalhoLabel.Visibility
                             = Visibility.Collapsed;
                }
                else
                {
                    _titulo = value;
                    esquerdaLabel.Visibility = direitaLabel.Visibility = letraAtalhoLabel.Visibility
                                                   = Visibility.Visible;
                    textoLabel.Visibility = atalhoLabel.Visibility = Visibility.Collapsed;

                    esquerdaLabel.Content = value.Substring(0, value.IndexOf('_'));

                    // Atalho also receives the letter, although atalhoLabel is collapsed in this
                    // layout.
                    letraAtalhoLabel.Content = Atalho = value.Substring(value.IndexOf('_') + 1, 1);

                    direitaLabel.Content = value.Substring(value.IndexOf('_') + 2);
                }

                //Define a margem de acordo com o tamanho da string na direita do caractere subscore "_"
                if (direitaLabel.Content.ToString().Length == 0)
                    direitaLabel.Padding = new Thickness(0, 0, 0, 0);
            }
        }

        public bool TamanhoPersonalizado { get; set; }
        public bool TamanhoFonte { get; set; }
        public bool VisivelAoAlterar { get; set; }
        public bool VisivelAoInserir { get; set; }
        public bool VisivelAoVisualizar { get; set; }
        public Brush Frente { get; set; }

        //Armazena a cor de Fundo
        private TitaniumCorFundo _fundo;
        /// <summary>
        /// Saved at Loaded only when Fundo is not Transparente, so the transparent focus look is
        /// never what LostFocus restores.
        /// </summary>
        private TitaniumCorFundo CorDeFundo;

        //Define a cor do fundo
        public TitaniumCorFundo Fundo
        {
            get => _fundo;
            set
            {
                // A new gradient brush is built on every assignment and painted on botaoPanel
                // rather than on the button's own Background.
                var bgBrush = new LinearGradientBrush();
                botaoPanel.Background = 
                    bgBrush.AplicaCorButton(value);
                _fundo = value;
            }
        }
 
        //Construtor sem parâmetros para ser usado no XAML
        public TitaniumButton()
        {
            InitializeComponent();

            if (!TamanhoPersonalizado)
            {
                FontSize = 15;
                Height = 30;
            }

            atalhoLabel.FontSize = FontSize;
            textoLabel.FontSize = FontSize;
            Fundo = TitaniumCorFundo.AzulNaval;
            textoLabel.Foreground = Frente ?? Brushes.White;
            VisivelAoVisualizar = true;
        }

        /// <summary>
        /// Construtor com parâmetros principais do botão
        /// </summary>
        /// <param name="texto"> Recebe o Título do botão</param>
        /// <param name="atalho"> Recebe o atalho do botão</param>
        public TitaniumButton(string texto,
            string atalho = "", RoutedEventHandler e = null) : this()
        {
            // Atalho is set after Titulo, so the atalho argument, even the default empty string,
            // replaces the letter Titulo stored in atalhoLabel. letraAtalhoLabel keeps that
            // letter.
            Titulo = texto;
            Atalho = atalho;
            if (e != null) Click += e;
        }

        public string getMensagemErro()
        {
            return "";
        }

        public bool getValid()
        {
            return true;
        }

        public void ModificaBordas(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// VisivelAoAlterar keeps the button enabled even when editing is off. A disabled button is
        /// drawn at half opacity.
        /// </summary>
        public void defineEditavel(bool isEditavel)
        {
            IsEnabled = VisivelAoAlterar | isEditavel;
            Opacity = IsEnabled ? 1 : 0.5;
            
        }

        /// <summary>
        /// Only the four arrow keys are consumed. Other keys, such as Enter or Space, still reach
        /// the button.
        /// </summary>
        private void TitaniumButton_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            UIElement uiElementoOriginal = e.OriginalSource as UIElement;

            if (e.Key == Key.Up)
            {
                uiElementoOriginal.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                e.Handled = true;
            }
            if (e.Key == Key.Left)
            {
                uiElementoOriginal.MoveFocus(new TraversalRequest(FocusNavigationDirection.Left));
                e.Handled = true;
            }
            if (e.Key == Key.Down)
            {
                uiElementoOriginal.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                e.Handled = true;
            }
            if (e.Key == Key.Right)
            {
                uiElementoOriginal.MoveFocus(new TraversalRequest(FocusNavigationDirection.Right));
                e.Handled = true;
            }
        }

        private void TitaniumButton_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (Fundo != TitaniumCorFundo.Transparente) CorDeFundo = Fundo;

            // ForegroundInversa derives the text colour from the button's Background, not from
            // botaoPanel's gradient.
            textoLabel.Foreground = Frente ?? Background.ForegroundInversa();
        }

        /// <summary>
        /// Border colours swap to a pressed look, and the shortcut letter turns dark red against
        /// the transparent background.
        /// </summary>
        private void TitaniumButton_OnGotFocus(object sender, RoutedEventArgs e)
        {
            superiorEsquerdaBorder.BorderBrush = Brushes.Black;
            inferiorDireitaBorder.BorderBrush = Brushes.DarkGray;
            Fundo = TitaniumCorFundo.Transparente;
            esquerdaLabel.Foreground = direitaLabel.Foreground = textoLabel.Foreground = Brushes.Black;
            letraAtalhoLabel.Foreground = Brushes.DarkRed;
            bordaSelecaoBorder.BorderBrush = Brushes.WhiteSmoke;
            bordaInterna.Margin = new Thickness(1);
            bordaSelecaoBorder.BorderThickness = new Thickness(2);
        }

        public void TitaniumButton_OnLostFocus(object sender, RoutedEventArgs e)
        {
            superiorEsquerdaBorder.BorderBrush = Brushes.White;
            inferiorDireitaBorder.BorderBrush = Brushes.Black;
            Fundo = CorDeFundo;
            esquerdaLabel.Foreground = direitaLabel.Foreground = Frente ?? Brushes.White;
            textoLabel.Foreground = Frente ?? Background.ForegroundInversa();
            // The shortcut letter colour is derived from the button's Foreground, not from its
            // Background.
            letraAtalhoLabel.Foreground = Foreground.ForegroundInversa();
            bordaSelecaoBorder.BorderBrush = Brushes.Transparent;
            bordaSelecaoBorder.BorderThickness = new Thickness(1);
            bordaInterna.Margin = new Thickness(2, 0, 2, 0);
        }

        private void TitaniumButton_OnMouseEnter(object sender, MouseEventArgs e)
        {
            // Hover reuses the focus look, so leaving with the mouse restores the unfocused look
            // even if the button still holds keyboard focus.
            TitaniumButton_OnGotFocus(null, null);
        }

        private void TitaniumButton_OnMouseLeave(object sender, MouseEventArgs e)
        {
            TitaniumButton_OnLostFocus(null, null);
        }

        private void TitaniumButton_OnClick(object sender, RoutedEventArgs e)
        {
            // The transparent look after a click lasts until the next LostFocus or MouseLeave
            // restores CorDeFundo.
            Fundo = TitaniumCorFundo.Transparente;
        }
    }
}
