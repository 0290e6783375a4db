/*
 * Code-behind for a balance-pay page. It filters keystrokes in an amount box so that only digits
 * pass and the resulting number never exceeds the member's score. On each text change it has the
 * shared BalancePayVM recompute discounts and resets the border colour.
 */
using Cash.Helper;
using Cash.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Cash.Views.Member.BalancePay
{
    /// <summary>
    /// BalancePayPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class BalancePayPageControl : System.Windows.Controls.Page
    {
        public BalancePayPageControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 金额判断方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {

            // The typed text is blocked first if ValidatorHelper.IsPureNumber rejects it, and the
            // score limit is checked only for accepted input.
            e.Handled = !ValidatorHelper.IsPureNumber(e.Text);
            if (!e.Handled)
            {
                var memberScore = Convert.ToInt32(ViewModelLocator.Instance.BalancePayVM.MemberInfo.score);
                var text = sender as TextBox;
                // The candidate value is the current text with the keystroke appended, so "12"
                // plus "5" gives 125, which is blocked when the score is 100.
                if (Convert.ToInt32(text.Text + e.Text) > memberScore)
                {
                    e.Handled = true;
                }
            }
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            ViewModelLocator.Instance.BalancePayVM.CalculateDiscounts();
            var textBox = sender as TextBox;
            textBox.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#E6EAF0"));
        }
    }
}
