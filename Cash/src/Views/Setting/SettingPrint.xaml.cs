/*
 * A print settings page whose code-behind only initializes its components and sets no data context
 * here.
 */
using System.Windows.Controls;
using Cash.Model.Enum;
using Cash.ViewModel.Setting;
 
using Cash.Views.Setting.Print;
 
 

namespace Cash.Views.Setting
{
    /// <summary>
    /// SettingPrint.xaml 的交互逻辑
    /// </summary>
    public partial class SettingPrint : Page
    {
        public SettingPrint()
        {
            InitializeComponent();
 
        }
    }
}
