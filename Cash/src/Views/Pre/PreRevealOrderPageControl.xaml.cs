using System.Windows.Controls;

namespace Cash.Views.Pre
{
    public partial class PreRevealOrderPageControl : Page
    {
        public PreRevealOrderPageControl()
        {
            InitializeComponent();
        }
    }
}
