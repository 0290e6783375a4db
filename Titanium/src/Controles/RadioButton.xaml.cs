/*
 * A RadioButton that sets its own size, margin, font and colours, moves focus with Enter, Up and
 * Down, and highlights itself while focused. It also keeps IsChecked from staying null. On Loaded
 * an existing IsChecked binding is rebuilt with target notifications, so a null arriving from the
 * source is turned into false. The remaining members hold validation state for IControleValrazo: a
 * valid flag, an error message, a field name and a fixed invalid-value text.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Titanium.Controles
{
    public class RadioButton : System.Windows.Controls.RadioButton, IControleValrazo
    {
        public RadioButton()
        {
            this.FlowDirection = System.Windows.FlowDirection.LeftToRight;
            this.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(efetuaTabulacao);
            this.Margin = new Thickness(3);
            this.GotFocus += RadioButton_GotFocus;
            this.LostFocus += RadioButton_LostFocus;
            this.VerticalAlignment = VerticalAlignment.Center;
            this.FontSize = 13;
            this.RenderSize = new Size(35,35);
            this.BorderThickness = new Thickness(1);
            this.BorderBrush = System.Windows.Media.Brushes.DarkBlue;
            this.Foreground = System.Windows.Media.Brushes.Black;
            this.IsChecked = false;
            this.Loaded += (sender,e)=>
            {
                 // Null is the indeterminate state. It is replaced with false on load and after
                 // source updates, so callers see only true or false.
                 if (!IsChecked.HasValue)
                    SetValue(IsCheckedProperty, false);

                var bndExpr = GetBindingExpression(IsCheckedProperty);
                if (bndExpr == null) return;
                // Rebuilds the IsChecked binding on the same path with notifications on, so
                // TargetUpdated fires and can clear a null pushed from the source. The rest of the
                // original binding is copied as CheckBox copies it.
                var bnd = CheckBox.CopiaComNotificacao(bndExpr.ParentBinding);
                // The handler acts only when a source-to-target transfer leaves IsChecked null.
                TargetUpdated += (o, args) =>
                {
                    if (!IsChecked.HasValue)
                    SetValue(IsCheckedProperty, false);
                };
                SetBinding(IsCheckedProperty, bnd
                    );
            };
        }

        private void RadioButton_LostFocus(object sender, RoutedEventArgs e)
        {
             this.BorderThickness = new Thickness(1);
            this.BorderBrush = System.Windows.Media.Brushes.Gray;
            // A disabled, unchecked button keeps its Background, so the transparency set by
            // defineEditavel survives focus changes.
            if (IsEnabled || IsChecked.GetValueOrDefault()) Background = System.Windows.Media.Brushes.White;
        }

        private void RadioButton_GotFocus(object sender, RoutedEventArgs e)
        {
            this.BorderThickness = new Thickness(3);
            // The same brush string is parsed for both the border and the background on each
            // focus.
            BorderBrush = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFromString("#856BEF6B");
            if (IsEnabled || IsChecked.GetValueOrDefault()) Background = (System.Windows.Media.Brush)new System.Windows.Media.BrushConverter().ConvertFromString("#856BEF6B");
        }

        /// <summary>
        /// Background follows editability: transparent when disabled and white when enabled.
        /// </summary>
        public void defineEditavel(bool isEditavel)
        {
            this.IsEnabled = isEditavel;

            if (!this.IsEnabled)
                this.Background = System.Windows.Media.Brushes.Transparent;
            else
                this.Background = System.Windows.Media.Brushes.White;
        }

        private bool isValid;
        /// <summary>
        /// Returns the same field that IsValid reads and writes.
        /// </summary>
        public bool getValid()
        {
            return isValid;
        }

        public void ModificaBordas(object sender, System.Windows.RoutedEventArgs e)
        {
        }

        private string mensagemErro;
       
        public string getMensagemErro()
        {
            return MensagemErro;
        }
        /// <summary>
        /// trata eventos keypress para efetuar tabulacao
        /// </summary>
        private void efetuaTabulacao(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // OriginalSource is the element that received the key, which may be inside the
            // template, so focus is moved from there.
            System.Windows.UIElement elementoOriginal = e.OriginalSource as System.Windows.UIElement;

            //Movimento para próximo elemento
            if ((e.Key == System.Windows.Input.Key.Return && !SobrescreveTabulacao))
            {
                e.Handled = true;
                elementoOriginal.MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.Next));
            }
            //Movimento de elemento anterior
            else if (e.Key == System.Windows.Input.Key.Up)
            {
                e.Handled = true;
                elementoOriginal.MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.Previous));

                // Sets a shared flag in Principal after focus moves back; this handler does not
                // clear it.
                Principal.TeclaUpPressionada = true;

                e.Handled = true;
            }
            //Movimento para próximo elemento
            else if (e.Key == System.Windows.Input.Key.Down)
            {

                e.Handled = true;
                elementoOriginal.MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.Next));

                e.Handled = true;
            }


        }

        /// <summary>
        /// When true, Enter is left to other handlers instead of moving focus.
        /// </summary>
        public bool SobrescreveTabulacao
        {
            get;
            set;
        }

        public string MensagemErro
        {
            get
            {
                return mensagemErro;
            }
            set
            {
                mensagemErro = value;
            }
        }
        private string nomeCampo;

        /// <summary>
        /// Nome do campo utilizado no controle de taberror
        /// </summary>
        public string NomeCampo
        {
            get
            {
                return nomeCampo;
            }
            set
            {
                nomeCampo = value;
            }
        }

        public bool IsValid
        {
            get
            {
                return isValid;
            }
            set
            {
                isValid = value;
            }
        }

        public string InvalidMessage
        {
            get
            {
                // Fixed text that does not depend on MensagemErro.
                return "O valor digitado não é válido.";
            }
        }
    }
}
