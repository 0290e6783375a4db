using System.Windows.Controls;

namespace Cash.Views.Vessel
{
    /// <summary>The secondary window's left menu: the pre-authorisation menu (PreMainWindowVM).</summary>
    public partial class PreNavControl : UserControl
    {
        public PreNavControl()
        {
            InitializeComponent();
        }
    }
}
