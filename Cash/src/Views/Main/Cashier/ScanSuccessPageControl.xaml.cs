using System.Windows.Controls;

namespace Cash.Views.Main.Cashier
{
    public partial class ScanSuccessPageControl : Page
    {
        public ScanSuccessPageControl()
        {
            InitializeComponent();
        }
    }
}
