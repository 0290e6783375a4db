using System.Windows.Controls;

namespace Cash.Views.Main.Cashier
{
    public partial class ScanFailPageControl : Page
    {
        public ScanFailPageControl()
        {
            InitializeComponent();
        }
    }
}
