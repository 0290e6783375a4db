/*
 * Code-behind for a recharge member scan page that only loads its XAML through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Cash.Views.Member.Recharge
{
    /// <summary>
    /// MemberScanPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class MemberScanPageControl : System.Windows.Controls.Page
    {
        public MemberScanPageControl()
        {
            InitializeComponent();
        }

    }
}
