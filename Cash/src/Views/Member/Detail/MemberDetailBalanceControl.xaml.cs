using System.Windows.Controls;

namespace Cash.Views.Member.Detail
{
    public partial class MemberDetailBalanceControl : UserControl
    {
        public MemberDetailBalanceControl()
        {
            InitializeComponent();
        }
    }
}
