/*
 * Asks whether to end the program: the yes button shuts the whole application down, while the
 * close button or Escape closes only this window. Focus starts on the close button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Titanium.Controles
{
    /// <summary>
    /// Lógica interna para AcessosMessageBox.xaml
    /// </summary>
    public partial class AcessosMessageBox : Window
    {
        public AcessosMessageBox()
        {
            InitializeComponent();
        }

        private void simButton_OnClick(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            fecharButton.Focus();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                fecharButton_OnClick(null, null);
                e.Handled = true;
            }
        }

        private void fecharButton_OnClick(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
