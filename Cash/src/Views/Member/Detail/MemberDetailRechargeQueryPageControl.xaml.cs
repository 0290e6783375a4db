/*
 * Code-behind for a member detail recharge query page with no logic beyond loading its XAML
 * through InitializeComponent.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Cash.Helper;
using Cash.Model;
using Cash.ViewModel;

namespace Cash.Views.Member.Detail
{
    /// <summary>
    /// MemberDetailRechargeQueryPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class MemberDetailRechargeQueryPageControl : System.Windows.Controls.Page
    {
        public MemberDetailRechargeQueryPageControl()
        {
            InitializeComponent();
        }
    }
}
