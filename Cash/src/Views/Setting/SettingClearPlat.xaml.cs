/*
 * Settings page whose text box input is screened by ValidatorHelper.IsPureNumber.
 */
using Cash.Helper;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cash.Views.Setting
{
    /// <summary>
    /// SettingClearPlat.xaml 的交互逻辑
    /// </summary>
    public partial class SettingClearPlat : Page
    {
        public SettingClearPlat()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Marks the input as handled whenever IsPureNumber rejects the text, using the TextInput
        /// event rather than the preview event.
        /// </summary>
        private void TextBox_TextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !ValidatorHelper.IsPureNumber(e.Text);
        }
    }
}
