/*
 * Code-behind for the pre-authorisation page, which guards its amount entry. It focuses the money
 * box when the box is shown, keeps the caret at the end and blocks spaces. It also refuses typed
 * input into any wired text box once that box's text reaches 20 characters.
 */
using Cash.Common.Global;
using Cash.ViewModel;
using Cash.Win;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cash.Views.Pre
{
    /// <summary>
    /// PreAuthPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class PreauthPageControl : Page
    {
        public PreauthPageControl()
        {
            InitializeComponent();
        }
        private void CommandBinding_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.Handled = true;
        }

        private void MoneyTextbox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (MoneyTextbox.Visibility == Visibility.Visible)
            {
                MoneyTextbox.Focus();
                Keyboard.Focus(MoneyTextbox);
            }
        }
        private void MoneyTextbox_TextChanged(object sender, TextChangedEventArgs e)
        {
            MoneyTextbox.SelectionStart = MoneyTextbox.Text.Length;
        }

        private void MoneyTextbox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var text = (sender as HandyControl.Controls.TextBox).Text;
            // The check runs before the typed characters are added. For example, a 19-character
            // text accepts one more key, making 20, and the next key is then refused with a
            // message shown under the minor token.
            if (text.Length == 20)
            {
                e.Handled = true;
                MessageControlManager.Show("超过最大长度", GlobalData.MinorToken);
            }
        }
    }
}
