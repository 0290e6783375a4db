using System.Windows.Controls;

namespace Cash.Views.Member.Detail
{
    public partial class MemberDetailRechargePageControl : Page
    {
        public MemberDetailRechargePageControl()
        {
            InitializeComponent();
        }
    }
}
