using System.Windows.Controls;

namespace Cash.Views.Member.Detail
{
    public partial class MemberDetailRechargeControl : UserControl
    {
        public MemberDetailRechargeControl()
        {
            InitializeComponent();
        }
    }
}
