using System.Windows.Controls;

namespace Cash.Views.Member.Refund
{
    public partial class MemberBalanceRefundUnKnowPageControl : Page
    {
        public MemberBalanceRefundUnKnowPageControl()
        {
            InitializeComponent();
        }
    }
}
