/*
 * Settings page that has no logic beyond loading its markup.
 */
using System.Windows.Controls;

namespace Cash.Views.Setting
{
    /// <summary>
    /// SettingAccount.xaml 的交互逻辑
    /// </summary>
    public partial class SettingAccount : Page
    {
        public SettingAccount()
        {
            InitializeComponent();
        }
    }
}
