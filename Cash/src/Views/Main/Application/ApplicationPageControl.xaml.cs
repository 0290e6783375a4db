using System.Windows.Controls;

namespace Cash.Views.Main.Application
{
    public partial class ApplicationPageControl : Page
    {
        public ApplicationPageControl()
        {
            InitializeComponent();
        }
    }
}
