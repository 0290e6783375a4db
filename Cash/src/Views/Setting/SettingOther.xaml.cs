/*
 * A settings page whose code-behind restricts typed text to digits and closes its two popups
 * whenever the scroll viewer moves.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cash.Core.Database.BLL;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model.Enum;
using Cash.ViewModel;

namespace Cash.Views.Setting
{
    public partial class SettingOther : Page
    {
        public SettingOther()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 输入框验证
        /// </summary>
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true stops the text from reaching the box, so only input that
            // IsPureNumber accepts gets through.
            e.Handled = !ValidatorHelper.IsPureNumber(e.Text);
        }
        /// <summary>
        /// 滚动确保弹输入框正确显示
        /// </summary>
        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Both popups are closed on any scroll so they are not left at their old positions.
            floatPop.IsOpen = false;
            popup.IsOpen = false;
        }
    }
}
