/*
 * Code-behind for a member recharge selection page with no logic beyond loading its XAML through
 * InitializeComponent.
 */
using Cash.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Cash.Views.Member.Recharge
{
    /// <summary>
    /// MemberRechargeSelectPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class MemberRechargeSelectPageControl : System.Windows.Controls.Page
    {
        public MemberRechargeSelectPageControl()
        {
            InitializeComponent();
        }

    }
}
