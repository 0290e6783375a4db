using System.Windows.Controls;

namespace Cash.Views.Vessel
{
    /// <summary>The secondary window's left menu: the trade details menu (DetailViewModel).</summary>
    public partial class DetailNavControl : UserControl
    {
        public DetailNavControl()
        {
            InitializeComponent();
        }
    }
}
