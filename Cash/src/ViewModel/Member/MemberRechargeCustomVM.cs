/*
 * Runs the page where a member recharge amount is either typed freely or taken from up to two
 * preset buttons, each showing a threshold and a gift amount. MemberInfo and ActivityInfo must be
 * set before LoadedCmd runs, because InitData reads memberInfo without a null check and fills the
 * preset buttons from the activity's rule list. A typed amount and a chosen preset exclude each
 * other: typing clears the preset, and picking a preset clears the typed text. RechargeMethod
 * passes whichever one is active, with a clone of the member and the passed-through values, to
 * MemberScanVM and navigates to the scan page. ReturnSelectMoneyCmd passes the same state back to
 * the preset selection page.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Cash.CashControls;
using Cash.CashControls.Member;
using Cash.Common;
using Cash.Common.Global;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model;
using Cash.Model.Enum;
using Cash.Model.Member;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using HandyControl.Controls;
using Newtonsoft.Json;

namespace Cash.ViewModel.Member
{
    public class MemberRechargeCustomVM : ViewModelBase
    {
        private string _memberInfoTxt;
        /// <summary>
        /// Not used on this page; it is only forwarded to MemberScanVM or back to
        /// MemberRechargeSelectVM.
        /// </summary>
        private string sence_no;
        /// <summary>
        /// Forwarded to the scan page on recharge, then reset to false after that navigation and
        /// again on unload.
        /// </summary>
        private bool isBalancePay = false;
        private QueryMemberInfo memberInfo;
        /// <summary>
        /// Write-only; must be non-null before loading, since InitData dereferences it directly.
        /// </summary>
        public QueryMemberInfo MemberInfo
        {
            set { memberInfo = value; }
        }

        private QueryRechargeActivityInfo activityInfo;
        /// <summary>
        /// Write-only; a null value or an empty fixed_rule_list means no presets are filled in and
        /// no gift tip is shown.
        /// </summary>
        public QueryRechargeActivityInfo ActivityInfo
        {
            set { activityInfo = value; }
        }

        /// <summary>
        /// 传入参数
        /// </summary>
        public string MemberInfoTxt
        {
            get { return _memberInfoTxt; }
            set { _memberInfoTxt = value; }
        }

        /// <summary>
        /// 传入参数
        /// </summary>
        public string SenceNo
        {
            get { return sence_no; }
            set { sence_no = value; }
        }

        public bool IsBalancePay
        {
            get { return isBalancePay; }
            set { isBalancePay = value; }
        }

        /// <summary>
        /// 余额 
        /// </summary>
        private string _memberBalance;
        public string MemberBalance
        {
            get { return _memberBalance; }
            set
            {
                _memberBalance = value;
                RaisePropertyChanged(() => this.MemberBalance);
            }
        }

        /// <summary>
        /// 昵称
        /// </summary>
        private string _memberNick;
        public string MemberNick
        {
            get { return _memberNick; }
            set
            {
                _memberNick = value;
                RaisePropertyChanged(() => this.MemberNick);
            }
        }

        /// <summary>
        /// 电话
        /// </summary>
        private string _memberPhone;
        public string MemberPhone
        {
            get { return _memberPhone; }
            set
            {
                _memberPhone = value;
                RaisePropertyChanged(() => this.MemberPhone);
            }
        }

        private Visibility _memberBalanceLack;
        /// <summary>
        /// 余额不足提示
        /// </summary>
        public Visibility MemberBalanceLack
        {
            get { return _memberBalanceLack; }
            set
            {
                _memberBalanceLack = value;
                RaisePropertyChanged(()=>this.MemberBalanceLack);
            }
        }


        /// <summary>
        /// 自定义充值金额
        /// </summary>
        private string _customRechargeMoney;
        /// <summary>
        /// Any non-blank value other than a lone "." highlights the custom box and drops the
        /// current preset. An empty value, as MoneyRechargeButtonClick and UnloadedMethod set,
        /// changes neither the colours nor fixed_Rule.
        /// </summary>
        public string CustomRechargeMoney
        {
            get { return _customRechargeMoney; }
            set
            {
                _customRechargeMoney = value;
                RaisePropertyChanged(() => this.CustomRechargeMoney);
                // A lone "." counts as no amount yet, so typing it first leaves any chosen preset
                // selected.
                if (!string.IsNullOrWhiteSpace(value) && value != ".")
                {
                    CustomBorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F7E5BD"));
                    CustomBackground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFF9EC"));

                    //当customRechargeMoney不等于空时，清空fixed_rule对象和按钮选中
               
                    if (fixed_Rule != null)
                    {
                        // Only reached once a preset was clicked, which can only happen after
                        // LoadedMethod stored the panel.
                        var list = uniformSpacingPanel.FindVisualChildren<MoneyRechargeButton>().ToList();
                        if (list.Count > 0)
                        {
                            list.ForEach(p =>
                            {
                                p.IsChecked = false;
                            });
                        }
                        // With the preset gone, RechargeMethod falls through to the typed amount.
                        fixed_Rule = null;
                    }

                }
            }
        }

        private Visibility _activityTipsVis;
        /// <summary>
        /// 活动提示可见
        /// </summary>
        public Visibility ActivityTipsVis
        {
            get { return _activityTipsVis; }
            set
            {
                _activityTipsVis = value;
                RaisePropertyChanged(()=>this.ActivityTipsVis);
            }
        }

        private string giveMoney;
        /// <summary>
        /// 赠送金额
        /// </summary>
        public string GiveMoney
        {
            get { return giveMoney; }
            set
            {
                giveMoney = value;
                RaisePropertyChanged(() => this.GiveMoney);
            }
        }

        private SolidColorBrush _customBorderBrush;
        /// <summary>
        /// 自定义充值按钮的border颜色
        /// </summary>
        public SolidColorBrush CustomBorderBrush
        {
            get { return _customBorderBrush; }
            set
            {
                _customBorderBrush = value;
                RaisePropertyChanged(() => this.CustomBorderBrush);
            }
        }

        private SolidColorBrush _customBackground;
        /// <summary>
        /// 自定义充值按钮的背景颜色
        /// </summary>
        public SolidColorBrush CustomBackground
        {
            get { return _customBackground; }
            set
            {
                _customBackground = value;
                RaisePropertyChanged(() => this.CustomBackground);
            }
        }


        public MemberRechargeCustomVM()
        {
        }

        /// <summary>
        /// The view passes the panel of preset buttons as the command parameter; LoadedMethod keeps
        /// it for every later button lookup.
        /// </summary>
        RelayCommand<UniformSpacingPanel> _loadedCmd;
        public RelayCommand<UniformSpacingPanel> LoadedCmd
        {
            get
            {
                if (_loadedCmd == null)
                {
                    _loadedCmd = new RelayCommand<UniformSpacingPanel>(p =>
                    {
                        LoadedMethod(p);
                    });
                }
                return _loadedCmd;
            }
            set
            {
                this._loadedCmd = value;
            }
        }

        RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            get
            {
                if (_unloadedCmd == null)
                {
                    _unloadedCmd = new RelayCommand(() =>
                    {
                        UnloadedMethod();
                    });
                }
                return _unloadedCmd;
            }
            set
            {
                this._unloadedCmd = value;
            }
        }

        #region 私有变量区域


        /// <summary>
        /// The preset chosen on this page, or null when none is chosen. Its threshold and value are
        /// the button's display strings, already divided by 100, not the raw rule values.
        /// </summary>
        private fixed_rule fixed_Rule;
        /// <summary>
        /// 充值金额按钮空间
        /// </summary>
        UniformSpacingPanel uniformSpacingPanel;

        #endregion

        #region 命令区域

        /// <summary>
        /// 数字区域点击的命令
        /// </summary>
        RelayCommand _moneyClickCmd;
        public RelayCommand MoneyClickCmd
        {
            get
            {
                if (_moneyClickCmd == null)
                {
                    _moneyClickCmd = new RelayCommand(() =>
                    {
                        MoneyClickMethod();
                    }); }
                return _moneyClickCmd;
            }
            set { this._moneyClickCmd = value; }
        }

        /// <summary>
        /// 判断输入的是否是数字的命令
        /// </summary>
        RelayCommand<TextCompositionEventArgs> _moneyInputCmd;
        public RelayCommand<TextCompositionEventArgs> MoneyInputCmd
        {
            get
            {
                if (_moneyInputCmd == null)
                {
                    _moneyInputCmd = new RelayCommand<TextCompositionEventArgs>(p =>
                    {
                        MoneyInputMethod(p);
                    });
                }
                return _moneyInputCmd;
            }
            set { this._moneyInputCmd = value; }
        }

        /// <summary>
        /// 充值金额按钮的命令
        /// </summary>
        RelayCommand<MoneyRechargeButton> _moneyRechargeButtonCmd;
        public RelayCommand<MoneyRechargeButton> MoneyRechargeButtonCmd
        {
            get
            {
                if (_moneyRechargeButtonCmd == null)
                {
                    _moneyRechargeButtonCmd = new RelayCommand<MoneyRechargeButton>(p =>
                    {
                        MoneyRechargeButtonClick(p);
                    });
                }
                return _moneyRechargeButtonCmd;
            }
            set { _moneyRechargeButtonCmd = value; }
        }

        /// <summary>
        /// 充值的命令
        /// </summary>
        RelayCommand _rechargeCmd;
        public RelayCommand RechargeCmd
        {
            get
            {
                if (_rechargeCmd == null)
                {
                    _rechargeCmd=new RelayCommand(()=>
                    {
                        RechargeMethod();
                    });
                }
                return _rechargeCmd;
            }
            set { _rechargeCmd = value; }
        }


        /// <summary>
        /// 返回充值选择界面命令
        /// </summary>
        RelayCommand _returnSelectMoneyCmd;
        public RelayCommand ReturnSelectMoneyCmd
        {
            get
            {
                if (_returnSelectMoneyCmd==null)
                {
                    _returnSelectMoneyCmd=new RelayCommand(()=>
                    {
                        ReturnSelectMoneyMethod();
                    });
                }
                return _returnSelectMoneyCmd;
            }
            set { _returnSelectMoneyCmd = value; }
        }
        #endregion


        #region 方法区域

        /// <summary>
        /// 加载页面方法
        /// </summary>
        /// <param name="uniformSpacingPanel"></param>
        private void LoadedMethod(UniformSpacingPanel uniformSpacingPanel)
        {
            // The gift tip starts hidden and is only shown by UpdateGiftAmount.
            ActivityTipsVis = Visibility.Hidden;

            this.uniformSpacingPanel = uniformSpacingPanel;

            
            // On entry the custom box is drawn in its active colours, the same ones the amount
            // setter uses.
            CustomBorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F7E5BD"));
            CustomBackground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFF9EC"));
            // Must run after the panel is stored, because InitData removes and fills buttons in
            // it.
            InitData();
        }

        /// <summary>
        /// 离开页面方法
        /// </summary>
        private void UnloadedMethod()
        {
            // Clearing to empty skips the setter's highlight branch, so only the text is reset
            // here.
            CustomRechargeMoney = string.Empty;
            isBalancePay = false;
           
        }

        /// <summary>
        /// 输入法过滤
        /// </summary>
        /// <param name="e"></param>
        private void MoneyInputMethod(TextCompositionEventArgs e)
        {
            // The text the box would hold is the current amount with the new characters appended.
            // Setting Handled to true stops the keystroke from reaching the box when that result
            // fails decimal validation.
            e.Handled = !ValidatorHelper.ValidateDecimal((CustomRechargeMoney + e.Text));
        }

        /// <summary>
        /// 更新赠送金额
        /// </summary>
        public void UpdateGiftAmount()
        {
            // Each guard below hides the tip and returns, so the tip is visible only for a
            // positive amount that reaches at least one rule.
            if (string.IsNullOrEmpty(CustomRechargeMoney))
            {
                ActivityTipsVis = Visibility.Hidden;
                return;
            }
            if (activityInfo == null)
            {
                //1.如果没有活动，就隐藏活动提示
                ActivityTipsVis = Visibility.Hidden;
                return;

            }
            if (activityInfo.fixed_rule_list == null || activityInfo.fixed_rule_list.Count == 0)
            {
                //2.如果没有挡位规则，就隐藏活动提示
                ActivityTipsVis = Visibility.Hidden;
                return;
            }

            double convertToDouble;

            // Text that does not parse, or an amount of zero or less, hides the tip.
            if (double.TryParse(CustomRechargeMoney, out convertToDouble))
            {
                if (convertToDouble <= 0)
                {
                    //3.如果充值金额为空的情况下，也隐藏活动提示
                    ActivityTipsVis = Visibility.Hidden;
                    return;
                }
            }
            else
            {
                ActivityTipsVis = Visibility.Hidden;
                return;
            }

            //4.有活动，则显示活动提示
            ActivityTipsVis = Visibility.Visible;

            // Thresholds are in hundredths, so the amount is scaled up before comparing. For
            // example, "50.5" becomes 5050, which meets a threshold of "5000" but not one of
            // "10000".
            var activityList = activityInfo.fixed_rule_list.FindAll(p =>
            {
                return ((double.Parse(CustomRechargeMoney) * 100) >= Convert.ToInt32(p.threshold));
            });
            if (activityList == null || activityList.Count == 0)
            {
                //5.如果输入的充值金钱不符合任何活动规则，则隐藏活动规则
                ActivityTipsVis = Visibility.Hidden;
                return;
            }

            // The largest gift among the rules reached wins. For example, values "500" and "1200"
            // give 1200, which is shown as "12.00".
            var maxGiftMoney = activityList.Max(p => int.Parse(p.value));
            GiveMoney = (Convert.ToDouble(maxGiftMoney) / 100).ToString("0.00");

        }


        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            // Only an 11-character phone is masked and shown: "12345678901" keeps its first 3 and
            // last 4 characters and becomes "123****8901". Any other length leaves MemberPhone
            // unchanged.
            if (!string.IsNullOrEmpty(memberInfo.phone) && memberInfo.phone.Length == 11)
            {
                MemberPhone = memberInfo.phone.Substring(0, 3) + "****" + memberInfo.phone.Substring(7, 4);
            }

            if (!string.IsNullOrEmpty(memberInfo.nick_name))
            {
                // Only the last character of the nickname is kept, behind one asterisk, e.g. "abc"
                // becomes "*c".
                MemberNick = "*" + memberInfo.nick_name.Substring(memberInfo.nick_name.Length - 1, 1);
            }


            // The balance is stored in hundredths: "12345" shows as "123.45", and "1000" shows as
            // "10".
            MemberBalance = (Convert.ToDouble(memberInfo.balance) / 100).ToString();

            // With no activity or no rule list, or an empty one, the panel keeps its buttons as
            // laid out, with no amounts filled in.
            if (activityInfo == null || activityInfo.fixed_rule_list == null || activityInfo.fixed_rule_list.Count == 0)
            {
                return;
            }

            #region 创建充值按钮
            // At most two presets are used. With exactly one rule, the panel's first child is
            // removed so that one button remains for it.
            int buttonNum = 0;
            if (activityInfo.fixed_rule_list.Count > 2)
            {
                buttonNum = 2;
            }
            else
            {
                buttonNum = activityInfo.fixed_rule_list.Count;
            }
            if (buttonNum == 1)
            {
                uniformSpacingPanel.Children.RemoveAt(0);
            }
            #endregion

            // Button i is filled from rule i, so the list of rules must be at least as long as the
            // list of buttons left in the panel.
            var btns = uniformSpacingPanel.FindVisualChildren<MoneyRechargeButton>().ToList();

            for (int i = 0; i < btns.Count; i++)
            {
                // Raw hundredths are shown in whole units: a threshold of "10000" shows as "100",
                // and a value of "2000" shows as "20".
                btns[i].Recharge = (Convert.ToDouble(activityInfo.fixed_rule_list[i].threshold) / 100).ToString();
                btns[i].Gift = (Convert.ToDouble(activityInfo.fixed_rule_list[i].value) / 100).ToString();


            }

        }

        /// <summary>
        /// 充值按钮单击的方法
        /// </summary>
        /// <param name="sender"></param>
        private void MoneyRechargeButtonClick(MoneyRechargeButton sender)
        {
            // The custom box is drawn in its inactive colours while a preset is chosen.
            CustomBorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#E6EAF0"));
            CustomBackground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F5FAFA"));

            // All buttons are unchecked before the sender is checked, so at most one preset is
            // ever checked.
            var list = uniformSpacingPanel.FindVisualChildren<MoneyRechargeButton>().ToList();
            if (list.Count > 0)
            {
                list.ForEach(p =>
                {
                    p.IsChecked = false;
                });
            }
            sender.IsChecked = true;
            // The preset is rebuilt from the button's display strings, so its threshold is already
            // in whole units.
            fixed_Rule = new fixed_rule()
            {
                threshold = sender.Recharge,
                value = sender.Gift,
            };
            //当fixed_rule对象不为空的时候，则清空自定义金额
            CustomRechargeMoney = string.Empty;

            //手动失去焦点
            TextBox txtNumber = uniformSpacingPanel.FindVisualChildren<TextBox>().ToList()[0];
            // Clearing the focused element of the text box's focus scope, and then keyboard focus,
            // takes the caret out of the amount box. Indexing [0] needs at least one TextBox
            // inside the panel.
            FocusManager.SetFocusedElement(FocusManager.GetFocusScope(txtNumber), null);
            Keyboard.ClearFocus();

        }

        /// <summary>
        /// 数字区域单击的方法
        /// </summary>
        private void MoneyClickMethod()
        {
            // A tap on the amount area drops any preset and reactivates the custom box; any amount
            // already typed is kept.
            var list = uniformSpacingPanel.FindVisualChildren<MoneyRechargeButton>().ToList();
            if (list.Count > 0)
            {
                list.ForEach(p =>
                {
                    p.IsChecked = false;
                });
            }
            fixed_Rule = null;
            CustomBorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F7E5BD"));
            CustomBackground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFF9EC"));
        }

        /// <summary>
        /// 返回选择充值金额的界面方法
        /// </summary>
        private void ReturnSelectMoneyMethod()
        {
            //直接返回到充值金额选择页面，跳转的时候传入选择的活动，会员信息，订单信息
            ViewModelLocator.Instance.MemberRechargeSelectVM.MemberInfo =Command.Clone(memberInfo);
            ViewModelLocator.Instance.MemberRechargeSelectVM.ActivityInfo = activityInfo;
            ViewModelLocator.Instance.MemberRechargeSelectVM.MemberInfoTxt = _memberInfoTxt;
            ViewModelLocator.Instance.MemberRechargeSelectVM.SenceNo = sence_no;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberRechargeSelect");
        }

        /// <summary>
        /// 充值命令
        /// </summary>
        private void RechargeMethod()
        {
            // With no typed amount, a preset is required; its threshold, already in whole units,
            // becomes the total.
            if (string.IsNullOrWhiteSpace(CustomRechargeMoney))
            {
                if (fixed_Rule == null)
                {
                    MessageControlManager.Show("请先选择优惠金额", GlobalData.MinorToken);
                    return;
                }
               ViewModelLocator.Instance.MemberScanVM.TotalMoney = fixed_Rule.threshold;
            }
            else
            {
                double customMoney;
                // A typed amount must parse as a number greater than zero; the original string,
                // not the parsed value, is passed on.
                if (!double.TryParse(CustomRechargeMoney, out customMoney) || customMoney <= 0)
                {
                    MessageControlManager.Show("输入的金额不正确，请重试", GlobalData.MinorToken);
                    return;
                }
                ViewModelLocator.Instance.MemberScanVM.TotalMoney = CustomRechargeMoney;
            }

            // The target page receives a clone, so its changes do not reach this page's
            // memberInfo.
            ViewModelLocator.Instance.MemberScanVM.MemberInfo = Command.Clone(memberInfo);
            ViewModelLocator.Instance.MemberScanVM.MemberInfoTxt = _memberInfoTxt;
            ViewModelLocator.Instance.MemberScanVM.SenceNo = sence_no;
            ViewModelLocator.Instance.MemberScanVM.IsBalancePay = isBalancePay;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberScan");
            //会员卡支付设置回初始值
            isBalancePay = false;
            ViewModelLocator.Instance.MemberRechargeSelectVM.IsBalancePay = false;

        }

        #endregion

    }
}
