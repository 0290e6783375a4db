using System.Windows.Controls;

namespace Cash.Views.Member.Refund
{
    public partial class MemberBalanceRefundSuccessPageControl : Page
    {
        public MemberBalanceRefundSuccessPageControl()
        {
            InitializeComponent();
        }
    }
}
