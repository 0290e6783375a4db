/*
 * Login window that can be dragged by its background and restricts a text box to digits. It is 600
 * tall while the proxy toggle is checked and 490 otherwise. Closing hides it instead of destroying
 * it, while the exit button ends the whole process.
 */
using Cash.CashControls;
using Cash.Helper;
using System.Windows;
using System.Windows.Input;

namespace Cash.Views.Login
{
    public partial class LoginWindow : Window
    {
        public LoginWindow()
        {
            InitializeComponent();
        }

        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Kill ends the process at once without raising Closing, which bypasses the
            // hide-instead-of-close handler below.
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        private void TextBox_TextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !ValidatorHelper.IsPureNumber(e.Text);
        }

        private void Btn_Proxy_Checked(object sender, RoutedEventArgs e)
        {
            // Both the checked and unchecked states go through this handler, so the height always
            // follows the toggle.
            if (Btn_Proxy.IsChecked.Value)
            {
                this.Height = 600;
            }
            else
            {
                this.Height = 490;
            }
        }

        private void LoginWin_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the close keeps this window instance alive, and Hide makes it disappear
            // from the screen.
            this.Hide();
            e.Cancel = true;
        }
    }
}
