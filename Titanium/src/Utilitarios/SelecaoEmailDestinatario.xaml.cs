/*
 * A dialog that shows an editable address and returns it through EmailDestinatario. That field is
 * filled only on confirm and stays null on cancel. Escape and F9 run cancel and confirm, and
 * marking them handled keeps those keys from the text box.
 */
using System.Windows;
using System.Windows.Input;

namespace Titanium.Utilitarios {
    public partial class SelecaoEmailDestinatario : Window {
        public string EmailDestinatario;

        public SelecaoEmailDestinatario(string emailDestinatario) {
            InitializeComponent();
            emailDestinatarioTextBox.Text = emailDestinatario;
        }

        private void cancelarButton_OnClick(object sender, RoutedEventArgs e) {
            Close();
        }

        private void confirmaButton_OnClick(object sender, RoutedEventArgs e) {
            EmailDestinatario = emailDestinatarioTextBox.Text;
            Close();
        }

        private void Window_Activated(object sender, System.EventArgs e) {
            // Runs on every activation, so the text box regains focus when the window comes back
            // to the front.
            emailDestinatarioTextBox.Focus();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Escape) {
                e.Handled = true;
                cancelarButton_OnClick(null, null);
            }
            if (e.Key == Key.F9) {
                e.Handled = true;
                confirmaButton_OnClick(null, null);
            }
        }
    }
}
