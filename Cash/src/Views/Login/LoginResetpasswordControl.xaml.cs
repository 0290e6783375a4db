/*
 * Reset-password view. It restricts the code and phone fields to digits and blocks the space key
 * in the phone field. It disables cut, copy and paste on the password box. The verify button is
 * enabled, in its active colour, only while the phone text passes ValidatorHelper.HasMobile.
 */
using Cash.CashControls;
using Cash.Helper;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Cash.Views.Login
{
    /// <summary>
    /// 重置密码页面
    /// </summary>
    public partial class LoginResetPasswordControl : UserControl
    {
        public LoginResetPasswordControl()
        {
            InitializeComponent();
        }

        private void TextBox_TextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !ValidatorHelper.IsPureNumber(e.Text);
        }

        //屏蔽MyPasswordBox密码框快捷键以及右键菜单
        private void MyPasswordBox_PreviewCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Setting CanExecute to false and marking the event handled disables these commands
            // both from keyboard shortcuts and from context-menu items bound to them. All other
            // commands pass through unchanged.
            if (e.Command == ApplicationCommands.Cut ||
                e.Command == ApplicationCommands.Copy ||
                e.Command == ApplicationCommands.Paste)
            {
                e.CanExecute = false;
                e.Handled = true;
            }
        }

        private void phoneText_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !ValidatorHelper.IsPureNumber(e.Text);
        }

        private void phoneText_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // WPF text boxes do not deliver a space through PreviewTextInput, so the digit filter
            // alone would let spaces in and the key is blocked here instead.
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void phoneText_TextChanged(object sender, TextChangedEventArgs e)
        {
            // This check runs on every text change, including pasted text, so the button's enabled
            // state and colour always follow the current number.
            if (ValidatorHelper.HasMobile(phoneText.Text))
            {
                Btn_Verify.IsEnabled = true;
                Btn_Verify.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1B80FF"));
            }
            else
            {
                Btn_Verify.IsEnabled = false;
                Btn_Verify.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#999999"));
            }
        }
    }
}
