/*
 * Icon button with a title, a shortcut label and a gradient background filled by GerenciadorCores.
 * Hover, focus and click switch it to a transparent background with black text and a dark red
 * shortcut. Losing focus or the mouse leaving restores white text, a green shortcut and the
 * background colour captured when the control loaded. Its IControleValrazo validation always
 * reports valid. defineEditavel enables it when VisivelAoAlterar is set or editing is allowed. Up
 * and Down arrows move keyboard focus to the previous or next element.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Titanium.Controles
{
    public partial class TitaniumIconeButton : IControleValrazo
    {
        private string _titulo;

        /// <summary>
        /// _fundo is the colour currently painted. CorDeFundo is the resting colour captured on
        /// Loaded, kept because hover and focus overwrite Fundo with Transparente and need it to
        /// restore.
        /// </summary>
        private TitaniumCorFundo _fundo;
        TitaniumCorFundo CorDeFundo;

        public TitaniumIconeButton()
        {
            InitializeComponent();
            // Sets the default colour before Loaded, so CorDeFundo becomes AzulNaval unless Fundo
            // is changed before the control loads.
            Fundo = TitaniumCorFundo.AzulNaval;
            VisivelAoVisualizar = true;
        }

        public TitaniumIconeButton(string titulo, string atalho = "", RoutedEventHandler e = null)
            : this()
        {
            Titulo = titulo;
            Atalho = atalho;
            // The optional handler is attached to Click only when given.
            if (e != null) Click += e;
        }

        public string Atalho
        {
            get => atalhoLabel.Content.ToString();
            set => atalhoLabel.Content = value;
        }

        public string Titulo
        {
            get => _titulo;
            set
            {
                _titulo = value;
                textoLabel.Content = value;
            }
        }

        public ImageSource Icone
        {
            get => iconeImage.Source;
            set => iconeImage.Source = value;
        }

        public bool LarguraPersonalizada { get; set; }

        public bool VisivelAoAlterar { get; set; }
        public bool VisivelAoInserir { get; set; }
        public bool VisivelAoVisualizar { get; set; }

        public TitaniumCorFundo Fundo
        {
            get => _fundo;
            set
            {
                // A new brush is made on each set and handed to GerenciadorCores to fill for the
                // chosen colour.
                var b = new LinearGradientBrush();
                botaoPanel.Background = GerenciadorCores.AplicaCorButton(b, value);
                _fundo = value;
            }
        }

        private void TitaniumIconeButton_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // OriginalSource may be an inner element of the button, and focus moves from that
            // element.
            var eOriginalSource = e.OriginalSource as UIElement;
            if (e.Key == Key.Up)
            {
                eOriginalSource.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                e.Handled = true;
            }

            if (e.Key == Key.Down)
            {
                eOriginalSource.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                e.Handled = true;
            }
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

        public void defineEditavel(bool isEditavel)
        {
            // For example, VisivelAoAlterar true with isEditavel false leaves the button enabled
            // at opacity 1. Both false disable it at opacity 0.5.
            IsEnabled = VisivelAoAlterar || isEditavel;
            Opacity = IsEnabled ? 1 : 0.5;
        }

        private void TitaniumIconeButton_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Setting Fundo after this point does not update CorDeFundo, so the next lost focus or
            // mouse leave reverts to the colour held at load.
            CorDeFundo = Fundo;
        }

        private void TitaniumIconeButton_OnMouseEnter(object sender, MouseEventArgs e)
        {
            superiorEsquerdaBorder.BorderBrush = Brushes.Black;
            inferiorDireitaBorder.BorderBrush = Brushes.White;
            Fundo = TitaniumCorFundo.Transparente;
            textoLabel.Foreground = Brushes.Black;
            atalhoLabel.Foreground = Brushes.DarkRed;
            bordaSelecaoBorder.Visibility = Visibility.Visible;
        }

        private void TitaniumIconeButton_OnMouseLeave(object sender, MouseEventArgs e)
        {
            // Reuses the lost-focus restore, so moving the mouse away resets the look even while
            // the button still has keyboard focus.
            TitaniumIconeButton_OnLostFocus(null, null);
        }

        private void TitaniumIconeButton_OnGotFocus(object sender, RoutedEventArgs e)
        {
            superiorEsquerdaBorder.BorderBrush = Brushes.Black;
            // Focus uses a dark gray lower-right edge, where hover uses white.
            inferiorDireitaBorder.BorderBrush = Brushes.DarkGray;
            Fundo = TitaniumCorFundo.Transparente;
            textoLabel.Foreground = Brushes.Black;
            atalhoLabel.Foreground = Brushes.DarkRed;
            bordaSelecaoBorder.Visibility = Visibility.Visible;
        }

        private void TitaniumIconeButton_OnLostFocus(object sender, RoutedEventArgs e)
        {
            superiorEsquerdaBorder.BorderBrush = Brushes.Black;
            inferiorDireitaBorder.BorderBrush = Brushes.White;
            Fundo = CorDeFundo;
            textoLabel.Foreground = Brushes.White;
            atalhoLabel.Foreground = Brushes.LawnGreen;
            bordaSelecaoBorder.Visibility = Visibility.Hidden;
        }

        private void TitaniumIconeButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Click changes the colours like hover but does not show the selection border.
            superiorEsquerdaBorder.BorderBrush = Brushes.Black;
            inferiorDireitaBorder.BorderBrush = Brushes.White;
            Fundo = TitaniumCorFundo.Transparente;
            textoLabel.Foreground = Brushes.Black;
            atalhoLabel.Foreground = Brushes.DarkRed;
        }
    }
}
