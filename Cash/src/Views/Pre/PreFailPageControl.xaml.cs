using System.Windows.Controls;

namespace Cash.Views.Pre
{
    public partial class PreFailPageControl : Page
    {
        public PreFailPageControl()
        {
            InitializeComponent();
        }
    }
}
