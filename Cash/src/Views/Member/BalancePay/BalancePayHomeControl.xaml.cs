/*
 * Code-behind for the balance-pay entry page, all of it aimed at the money text box. The box takes
 * focus whenever it becomes visible and keeps the caret at the end after each change. Spaces are
 * blocked, and typing stops at 20 characters with a message shown under the minor token. A command
 * binding on the page is handled here so that it never runs.
 */
using HandyControl.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cash.Views.Member.BalancePay
{
    /// <summary>
    /// BalancePayHomeControl.xaml 的交互逻辑
    /// </summary>
    public partial class BalancePayHomeControl : Page
    {
        public BalancePayHomeControl()
        {
            InitializeComponent();
        }

        #region Method

        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // CanExecute keeps its default of false, and marking the event handled stops it
            // routing further, so the command bound to this handler stays disabled.
            e.Handled = true;
        }

        /// <summary>
        /// 监听输入框是否展示，展示则获得焦点
        /// </summary>
        private void MoneyTextbox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (MoneyTextbox.Visibility == Visibility.Visible)
            {
                MoneyTextbox.Focus();
                // Keyboard.Focus is called as well so that the box also holds keyboard focus, not
                // only logical focus.
                Keyboard.Focus(MoneyTextbox);
            }
        }

        /// <summary>
        /// 监听输入框的值改变事件，将光标定位在末尾
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoneyTextbox_TextChanged(object sender, TextChangedEventArgs e)
        {
            //在文本框获取焦点后，强行将光标定位在行位
            MoneyTextbox.SelectionStart = MoneyTextbox.Text.Length;
        }


        /// <summary>
        /// Space does not reliably raise PreviewTextInput in a WPF text box, so it is blocked here
        /// at the key level.
        /// </summary>
        private void MoneyTextbox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 限制最大输入长度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // With 19 characters a typed character is allowed and brings the text to 20; the next
            // one is dropped and the message is shown. The sender must be a HandyControl TextBox.
            if ((sender as HandyControl.Controls.TextBox).Text.Length == 20)
            {
                e.Handled = true;
                Cash.Win.MessageControlManager.Show("超过最大长度", Cash.Common.Global.GlobalData.MinorToken);
            }
        }

        #endregion
    }
}
