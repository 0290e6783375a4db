/*
 * Code-behind for a custom recharge amount page. Each text change restyles the box by length,
 * keeps the caret at the end and has the shared RechargeCustomVM update the gift amount. Spaces
 * are swallowed on key down, and the box takes focus when it becomes visible.
 */
using Cash.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Cash.Views.Member.Recharge
{
    /// <summary>
    /// MemberRechargeCustomPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class MemberRechargeCustomPageControl : System.Windows.Controls.Page
    {
        public MemberRechargeCustomPageControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 文本改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var textBox = sender as HandyControl.Controls.TextBox;
            if (!string.IsNullOrEmpty(textBox.Text))
            {
                textBox.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#5B3A14"));
                // Placing the caret after the last character keeps further typing at the end.
                textBox.SelectionStart = textBox.Text.Length;//指定文本光标显示位置
         
                // Seven characters or fewer use size 22, and eight or more shrink to 18, so
                // "12345678" drops to 18.
                if (textBox.Text.Length < 8)
                {
                    textBox.FontSize = 22;
                }
                else { textBox.FontSize = 18; }
            }
            else
            {
                // An empty box falls back to size 12 and grey text.
                textBox.FontSize = 12;
                textBox.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#666666"));
            }

            // This runs on every change, including when the box is emptied.
            ViewModelLocator.Instance.RechargeCustomVM.UpdateGiftAmount();

        }

        /// <summary>
        /// 空格处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }


        private void CommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // This stops routing without setting CanExecute, which stays false, so the bound
            // command is reported as unavailable.
            e.Handled = true;
        }

        private void Textbox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The handler reads the named textbox field rather than sender, and it sets both
            // logical and keyboard focus.
            if (textbox.Visibility == Visibility.Visible)
            {
                textbox.Focus();
                Keyboard.Focus(textbox);
            }
        }
    }
}
