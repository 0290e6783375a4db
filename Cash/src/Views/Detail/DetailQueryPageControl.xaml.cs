/*
 * Query page whose search bar lets through only text that ValidatorHelper.IsPureNumber accepts.
 * The bar's margin follows the page width, and the same 590-pixel rule runs both on load and on
 * every resize.
 */
using Cash.Helper;
using HandyControl.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cash.Views.Detail
{
    /// <summary>
    /// DetailQueryPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class DetailQueryPageControl : Page
    {
        public DetailQueryPageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting Handled on PreviewTextInput stops the text before the box inserts it, so
        /// rejected keystrokes never appear.
        /// </summary>
        private void TradequeryBar_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !ValidatorHelper.IsPureNumber(e.Text);
        }

        private void ComboBox_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // This rule is repeated in Page_SizeChanged, so both copies must change together.
            // Above 590 the bar gets an 8-pixel gap on the left; at 590 or less that gap is 0, and
            // the right gap stays 8.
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
