/*
 * Code-behind for a page with two money text boxes, one for entering an amount and one for a
 * completion step. Each box takes focus when it becomes visible and keeps its caret at the end of
 * its text after every change. Any button wired to the visibility handler becomes the default
 * (Enter) button only while it is both visible and enabled.
 */
using Cash.Win;
using Cash.Common.Global;
using Cash.Service;
using Cash.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cash.Views.Pre
{
    /// <summary>
    /// PreKeyBoardInputPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class PreKeyBoardInputPageControl : Page
    {
        public PreKeyBoardInputPageControl()
        {
            InitializeComponent();
        }
        private void CommandBinding_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Marking the CanExecute query handled stops it from bubbling further up the element
            // tree.
            e.Handled = true;
        }

        private void Button_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var sd = sender as Button;
            // Only a shown, enabled button claims Enter, so a hidden button never fires as the
            // default.
            if (sd.Visibility == Visibility.Visible && sd.IsEnabled)
            {
                sd.IsDefault = true;
            }
            else
            {
                sd.IsDefault = false;
            }
        }

        private void TextBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (MoneyTextbox.Visibility == Visibility.Visible)
            {
                MoneyTextbox.Focus();
            }
        }

       

        private void MoneyTextbox_TextChanged(object sender, TextChangedEventArgs e)
        {
            MoneyTextbox.SelectionStart = MoneyTextbox.Text.Length;
        }

        private void MoneyTextbox_Complete_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (MoneyTextbox_Complete.Visibility == Visibility.Visible)
            {
                MoneyTextbox_Complete.Focus();
            }
        }

        private void MoneyTextbox_Complete_TextChanged(object sender, TextChangedEventArgs e)
        {
            MoneyTextbox_Complete.SelectionStart = MoneyTextbox_Complete.Text.Length;
        }
    }
}
