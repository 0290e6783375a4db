/*
 * Query page with a search bar that accepts only text ValidatorHelper.IsPureNumber approves, and a
 * bar margin chosen from the page width on load and on each resize.
 */
using Cash.Helper;
using HandyControl.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cash.Views.Detail
{
    /// <summary>
    /// PreDetailQueryPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class PreDetailQueryPageControl : Page
    {
        public PreDetailQueryPageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting Handled in the preview stage blocks the text before insertion, so rejected
        /// characters never reach the bar.
        /// </summary>
        private void TradequeryBar_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !ValidatorHelper.IsPureNumber(e.Text);
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // This check is duplicated in Page_SizeChanged and both copies must agree; for
            // example, a width of 591 gives margins 8,0,8,0 and a width of 590 gives 0,0,8,0.
            if (this.ActualWidth > 590)
            {
                TradequeryBar.Margin = new Thickness(8, 0, 8, 0);
            }
            else
            {
                TradequeryBar.Margin = new Thickness(0, 0, 8, 0);
            }
        }

        private void Page_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (this.ActualWidth > 590)
            {
                TradequeryBar.Margin = new Thickness(8, 0, 8, 0);
            }
            else
            {
                TradequeryBar.Margin = new Thickness(0, 0, 8, 0);
            }
        }
    }
}
