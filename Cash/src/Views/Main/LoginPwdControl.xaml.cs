/*
 * Code-behind for a password dialog window: on load it registers itself with CashControls.DialogEx
 * under the login-password token and centres itself horizontally on its owner, on unload it
 * unregisters. Its close button only closes the window. Cut, copy and paste are blocked in its
 * password box.
 */
using HandyControl.Tools.Extension;
using System.Windows;
using System.Windows.Input;

namespace Cash.Views.Main
{
    /// <summary>
    /// LoginPwdControl.xaml 的交互逻辑
    /// </summary>
    public partial class LoginPwdControl : Window
    {
        public LoginPwdControl()
        {
            InitializeComponent();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The register here and the unregister on unload share the same token, so each shown
            // instance is registered only while it is loaded.
            CashControls.DialogEx.Register(Cash.Common.Global.GlobalData.LoginPwdToken, this);
            // Owner must already be set. The +90 shifts the window right by 45 pixels from exact
            // centre, e.g. owner Left 100, owner Width 1000, Width 400 gives 100 + (1000 - 400 +
            // 90) / 2 = 445.
            this.Left = this.Owner.Left + (this.Owner.Width - this.Width + 90) / 2;
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            CashControls.DialogEx.Unregister(Cash.Common.Global.GlobalData.LoginPwdToken, this);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void MyPasswordBox_PreviewCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (e.Command == ApplicationCommands.Cut ||
                e.Command == ApplicationCommands.Copy ||
                e.Command == ApplicationCommands.Paste)
            {
                // Setting CanExecute false and marking the event handled stops the clipboard
                // command before the password box can act on it.
                e.CanExecute = false;
                e.Handled = true;
            }
        }
    }
}
