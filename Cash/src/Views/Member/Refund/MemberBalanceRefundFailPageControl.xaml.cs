using System.Windows.Controls;

namespace Cash.Views.Member.Refund
{
    public partial class MemberBalanceRefundFailPageControl : Page
    {
        public MemberBalanceRefundFailPageControl()
        {
            InitializeComponent();
        }
    }
}
