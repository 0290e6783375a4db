/*
 * Code-behind for a phone verification dialog that accepts only digits. A CloseVerifyPhone message
 * or its button closes it, and the button also re-enables the refund button. Loading registers it
 * with CashControls.DialogEx under the phone token and centres it on its owner, and unloading
 * unregisters it.
 */
using GalaSoft.MvvmLight.Messaging;
using HandyControl.Tools.Extension;
using System.Windows;
using System.Windows.Input;

namespace Cash.Views.Main
{
    /// <summary>
    /// VerifyPhoneControl.xaml 的交互逻辑
    /// </summary>
    public partial class VerifyPhoneControl : Window
    {
        #region Property

        public VerifyPhoneControl()
        {
            InitializeComponent();
            // Any message sent on this token closes the window whatever its bool value.
            Messenger.Default.Register<bool>(this, "CloseVerifyPhone", CloseMethod);
            this.Unloaded += (sender, e) => Messenger.Default.Unregister(this);
        }

        private void CloseMethod(bool obj)
        {
            this.Close();
        }

        #endregion

        #region Method

        private void TextBox_TextInput(object sender, TextCompositionEventArgs e)
        {
            // Typed text that IsPureNumber rejects is marked handled and never inserted.
            e.Handled = !Helper.ValidatorHelper.IsPureNumber(e.Text);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Re-enables RefundPageVM's refund button so it can be pressed again after the dialog
            // is dismissed.
            ViewModel.ViewModelLocator.Instance.RefundPageVM.BtnRefundIsEnabled = true;
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            CashControls.DialogEx.Register(Cash.Common.Global.GlobalData.VerifyPhoneToken, this);

            if (this.Owner is MainWindow)
            {
                // Same centring as the password dialog: +90 under MainWindow, +100 otherwise;
                // Owner must be set.
                this.Left = this.Owner.Left + (this.Owner.Width - this.Width + 90) / 2;
            }
            else
            {
                this.Left = this.Owner.Left + (this.Owner.Width - this.Width + 100) / 2;
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            CashControls.DialogEx.Unregister(Cash.Common.Global.GlobalData.VerifyPhoneToken, this);
        }
        #endregion
    }
}
