using System.Windows.Controls;

namespace Cash.Views.Member.Detail
{
    public partial class MemberMemberRechargeDetailCollect : Page
    {
        public MemberMemberRechargeDetailCollect()
        {
            InitializeComponent();
        }
    }
}
