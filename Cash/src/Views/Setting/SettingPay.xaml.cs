using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cash.Views.Setting
{
    /// <summary>
    /// SettingPay.xaml 的交互逻辑
    /// </summary>
    public partial class SettingPay : Page
    {
        public SettingPay()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 输入框验证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Any run of non-digit characters matches, so pasted or typed text with a letter or
            // sign is refused.
            Regex re = new Regex("[^0-9]+"); //非数字正则 
            // Setting Handled stops the input from reaching the TextBox.
            e.Handled = re.IsMatch(e.Text);  //如果是非数字返回TURE
        }
    }
}
