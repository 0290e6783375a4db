using System.Windows.Controls;

namespace Cash.Views.Vessel
{
    /// <summary>The secondary window's left menu: the settings menu (SettingMainWindowVM).</summary>
    public partial class SettingNavControl : UserControl
    {
        public SettingNavControl()
        {
            InitializeComponent();
        }
    }
}
