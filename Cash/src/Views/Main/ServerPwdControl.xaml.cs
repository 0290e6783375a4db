/*
 * Digits-only password dialog that registers with DialogEx while loaded. It closes on its button
 * or when a bool message arrives with the CloseServerPwd token. Clipboard commands on the password
 * box are blocked.
 */
using Cash.CashControls;
using Cash.Common.Global;
using Cash.Helper;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using System.Windows.Input;

namespace Cash.Views.Main
{
    /// <summary>
    /// ServerPwdControl.xaml 的交互逻辑
    /// </summary>
    public partial class ServerPwdControl : Window
    {
        public ServerPwdControl()
        {
            InitializeComponent();
            Messenger.Default.Register<bool>(this, "CloseServerPwd", CloseMethod);
            // Unregister(this) drops every Messenger registration this window holds once it
            // unloads.
            Unloaded += (sender, e) => Messenger.Default.Unregister(this);
        }

        private void CloseMethod(bool obj)
        {
            // The bool payload is ignored, so any such message closes the window.
            this.Close();
        }

        private void TextBox_TextInput(object sender, TextCompositionEventArgs e)
        {
            // Text that fails the pure-number check is marked handled and not inserted.
            e.Handled = !ValidatorHelper.IsPureNumber(e.Text);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            DialogEx.Register(GlobalData.ServerPwdToken, this);
            this.Left = (this.Owner.Left + (this.Owner.Width - this.Width + 90) / 2);
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            DialogEx.Unregister(GlobalData.ServerPwdToken, this);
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
                // Disabling and handling the commands at the preview stage stops cut, copy and
                // paste before the box acts on them.
                e.CanExecute = false;
                e.Handled = true;
            }
        }
    }
}
