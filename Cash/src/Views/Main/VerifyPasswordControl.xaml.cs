/*
 * Code-behind for a numeric password check dialog used around refunds. It closes itself when a
 * CloseVerifyPassword message arrives or its button is clicked, and the button also re-enables the
 * refund button on RefundPageVM. On load it registers with CashControls.DialogEx under its own
 * token and centres on its owner, and on unload it unregisters.
 */
using GalaSoft.MvvmLight.Messaging;
using HandyControl.Tools.Extension;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cash.Views.Main
{
    /// <summary>
    /// VerifyPasswordControl.xaml 的交互逻辑
    /// </summary>
    public partial class VerifyPasswordControl : Window
    {
        #region Property

        public VerifyPasswordControl()
        {
            InitializeComponent();
            // The bool payload of the close message is ignored; any send on this token closes the
            // window.
            Messenger.Default.Register<bool>(this, "CloseVerifyPassword", CloseMethod);
            this.Unloaded += (sender, e) => Messenger.Default.Unregister(this);
        }

        private void CloseMethod(bool obj)
        {
            this.Close();
        }

        #endregion

        #region Method

        private void PasswordBox_TextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the input handled drops it, so only text that IsPureNumber accepts reaches
            // the password box.
            e.Handled = !Helper.ValidatorHelper.IsPureNumber(e.Text);
        }

        private void passBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Re-enables the refund button on RefundPageVM before closing.
            ViewModel.ViewModelLocator.Instance.RefundPageVM.BtnRefundIsEnabled = true;
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            CashControls.DialogEx.Register(Cash.Common.Global.GlobalData.VerifyPasswordToken, this);

            if (this.Owner is MainWindow)
            {
                // Offset is 90 under MainWindow and 100 under any other owner, e.g. owner Left 0,
                // Width 800, Width 300: 245 for MainWindow, 250 otherwise.
                this.Left = this.Owner.Left + (this.Owner.Width - this.Width + 90) / 2;
            }
            else
            {
                this.Left = this.Owner.Left + (this.Owner.Width - this.Width + 100) / 2;
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            CashControls.DialogEx.Unregister(Cash.Common.Global.GlobalData.VerifyPasswordToken, this);
        }
        #endregion
    }
}
