using System.Windows.Controls;

namespace Cash.Views.Member.Recharge
{
    public partial class MemberRechargeFailedPageControl : Page
    {
        public MemberRechargeFailedPageControl()
        {
            InitializeComponent();
        }
    }
}
