/*
 * Code-behind for the refund page that disables arrow-key commands and keeps the amount box
 * focused, with its caret at the end.
 */
using System.Windows.Input;
using System.Windows.Controls;

namespace Cash.Views.Main.Refund
{
    /// <summary>
    /// RefundPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class RefundPageControl : Page
    {
        public RefundPageControl()
        {
            InitializeComponent();
        }

        // 上、下方向键不再执行焦点切换
        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Handled with CanExecute left false, so the bound commands never run.
            e.Handled = true;
        }

        private void MoneyTextbox_IsVisibleChanged(object sender, System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // Only becoming visible moves focus, and hiding the box leaves its text unchanged.
            if (MoneyTextbox.Visibility == System.Windows.Visibility.Visible)
            {
                MoneyTextbox.Focus();
                Keyboard.Focus(MoneyTextbox);
            }
        }

        private void MoneyTextbox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Moves the caret to the end after each edit.
            MoneyTextbox.SelectionStart = MoneyTextbox.Text.Length;
        }
    }
}
