using System.Windows.Controls;

namespace Cash.Views.Vessel
{
    /// <summary>The secondary window's left menu: the shift handover menu (ChangeShiftsMWViewModel).</summary>
    public partial class ChangeshiftsNavControl : UserControl
    {
        public ChangeshiftsNavControl()
        {
            InitializeComponent();
        }
    }
}
