/*
 * Settings panel that joins two recognition sources, a first and a second, with a shortcut key. On
 * load it reads the saved configuration and selects the stored types in two combo boxes; each
 * selection builds a new IDiscern and shows it in its work area. Check validates the selections,
 * the shortcut and both child sources, and should pass before Save, which saves the first source
 * itself and copies the second source's rectangles, the types and the key into a MultipleAreaInfo.
 * Typing a key warns when it equals any shortcut already configured elsewhere.
 */
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Core.Setting;
using Cash.Helper;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.Win;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cash.CashControls.Setting
{
    /// <summary>
    /// MultipleArea.xaml 的交互逻辑
    /// </summary>
    public partial class MultipleArea : UserControl, Interfaces.IDiscern
    {
        /// <summary>
        /// Loaded from the database in UserControl_Loaded and read by Read; Read dereferences it,
        /// so it must be set before Read is called.
        /// </summary>
        DiscernModel discernModel;
        DiscernBLL discernBLL;
        /// <summary>
        /// Replaced by a fresh instance on every Save, so fields not set there keep their defaults.
        /// </summary>
        MultipleAreaInfo info;
        /// <summary>
        /// 消息
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// 第一识别
        /// </summary>
        Interfaces.IDiscern mainDiscern;
        /// <summary>
        /// 第二识别
        /// </summary>
        Interfaces.IDiscern secondaryDiscern;



        public MultipleArea()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            discernBLL = new DiscernBLL();
            // The query runs on every load, so the panel always shows the stored state rather than
            // earlier unsaved edits.
            discernModel = discernBLL.QueryDiscernInfo();

            //赋值
            Read();
        }

        /// <summary>
        /// 设置前检查（必填项）
        /// </summary>
        /// <returns></returns>
        public bool Check()
        {
            // Tests run in a fixed order and stop at the first failure, leaving its text in Msg; a
            // child's own failure message is passed through unchanged.
            if (mainCb.SelectedIndex < 0)
            {
                Msg = "请选择第一识别";
                return false;
            }
            else if (secondaryCb.SelectedIndex < 0)
            {
                Msg = "请选择第二识别";
                return false;
            }
            else if (string.IsNullOrWhiteSpace(hotkey.Text))
            {
                Msg = "快捷键不能为空";
                return false;
            }
            else if (mainDiscern == null || secondaryDiscern == null)
            {
                Msg = "系统异常";
                return false;
            }
            else if (!mainDiscern.Check())
            {
                Msg = mainDiscern.Msg;
                return false;
            }
            else if (!secondaryDiscern.Check())
            {
                Msg = secondaryDiscern.Msg;
                return false;
            }
            else
            {
                //验证快捷键是否被占用
                HotKeyHelper.GetKey(out ModifierKeys modifierKeys, out Key key, hotkey.Text);
                // Availability is tested by registering the key globally: failure means another
                // registration holds it, success is undone at once so the test leaves nothing
                // registered.
                if (!HotKeyProvider.Instance.Register(modifierKeys, key))
                {
                    Msg = "快捷键被占用";
                    return false;
                }
                else
                {
                    //清空，自定义快捷键不检验
                    HotKeyProvider.Instance.Unregister(modifierKeys, key);
                }
            }
            return true;
        }

        /// <summary>
        /// 取值
        /// </summary>
        public void Read()
        {
            // When recognition is switched off the combos stay unselected, so no child source
            // exists and Check fails on the first test.
            if (!discernModel.is_discern)
            {
                return;
            }
            // 加载第一识别

            mainCb.SelectedIndex = discernModel.MultipleAreaInfo.first_type - 1;

            // 加载第二识别
            secondaryCb.SelectedIndex = discernModel.MultipleAreaInfo.second_type - 1;

            // 加载快捷键
            hotkey.Text = discernModel.MultipleAreaInfo.shortcut_key;
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            // Dereferences mainDiscern without a test, so Check must have passed first; only the
            // first source saves itself here, while the second's data is copied below.
            mainDiscern.Save();


            info = new MultipleAreaInfo();

            // 保存第一识别
            info.first_type = mainCb.SelectedIndex + 1;

            // 保存第二识别
            info.second_type = secondaryCb.SelectedIndex + 1;

            // 保存快捷键
            info.shortcut_key = hotkey.Text;


            // 获取第二识别区域
            if (secondaryDiscern is OcrModel)
            {
                var model = (OcrModel)secondaryDiscern;
                // The OCR region is copied only when both sides are positive; otherwise the ocr
                // fields keep their defaults.
                if (model.Rectangle.Width > 0 && model.Rectangle.Height > 0)
                {
                    info.ocr_width = model.Rectangle.Width;
                    info.ocr_height = model.Rectangle.Height;
                    info.ocr_left = model.Rectangle.Left;
                    info.ocr_top = model.Rectangle.Top;
                }
            }

            if (secondaryDiscern is FeatureModel)
            {
                var model = (FeatureModel)secondaryDiscern;
                // All four sizes must be positive and FeaturesInfo present, or none of the money
                // and feature fields is written.
                if (model.FeaturesInfo != null && model.FeaturesInfo.MoneyRect.Width > 0 && model.FeaturesInfo.MoneyRect.Height > 0 && model.FeaturesInfo.FeatureRect.Width > 0 && model.FeaturesInfo.FeatureRect.Height > 0)
                {
                    info.money_width = model.FeaturesInfo.MoneyRect.Width;
                    info.money_height = model.FeaturesInfo.MoneyRect.Height;
                    info.money_left = model.FeaturesInfo.MoneyRect.Left;
                    info.money_top = model.FeaturesInfo.MoneyRect.Top;

                    info.feature_width = model.FeaturesInfo.FeatureRect.Width;
                    info.feature_height = model.FeaturesInfo.FeatureRect.Height;
                    info.feature_left = model.FeaturesInfo.FeatureRect.Left;
                    info.feature_top = model.FeaturesInfo.FeatureRect.Top;
                }
            }

            // The multiple-area record is written first, then the payment confirmation flag from
            // imageSwitch.
            discernBLL.UpdateMultiple(info);
            discernBLL.UpdateDisCernInfo(DisCernInfo.IsMoneyConfirm, imageSwitch.PayConfirmIsChecked);
        }

        private void hotkeyTb_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            HotKeyHelper.SetText(sender, e);
            // A conflict only shows a message; the text stays in the box, and Check does not
            // repeat this test.
            if (!CheckHotKey())
            {
                MessageControlManager.Show("与快捷键设置中的快捷键冲突", GlobalData.MinorToken);
            }
        }

        /// <summary>
        /// 验证快捷键是否冲突
        /// </summary>
        private bool CheckHotKey()
        {
            // An empty box never conflicts.
            if (string.IsNullOrEmpty(hotkey.Text))
            {
                return true;
            }
            // The configured shortcuts are reloaded on each call, so changes saved elsewhere are
            // seen without reopening this panel.
            var model = new HotKeyBLL().GetHotKey();
            //明细打印
            if (!string.IsNullOrEmpty(model.detail) && model.detail == hotkey.Text)
            {
                return false;
            }
            //交接班
            if (!string.IsNullOrEmpty(model.handover_quit) && model.handover_quit == hotkey.Text)
            {
                return false;
            }
            //预算款
            if (!string.IsNullOrEmpty(model.prelicensing) && model.prelicensing == hotkey.Text)
            {
                return false;
            }
            //打印明细
            if (!string.IsNullOrEmpty(model.print_detail) && model.print_detail == hotkey.Text)
            {
                return false;
            }
            //打印上次交接班
            if (!string.IsNullOrEmpty(model.print_last_hand) && model.print_last_hand == hotkey.Text)
            {
                return false;
            }
            //打印上次交款单
            if (!string.IsNullOrEmpty(model.print_last_ticket) && model.print_last_ticket == hotkey.Text)
            {
                return false;
            }
            //打印静态码
            if (!string.IsNullOrEmpty(model.print_static) && model.print_static == hotkey.Text)
            {
                return false;
            }
            //退款
            if (!string.IsNullOrEmpty(model.refund) && model.refund == hotkey.Text)
            {
                return false;
            }
            //快捷收银
            if (!string.IsNullOrEmpty(model.simple_cash) && model.simple_cash == hotkey.Text)
            {
                return false;
            }
            //可视化设置
            if (!string.IsNullOrEmpty(model.visual) && model.visual == hotkey.Text)
            {
                return false;
            }
            //工作设置
            if (!string.IsNullOrEmpty(model.work_sett) && model.work_sett == hotkey.Text)
            {
                return false;
            }
            //会员支付
            if (!string.IsNullOrEmpty(model.member_pay) && model.member_pay == hotkey.Text)
            {
                return false;
            }
            //会员充值
            if (!string.IsNullOrEmpty(model.member_recharge) && model.member_recharge == hotkey.Text)
            {
                return false;
            }
            //会员支付明细
            if (!string.IsNullOrEmpty(model.member_pay_detail) && model.member_pay_detail == hotkey.Text)
            {
                return false;
            }
            //会员充值明细
            if (!string.IsNullOrEmpty(model.member_recharge_detail) && model.member_recharge_detail == hotkey.Text)
            {
                return false;
            }
            return true;
        }

        private void mainCb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the selection keeps the previous source.
            if (mainCb.SelectedIndex < 0)
            {
                return;
            }
            // Every change builds a new instance, dropping whatever was entered in the old one;
            // the argument 1 here and 2 in the second combo tell the two OcrModel instances apart.
            switch (mainCb.SelectedIndex)
            {
                case 0:
                    // ocr摄像头
                    mainDiscern = new OcrModel(1);
                    break;
                case 1:
                    // 串口设备
                    mainDiscern = new SerialPortModel();
                    break;
                case 2:
                    // 虚拟串口
                    mainDiscern = new VirtualSerialPortModel();
                    break;
                case 3:
                    // 窗口
                    mainDiscern = new WinModel();
                    break;
                case 4:
                    // 特征
                    mainDiscern = new FeatureModel();
                    break;
                default:
                    // An index outside the known choices leaves no source, which Check reports as
                    // a system error.
                    mainDiscern = null;
                    break;
            }
            MainWorkArea.Content = mainDiscern;
        }

        private void secondaryCb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (secondaryCb.SelectedIndex < 0)
            {
                return;
            }
            // The second combo offers only two choices; index 1 maps to FeatureModel here but to a
            // serial port in the first combo, so stored second_type values follow this list.
            switch (secondaryCb.SelectedIndex)
            {
                case 0:
                    // ocr摄像头
                    secondaryDiscern = new OcrModel(2);
                    break;
                case 1:
                    // 特征
                    secondaryDiscern = new FeatureModel();
                    break;
                default:
                    secondaryDiscern = null;
                    break;
            }
            SecondaryWorkArea.Content = secondaryDiscern;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
