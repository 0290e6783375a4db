using System.Windows.Controls;

namespace Cash.Views.Main.Cashier
{
    public partial class ScanUnKnowPageControl : Page
    {
        public ScanUnKnowPageControl()
        {
            InitializeComponent();
        }
    }
}
