/*
 * Checks hotkeys typed into the page's eleven shortcut boxes each time a key is released. After
 * HotKeyHelper writes the key into the box, the handler gathers every box's text. It flags the
 * entry in a nearby hint text when it duplicates another box or the shortcut used by multiple-area
 * recognition, which is read through DiscernBLL. Escape and Return are ignored, and checking stops
 * at the first conflict found.
 */
using Cash.Core.Setting;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using Cash.CashControls;
using Cash.Core.Database.BLL;
using Cash.Helper;
using Cash.Model.Enum;
using Cash.Model.PCModel;

namespace Cash.Views.Setting
{
    /// <summary>
    /// SettingHotKey.xaml 的交互逻辑
    /// </summary>
    public partial class SettingHotKey : Page
    {
        public SettingHotKey()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Rebuilt on every key release, so it always holds the current texts of all the shortcut
        /// boxes.
        /// </summary>
        List<string> hotkeyList;
        private void hotKey_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // Returning before SetText means Escape and Return never get written into a box and
            // never trigger any check.
            if (e.Key == Key.Escape|| e.Key == Key.Return)
            {
                return;
            }
            HotKeyHelper.SetText(sender, e);
            // The list is built after SetText, so it already includes the sender's new text: a
            // unique value counts 1, and a clash with another box counts 2 or more.
            hotkeyList = new List<string>
            {
                showPayBox.Text,
                prelicensingBox.Text,
                refundBox.Text,
                detailBox.Text,
                repeatprintBox.Text,
                workhandoverBox.Text,
                handoveroutBox.Text,
                printstaticBox.Text,
                printdetailBox.Text,
                printlasthandBox.Text,
                simplecashBox.Text
            };
            var textbox = sender as TextBox;
            var text = new TextBlock();
            // Boxes tagged "Detail" sit one level deeper, so their hint is child 1 of the
            // grandparent; for other boxes it is child 2 of the parent.
            if (textbox.Tag!=null && textbox.Tag.ToString() == "Detail")
            {
                 text = System.Windows.Media.VisualTreeHelper.GetChild(System.Windows.Media.VisualTreeHelper.GetParent(System.Windows.Media.VisualTreeHelper.GetParent(textbox)), 1) as TextBlock;
            }
            else
            {
                text = System.Windows.Media.VisualTreeHelper.GetChild(System.Windows.Media.VisualTreeHelper.GetParent(textbox), 2) as TextBlock;//提示
            }
            // With Alt held, WPF reports Key.System and puts the real key in SystemKey; for
            // example, Alt+F reads as F here.
            Key key1 = e.Key == Key.System ? e.SystemKey : e.Key;

            if (!string.IsNullOrEmpty(textbox.Text) && hotkeyList.Count(item => item == textbox.Text) > 1)
            {
                text.Text = "快捷键被占用请重新设置";
                text.Visibility = System.Windows.Visibility.Visible;
                return;
            }
            // Also catches a bare key name such as "F5" that is already held by another box.
            if (!string.IsNullOrEmpty(e.Key.ToString()) && hotkeyList.Count(item => item == e.Key.ToString()) > 1)
            {
                text.Text = "快捷键被占用请重新设置";
                text.Visibility = System.Windows.Visibility.Visible;
                return;
            }
            string  shortcutKey="";
            var result = new DiscernBLL().QueryDiscernInfo();
            // The recognition check only applies when recognition is enabled in multiple-area
            // mode; otherwise shortcutKey stays empty.
            if (result.is_discern&& result.discern_type==DiscernType.MultipleArea)
            {
                shortcutKey = result.MultipleAreaInfo.shortcut_key;
                if (!string.IsNullOrWhiteSpace(result.MultipleAreaInfo.shortcut_key)&& textbox.Text == shortcutKey)
                {
                    text.Text = "快捷键被多区域识别占用请重新设置";
                    text.Visibility = System.Windows.Visibility.Visible;
                    return;
                }
            }
            // An exact comparison, so this block only runs when one modifier is held alone;
            // Ctrl+Shift combinations skip it.
            if (Keyboard.Modifiers == ModifierKeys.Control ||
                Keyboard.Modifiers == ModifierKeys.Shift ||
                Keyboard.Modifiers == ModifierKeys.Alt)
            {
                if (key1 != Key.LeftCtrl &&
                    key1 != Key.LeftShift &&
                    key1 != Key.LeftAlt &&
                    key1 != Key.RightCtrl &&
                    key1 != Key.RightShift &&
                    key1 != Key.RightAlt)
                {
                    // With Ctrl held and A pressed, this builds "Control+A" from the ModifierKeys
                    // name.
                    var hotKeyModel = Keyboard.Modifiers.ToString() + "+" + key1.ToString();

                    if (!string.IsNullOrEmpty(hotKeyModel) && hotkeyList.Count(item => item == hotKeyModel) > 1)
                    {
                        text.Text = "快捷键被占用请重新设置";
                        text.Visibility = System.Windows.Visibility.Visible;
                        return;
                    }
                    if (!string.IsNullOrEmpty(hotKeyModel) && textbox.Text == shortcutKey)
                    {
                        text.Text = "快捷键被多区域识别占用请重新设置";
                        text.Visibility = System.Windows.Visibility.Visible;
                        return;
                    }
                }
            }
        }
    }
}
