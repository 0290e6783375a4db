using System.Windows.Controls;

namespace Cash.Views.Vessel
{
    /// <summary>The secondary window's left menu: the member details menu (MemberQueryNavVm).</summary>
    public partial class MemberQueryNavControl : UserControl
    {
        public MemberQueryNavControl()
        {
            InitializeComponent();
        }
    }
}
