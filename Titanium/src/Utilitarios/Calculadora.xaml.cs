/*
 * Hosts a calculator control in a window. It focuses that control on load, and on Escape copies
 * the control's display text into Value and then closes.
 */
using System.Windows;
using System.Windows.Input;

namespace Titanium.Utilitarios
{
    /// <summary>
    /// Interaction logic for Calculadora.xaml
    /// </summary>
    public partial class Calculadora : Window
    {
        private string value;

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public Calculadora()
        {
            this.InitializeComponent();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Value is set before Close, so it still holds the display text after the window
                // has closed.
                Value = this.itemCalculator.DisplayText;
                // Marking the preview event handled stops Escape from being routed on to the
                // KeyDown handlers.
                e.Handled = true;
                this.Close();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.itemCalculator.Focus();
        }

    }
}
