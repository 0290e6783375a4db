using System.Windows.Controls;

namespace Cash.Views.Member.Currency
{
    public partial class FailedPageControl : Page
    {
        public FailedPageControl()
        {
            InitializeComponent();
        }
    }
}
