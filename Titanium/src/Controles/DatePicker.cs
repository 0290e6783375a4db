/*
 * Extends the WPF date picker with Enter-to-advance navigation, Space and Down keys for the
 * calendar, and a required-date check. Validation runs on Loaded and again on LostFocus, where
 * ModificaBordas turns the border red when verificaValidade fails. GotFocus tints the background,
 * and LostFocus restores it to white. A style trigger draws a disabled picker as bold black text
 * without border or background.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Titanium.Controles
{
    internal class DatePicker : System.Windows.Controls.DatePicker, IControleValrazo
    {
        /// <summary>
        /// Written only by verificaValidade and DefineValido, and read by getValid and
        /// ModificaBordas.
        /// </summary>
        private bool isValid;

        private bool rejeitaValor = false;
        private bool rejeitaNulo = false;
        private DateTime maiorIgualA;
        private string mensagemErro;
        private string nomeCampo;

        /// <summary>
        /// When true, verificaValidade reports invalid whenever the required-empty case does not
        /// apply. MensagemErro keeps whatever value it had.
        /// </summary>
        public bool RejeitaValor
        {
            get { return rejeitaValor; }
            set { this.rejeitaValor = value; }
        }

        public bool RejeitaNulo
        {
            get { return rejeitaNulo; }
            set { this.rejeitaNulo = value; }
        }
        public DateTime MaiorIgualA
        {
            get { return maiorIgualA; }
            set { this.maiorIgualA = value; }
        }

        public string MensagemErro
        {
            get { return mensagemErro; }
            set { this.mensagemErro = value; }
        }

        public string NomeCampo
        {
            get { return nomeCampo; }
            set { this.nomeCampo = value; }
        }

        public DatePicker()
        {
            // Neither key handler sets Handled, so the key still reaches the picker's own handling
            // after focus moves or the calendar toggles.
            this.PreviewKeyDown += new KeyEventHandler(tabularComTeclaEnter);
            this.PreviewKeyDown += new KeyEventHandler(abrirCalendarioComTeclaEspaco);

            this.Loaded += new RoutedEventHandler(verificaValidade);
            this.LostFocus += new RoutedEventHandler(ModificaBordas);
            this.GotFocus += DatePicker_GotFocus;
            this.FontSize = 12;

            // Watermark is looked up as a non-public instance property through reflection. When
            // none is found, the step is skipped.
            PropertyInfo propriedadeWatermark = this.GetType().GetProperty("Watermark",
                BindingFlags.NonPublic | BindingFlags.Instance);

            if (propriedadeWatermark != null)
                propriedadeWatermark.SetValue(this, "Pressione \"espaço\" para abrir o calendário.", null);

            Style style=new Style();
            var trigger = new Trigger {Property = IsEnabledProperty, Value = false};
            trigger.Setters.Add(new Setter(BackgroundProperty, Brushes.Transparent));
            trigger.Setters.Add(new Setter(FontWeightProperty,FontWeights.Bold));
            trigger.Setters.Add(new Setter(ForegroundProperty,Brushes.Black));
            trigger.Setters.Add(new Setter(BorderThicknessProperty,new Thickness(0)));
            style.Triggers.Add(trigger);
            Style = style;
        }

        private void DatePicker_GotFocus(object sender, RoutedEventArgs e)
        {            
            // The string is an ARGB colour whose first byte is alpha, so the tint is partly
            // transparent.
            Background = (Brush)new BrushConverter().ConvertFromString("#856BEF6B");
        }

        /// <summary>
        /// Unlike ComboBox, which only becomes read-only, this disables the whole picker, and the
        /// style trigger then sets its look.
        /// </summary>
        public void defineEditavel(bool isEditavel)
        {
            this.IsEnabled = isEditavel;
            if (!IsEnabled)
                this.Background = Brushes.Transparent;
            else
                this.Background = Brushes.White;
        }

        public void verificaValidade(object sender, RoutedEventArgs e)
        {
            // Empty text fails only when the field is required, enabled and visible. For NomeCampo
            // "Data" the message reads: O campo "Data" não pode ser nulo.
            if (Text == "" && RejeitaNulo && this.IsEnabled && this.IsVisible)
            {
                isValid = false;
                MensagemErro = "O campo \"" + NomeCampo + "\" não pode ser nulo.";
            }
            else if (RejeitaValor)
            {
                isValid = false;
            }
            else
                DefineValido();
        }

        public void DefineValido()
        {
            isValid = true;
            MensagemErro = null;
            this.BorderBrush = Brushes.LightSlateGray;
        }

        public void ModificaBordas(object sender, RoutedEventArgs e)
        {
            // Removes the tint set in DatePicker_GotFocus before validating.
            this.Background = Brushes.White;
            verificaValidade(null, null);
            if (isValid)
            {
                this.BorderBrush = Brushes.LightSlateGray;
            }
            else
                this.BorderBrush = Brushes.Red;
        }

        public bool getValid()
        {
            return isValid;
        }

        public string getMensagemErro()
        {
            return MensagemErro;
        }

        private void tabularComTeclaEnter(object sender, KeyEventArgs e)
        {
            UIElement uiElement = e.OriginalSource as UIElement;
            if (e.Key == Key.Return)
            {
                uiElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
        /// Space toggles the calendar, while Down only opens it.
        /// </summary>
        private void abrirCalendarioComTeclaEspaco(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                if (this.IsDropDownOpen)
                    this.IsDropDownOpen = false;
                else
                    this.IsDropDownOpen = true;
            }
            else if (e.Key == Key.Down)
            {
                if (!this.IsDropDownOpen)
                    this.IsDropDownOpen = true;
            }
        }
    }
}
