using System.Windows.Controls;

namespace Cash.Views.Vessel
{
    /// <summary>The secondary window's left menu: the member payment / recharge menu (MemberNavVm).</summary>
    public partial class MemberNavControl : UserControl
    {
        public MemberNavControl()
        {
            InitializeComponent();
        }
    }
}
