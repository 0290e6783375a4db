/*
 * Code-behind for a balance-pay scan page whose only logic moves KeyText's top margin to follow a
 * border's visibility.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Cash.Views.Member.BalancePay
{
    /// <summary>
    /// BalancePayScanPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class BalancePayScanPageControl : System.Windows.Controls.Page
    {
        public BalancePayScanPageControl()
        {
            InitializeComponent();
        }

        private void Border_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var border = sender as Border;
            // A visible border sets a top margin of 40, and Hidden or Collapsed sets 24.
            if (border.Visibility == Visibility.Visible)
            {
                KeyText.Margin = new Thickness(0, 40, 0, 0);
            }
            else
            {
                KeyText.Margin = new Thickness(0, 24, 0, 0);
            }
        }
    }

}
