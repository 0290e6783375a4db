using System.Windows.Controls;

namespace Cash.Views.Pre
{
    public partial class PreTimeOutPageControl : Page
    {
        public PreTimeOutPageControl()
        {
            InitializeComponent();
        }
    }
}
