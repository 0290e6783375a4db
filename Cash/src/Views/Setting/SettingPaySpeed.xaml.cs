/*
 * A payment speed settings page whose code-behind only initializes its components and sets no data
 * context itself.
 */
using System.Windows.Controls;
using Cash.Core.Database.BLL;
using Cash.LogManager;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.ViewModel;

namespace Cash.Views.Setting
{
    /// <summary>
    /// SettingPaySpeed.xaml 的交互逻辑
    /// </summary>
    public partial class SettingPaySpeed : Page
    {
        public SettingPaySpeed()
        {
            InitializeComponent();
        }
    }
}
