/*
 * Code-behind for a member detail balance query page with no logic beyond loading its XAML through
 * InitializeComponent.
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
    /// MemberDetailBalanceQueryPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class MemberDetailBalanceQueryPageControl : System.Windows.Controls.Page
    {
        public MemberDetailBalanceQueryPageControl()
        {
            InitializeComponent();
        }
    }
}
