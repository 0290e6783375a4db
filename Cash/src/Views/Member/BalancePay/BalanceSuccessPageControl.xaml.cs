/*
 * Code-behind for the balance payment success page; it only builds the controls declared in its
 * XAML.
 */
using HandyControl.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Member.BalancePay
{
    /// <summary>
    /// BalanceSuccessPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class BalanceSuccessPageControl : Page
    {
        public BalanceSuccessPageControl()
        {
            InitializeComponent();
        }
    }
}
