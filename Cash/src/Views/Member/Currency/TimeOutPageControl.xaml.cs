using System.Windows.Controls;

namespace Cash.Views.Member.Currency
{
    public partial class TimeOutPageControl : Page
    {
        public TimeOutPageControl()
        {
            InitializeComponent();
        }
    }
}
