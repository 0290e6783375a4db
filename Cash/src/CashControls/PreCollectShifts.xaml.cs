/*
 * Displays a shift's collection summary. Assigning PDataSouce runs OnSouceChangeMethod, which
 * copies the total, WX, ZFB and Other money and count strings into eight private dependency
 * properties. Missing or blank values become "0" on the way. Setting PDataSouce to null resets all
 * eight to "0". Each of those properties also defaults to "0", so the display reads zero before
 * any data is assigned. CollectShiftsTitle is an independent heading with its own default text.
 */
using Cash.Model.PCModel.ChangeShifts;
using System.Windows;
using System.Windows.Controls;

namespace Cash.CashControls
{
    /// <summary>
    /// PreCollectShifts.xaml 的交互逻辑
    /// </summary>
    public partial class PreCollectShifts : UserControl
    {
        public PreCollectShifts()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示名称 默认：收款汇总
        /// </summary>
        public string CollectShiftsTitle
        {
            get { return (string)GetValue(CollectShiftsTitleProperty); }
            set { SetValue(CollectShiftsTitleProperty, value); }
        }
        /// <summary>
        /// Registered with a default value only and no change callback, so a new title does not
        /// touch the summary values.
        /// </summary>
        public static readonly DependencyProperty CollectShiftsTitleProperty =
            DependencyProperty.Register("CollectShiftsTitle", typeof(string), typeof(PreCollectShifts),
            new PropertyMetadata("收款汇总"));



        /// <summary>
        /// 统计数据
        /// </summary>
        public ShiftsDataModel PDataSouce
        {
            get { return (ShiftsDataModel)GetValue(PDataSouceProperty); }
            set { SetValue(PDataSouceProperty, value); }
        }
        /// <summary>
        /// WPF calls OnSouceChangeMethod only when the stored value changes. Assigning the same
        /// model instance again does not refresh the eight values, and neither does editing its
        /// fields in place.
        /// </summary>
        public static readonly DependencyProperty PDataSouceProperty =
            DependencyProperty.Register("PDataSouce", typeof(ShiftsDataModel), typeof(PreCollectShifts),
            new PropertyMetadata(null, OnSouceChangeMethod))
            ;

        /// <summary>
        /// Static WPF callback: d is the control whose PDataSouce changed, cast back here to reach
        /// its instance properties.
        /// </summary>
        private static void OnSouceChangeMethod(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PreCollectShifts prCollect = d as PreCollectShifts;
            // Reads the new value through the property rather than e.NewValue; inside the callback
            // both are the same object.
            if (prCollect.PDataSouce != null)
            {
                // Each field is taken as text without parsing. A value of "128.50" is copied
                // unchanged, while null, "" or " " becomes "0".
                prCollect.TotalMoney = string.IsNullOrWhiteSpace(prCollect.PDataSouce.Total_Money) ? "0" : prCollect.PDataSouce.Total_Money;
                prCollect.TotalCount = string.IsNullOrWhiteSpace(prCollect.PDataSouce.Total_Count) ? "0" : prCollect.PDataSouce.Total_Count;
                prCollect.WX_Money = string.IsNullOrWhiteSpace(prCollect.PDataSouce.Wx_Money) ? "0" : prCollect.PDataSouce.Wx_Money;
                prCollect.WX_Count = string.IsNullOrWhiteSpace(prCollect.PDataSouce.Wx_Count) ? "0" : prCollect.PDataSouce.Wx_Count;
                prCollect.ZFB_Money = string.IsNullOrWhiteSpace(prCollect.PDataSouce.Zfb_Money) ? "0" : prCollect.PDataSouce.Zfb_Money;
                prCollect.ZFB_Count = string.IsNullOrWhiteSpace(prCollect.PDataSouce.Zfb_Count) ? "0" : prCollect.PDataSouce.Zfb_Count;
                prCollect.Other_Money = string.IsNullOrWhiteSpace(prCollect.PDataSouce.Other_Money) ? "0" : prCollect.PDataSouce.Other_Money;
                prCollect.Other_Count = string.IsNullOrWhiteSpace(prCollect.PDataSouce.Other_Count) ? "0" : prCollect.PDataSouce.Other_Count;
            }
            else
            {
                // Clearing the source zeroes all eight values rather than leaving the previous
                // shift's figures on screen.
                prCollect.TotalMoney = "0";
                prCollect.TotalCount = "0";
                prCollect.WX_Money = "0";
                prCollect.WX_Count = "0";
                prCollect.ZFB_Money = "0";
                prCollect.ZFB_Count = "0";
                prCollect.Other_Money = "0";
                prCollect.Other_Count = "0";
            }

        }
        /// <summary>
        /// 总金额
        /// </summary>
        private string TotalMoney
        {
            get { return (string)GetValue(TotalMoneyProperty); }
            set { SetValue(TotalMoneyProperty, value); }
        }
        /// <summary>
        /// Private like the other summary values, so they can only be set through
        /// OnSouceChangeMethod. The "0" default matches what the callback writes for missing data.
        /// </summary>
        private static readonly DependencyProperty TotalMoneyProperty =
            DependencyProperty.Register("TotalMoney", typeof(string), typeof(PreCollectShifts),
            new PropertyMetadata("0"));



        /// <summary>
        /// 总笔数
        /// </summary>
        private string TotalCount
        {
            get { return (string)GetValue(TotalCountProperty); }
            set { SetValue(TotalCountProperty, value); }
        }
        /// <summary>
        /// Like the money values, counts are held as strings exactly as supplied by the model.
        /// </summary>
        private static readonly DependencyProperty TotalCountProperty =
            DependencyProperty.Register("TotalCount", typeof(string), typeof(PreCollectShifts),
            new PropertyMetadata("0"));



        /// <summary>
        /// 微信 金额
        /// </summary>
        private string WX_Money
        {
            get { return (string)GetValue(WX_MoneyProperty); }
            set { SetValue(WX_MoneyProperty, value); }
        }
        /// <summary>
        /// The WX pair follows the same rule as the totals: blank becomes "0", anything else is
        /// kept verbatim.
        /// </summary>
        private static readonly DependencyProperty WX_MoneyProperty =
            DependencyProperty.Register("WX_Money", typeof(string), typeof(PreCollectShifts),
            new PropertyMetadata("0"));



        /// <summary>
        /// 微信 笔数
        /// </summary>
        private string WX_Count
        {
            get { return (string)GetValue(WX_CountProperty); }
            set { SetValue(WX_CountProperty, value); }
        }
        private static readonly DependencyProperty WX_CountProperty =
            DependencyProperty.Register("WX_Count", typeof(string), typeof(PreCollectShifts),
            new PropertyMetadata("0"));



        /// <summary>
        /// 支付宝 金额
        /// </summary>
        private string ZFB_Money
        {
            get { return (string)GetValue(ZFB_MoneyProperty); }
            set { SetValue(ZFB_MoneyProperty, value); }
        }
        /// <summary>
        /// The ZFB values are filled from Zfb_Money and Zfb_Count in the same pass as the totals.
        /// </summary>
        private static readonly DependencyProperty ZFB_MoneyProperty =
            DependencyProperty.Register("ZFB_Money", typeof(string), typeof(PreCollectShifts),
            new PropertyMetadata("0"));



        /// <summary>
        /// 支付宝 笔数
        /// </summary>
        private string ZFB_Count
        {
            get { return (string)GetValue(ZFB_CountProperty); }
            set { SetValue(ZFB_CountProperty, value); }
        }
        private static readonly DependencyProperty ZFB_CountProperty =
            DependencyProperty.Register("ZFB_Count", typeof(string), typeof(PreCollectShifts),
            new PropertyMetadata("0"));

        /// <summary>
        /// 其他 金额
        /// </summary>
        private string Other_Money
        {
            get { return (string)GetValue(Other_MoneyProperty); }
            set { SetValue(Other_MoneyProperty, value); }
        }
        /// <summary>
        /// The Other pair completes the eight values set together on every PDataSouce change.
        /// </summary>
        private static readonly DependencyProperty Other_MoneyProperty =
            DependencyProperty.Register("Other_Money", typeof(string), typeof(PreCollectShifts),
            new PropertyMetadata("0"));



        /// <summary>
        /// 其他 笔数
        /// </summary>
        private string Other_Count
        {
            get { return (string)GetValue(Other_CountProperty); }
            set { SetValue(Other_CountProperty, value); }
        }
        /// <summary>
        /// The last of the eight. Adding a new channel means registering another pair and extending
        /// both branches of OnSouceChangeMethod.
        /// </summary>
        private static readonly DependencyProperty Other_CountProperty =
            DependencyProperty.Register("Other_Count", typeof(string), typeof(PreCollectShifts),
            new PropertyMetadata("0"));




    }
}
