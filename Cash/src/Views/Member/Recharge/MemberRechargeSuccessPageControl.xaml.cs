/*
 * Code-behind for a member recharge success page with no logic beyond loading its XAML through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Cash.Views.Member.Recharge
{
    /// <summary>
    /// MemberRechargeSuccessPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class MemberRechargeSuccessPageControl : System.Windows.Controls.Page
    {
        public MemberRechargeSuccessPageControl()
        {
            InitializeComponent();
        }

    }
}
