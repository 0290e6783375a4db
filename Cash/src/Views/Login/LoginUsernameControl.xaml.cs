/*
 * Account-login view whose code-behind only stops cut, copy and paste on the password box, by
 * reporting those commands as not executable in PreviewCanExecute.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Cash.Views.Login
{
    /// <summary>
    /// 账户登录页面控件
    /// </summary>
    public partial class LoginUsernameControl : UserControl
    {
        public LoginUsernameControl()
        {
            InitializeComponent();
        }

        //屏蔽MyPasswordBox密码框快捷键以及右键菜单
        private void MyPasswordBox_PreviewCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Any other command keeps its normal CanExecute result.
            if (e.Command == ApplicationCommands.Cut ||
                e.Command == ApplicationCommands.Copy ||
                e.Command == ApplicationCommands.Paste)
            {
                e.CanExecute = false;
                e.Handled = true;
            }
        }
    }
}
