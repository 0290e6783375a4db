using System.Windows.Controls;

namespace Cash.Views.Member.Detail
{
    public partial class MemberDetailBalancePageControl : Page
    {
        public MemberDetailBalancePageControl()
        {
            InitializeComponent();
        }
    }
}
