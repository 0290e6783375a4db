using System.Windows.Controls;

namespace Cash.Views.Member.BalancePay
{
    public partial class BalanceLackPageControl : Page
    {
        public BalanceLackPageControl()
        {
            InitializeComponent();
        }
    }
}
