using System.Windows.Controls;

namespace Cash.Views.ServiceMarket
{
    public partial class MarketUserControl : UserControl
    {
        public MarketUserControl()
        {
            InitializeComponent();
        }
    }
}
