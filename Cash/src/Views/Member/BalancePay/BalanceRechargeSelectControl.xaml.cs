/*
 * Code-behind for the balance recharge selection page; it only builds the controls declared in its
 * XAML.
 */
using HandyControl.Controls;
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Member.BalancePay
{
    /// <summary>
    /// BalanceRechargeSelectControl.xaml 的交互逻辑
    /// </summary>
    public partial class BalanceRechargeSelectControl : Page
    {
        public BalanceRechargeSelectControl()
        {
            InitializeComponent();
        }
    }
}
