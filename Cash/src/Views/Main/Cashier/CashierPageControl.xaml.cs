/*
 * Code-behind for the cashier page that sets focus, caret and default-button state as elements
 * appear and disappear, and filters keyboard input. When the amount box appears it takes focus and
 * is prefilled from the suspension view model's total if that total is a valid positive amount.
 * Hiding the box clears it. Arrow-key commands, spaces in the amount box and note input at the
 * length limit are swallowed.
 */
using Cash.ViewModel;
using Cash.Win;
using GalaSoft.MvvmLight.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cash.Common.Global;
using Cash.Helper;

namespace Cash.Views.Main.Cashier
{
    /// <summary>
    /// CashierPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class CashierPageControl : Page
    {
        public CashierPageControl()
        {
            InitializeComponent();
        }

        // 上、下方向键不再执行焦点切换
        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Marking the query handled without setting CanExecute leaves it false, so the bound
            // command stays disabled.
            e.Handled = true;
        }

        private void Button_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var button = (sender as Button);
            // Only a visible, enabled button becomes the Enter default, and this is checked again
            // only when visibility changes.
            if (button.Visibility == Visibility.Visible && button.IsEnabled)
                button.IsDefault = true;
            else
                button.IsDefault = false;
        }


        private void MoneyTextbox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Keeps the caret at the end after every change, including the prefill done below.
            MoneyTextbox.SelectionStart = MoneyTextbox.Text.Length;
        }

        private void MoneyTextbox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (MoneyTextbox.Visibility == Visibility.Visible)
            {
                MoneyTextbox.Focus();
                Keyboard.Focus(MoneyTextbox);

                var str = ViewModelLocator.Instance.SuspensionVM.TotalMoney;
                // Parse runs only after validation passes, so "12.50" is kept, while "0" parses to
                // 0 and clears the box.
                if (ValidatorHelper.ValidateMoney(str) && double.Parse(str) * 100 > 0)
                {
                    MoneyTextbox.Text = str;
                }
                else
                {
                    MoneyTextbox.Text = "";
                }
            }
            else
            {
                MoneyTextbox.Text = "";
            }
        }

        private void SimplePanel_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Width follows the barcode panel's visibility, not the sender's.
            if (this.BarcodePanel.Visibility == Visibility.Visible)
                this.NoteTextbox.Width = 184;
            else
                this.NoteTextbox.Width = 321;
        }

        private void MoneyTextbox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        private void NoteTextbox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            if ((sender as HandyControl.Controls.TextBox).Text.Length == 20)
            {
                // Input is refused while the note is exactly 20 characters long, and a notice goes
                // to the main message token.
                e.Handled = true;
                MessageControlManager.Show("超过最大长度", GlobalData.MainToken);
            }
        }
    }
}
