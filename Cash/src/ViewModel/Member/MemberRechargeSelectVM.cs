/*
 * Runs the page where a member picks a preset recharge amount from buttons built from the
 * activity's rules, with a 120-second countdown that returns to the home menu. MemberInfo must be
 * set before LoadedCmd runs. Loading masks the member details, shows or hides the custom-amount
 * button, rebuilds the preset buttons and starts a System.Timers.Timer whose ticks update the
 * countdown label. Clicking a button stores its amounts in fixed_Rule, which RechargeMethod passes
 * to MemberScanVM. CustomRechargeCmd instead forwards the state to the custom-amount page.
 * Unloading, returning home or the countdown ending all stop and dispose the timer.
 */
using Cash.CashControls.Member;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Cash.Common;
using Cash.Common.Global;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model;
using Cash.Model.Enum;
using Cash.Model.Member;
using Cash.Service;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using HandyControl.Controls;
using Newtonsoft.Json;

namespace Cash.ViewModel.Member
{
    public class MemberRechargeSelectVM : ViewModelBase
    {
        private QueryMemberInfo memberInfo;
        public QueryMemberInfo MemberInfo
        {
            get { return memberInfo; }
            set { memberInfo = value; }
        }

        /// <summary>
        /// 页面剩余时间（毫秒）
        /// </summary>
        private int duration;

        /// <summary>
        /// 计时器
        /// </summary>
        private System.Timers.Timer timer;

        private QueryRechargeActivityInfo activityInfo;

        public QueryRechargeActivityInfo ActivityInfo
        {
            get { return activityInfo; }
            set { activityInfo = value; }
        }

        #region 页面绑定区域

        /// <summary>
        /// 传入参数
        /// </summary>
        private string _memberInfoTxt;
        public string MemberInfoTxt
        {
            get { return _memberInfoTxt; }
            set { _memberInfoTxt = value; }
        }

        /// <summary>
        /// 传入参数
        /// </summary>
        private string sence_no;
        public string SenceNo
        {
            get { return sence_no; }
            set { sence_no = value; }
        }

        /// <summary>
        /// Forwarded to the scan page or the custom page, then cleared after a recharge and on
        /// unload.
        /// </summary>
        private bool isBalancePay = false;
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
        /// Hidden only when the activity's manual_switch is "0"; with no activity the custom button
        /// is shown.
        /// </summary>
        private Visibility _customBtnVisibility;
        /// <summary>
        /// 自定义按钮的可见性
        /// </summary>
        public Visibility CustomBtnVisibility
        {
            get { return _customBtnVisibility; }
            set
            {
                _customBtnVisibility = value;
                RaisePropertyChanged(()=>this.CustomBtnVisibility);
            }
        }

        private string _currentPageTime;
        /// <summary>
        /// 当前页面时间
        /// </summary>
        public string CurrentPageTime
        {
            get { return _currentPageTime; }
            set
            {
                _currentPageTime = value;
                RaisePropertyChanged(() => this.CurrentPageTime);
            }
        } 
        #endregion



        public MemberRechargeSelectVM()
        {
          
        }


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


        #region 命令
        /// <summary>
        /// 充值命令
        /// </summary>
        RelayCommand _rechargeCmd;
        public RelayCommand RechargeCmd
        {
            get
            {
                if (_rechargeCmd == null)
                {
                    _rechargeCmd = new RelayCommand(() =>
                    {
                        RechargeMethod();
                    });
                }
                return _rechargeCmd;
            }
            set { this._rechargeCmd = value; }            
        }


        /// <summary>
        /// 自定义命令
        /// </summary>
        RelayCommand _customRechargeCmd;
        public RelayCommand CustomRechargeCmd
        {
            get
            {
                if (_customRechargeCmd == null)
                {
                    _customRechargeCmd = new RelayCommand(() =>
                    {
                        CustomRechargeMethod();
                    });
                }
                return _customRechargeCmd;
            }
            set { _customRechargeCmd = value; }
        }


        /// <summary>
        /// 返回首页
        /// </summary>
        RelayCommand _returnHome;
        public RelayCommand ReturnHomeCmd
        {
            get
            {
                if (_returnHome == null)
                {
                    _returnHome = new RelayCommand(() =>
                    {
                        ReturnHomeMethod();
                    });
                }
                return _returnHome;
            }
            set { _returnHome = value; }
        } 
        #endregion



        /// <summary>
        /// 充值金额按钮空间
        /// </summary>
        UniformSpacingPanel uniformSpacingPanel;

        /// <summary>
        /// Set to an empty rule on load, replaced when a button is clicked, and set to null when
        /// moving to the custom page.
        /// </summary>
        private fixed_rule fixed_Rule;

        /// <summary>
        /// 加载页面方法
        /// </summary>
        /// <param name="uniformSpacingPanel"></param>
        public void LoadedMethod(UniformSpacingPanel uniformSpacingPanel)
        {
            //设置控件指针 
            this.uniformSpacingPanel = uniformSpacingPanel;

            // The low-balance tip is collapsed on every load; nothing in this class shows it.
            MemberBalanceLack = Visibility.Collapsed;
            // An empty rule, not null, so RechargeMethod is blocked by its empty-value check until
            // a button is clicked.
            fixed_Rule = new fixed_rule();
            InitData();

        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            #region 充值内容
            if (!string.IsNullOrEmpty(memberInfo.phone) && memberInfo.phone.Length == 11)
            {
                MemberPhone = memberInfo.phone.Substring(0, 3) + "****" + memberInfo.phone.Substring(7, 4);
            }

            if (!string.IsNullOrEmpty(memberInfo.nick_name))
            {
                MemberNick = "*" + memberInfo.nick_name.Substring(memberInfo.nick_name.Length - 1, 1);
            }


            MemberBalance = (Convert.ToDouble(memberInfo.balance) / 100).ToString();
            #endregion

            #region 在一个非活动会员中，隐藏按钮
            // manual_switch "0" hides the custom-amount entry; any other value, or a null
            // activity, shows it.
            if (activityInfo != null && activityInfo.manual_switch == "0")
            {
                CustomBtnVisibility = Visibility.Collapsed;
            }
            else
            {
                CustomBtnVisibility = Visibility.Visible;
            }
            #endregion
            //先清空panel
            ClearPanel();
            //创建活动
            CreateActivity();
            //设置默认值为 120s
            duration = 120000;
            // 120000 ms gives a label of "取消(120s)"; each later tick lowers the number by one.
            CurrentPageTime = string.Format("取消({0}s)", (duration / 1000));
            timer = new System.Timers.Timer();
            timer.Interval = 1000;
            timer.Elapsed += Timer_Elapsed;
            //启动计时器
            timer.Start();

        }
        /// <summary>
        /// 创建活动
        /// </summary>
        private void CreateActivity()
        {
            // A null activity leaves the panel with no preset buttons. Each rule's button is
            // inserted at index i, so the buttons come before the panel's other children, in rule
            // order.
            if (activityInfo == null)
            {
                return;
            }
            
            for (int i = 0; i < activityInfo.fixed_rule_list.Count; i++)
            {
                try
                {
                    MoneyRechargeButton btn = new MoneyRechargeButton()
                    {
                        Recharge = (Convert.ToDouble(activityInfo.fixed_rule_list[i].threshold) / 100).ToString(),
                        Gift = (Convert.ToDouble(activityInfo.fixed_rule_list[i].value) / 100).ToString(),
                    };
                    // Selection goes through this mouse handler rather than a command.
                    btn.MouseLeftButtonDown += Btn_MouseLeftButtonDown;
                    uniformSpacingPanel.Children.Insert(i, btn);
                }
                catch (Exception ex)
                {
                    Log4NetManager.ErrorLog("创建活动button异常", ex);

                }
            }
           
        }


        /// <summary>
        /// 清空panel
        /// </summary>
        private void ClearPanel()
        {
            if (uniformSpacingPanel == null)
            {
                return;
            } 
            // Walking backwards keeps the indexes not yet visited valid while items are removed.
            // Only MoneyRechargeButton children go; other children stay.
            for (int i = uniformSpacingPanel.Children.Count - 1; i >= 0; i--)
            {
                var b = uniformSpacingPanel.Children[i];
                if (b is MoneyRechargeButton)
                {
                    uniformSpacingPanel.Children.Remove(b);
                } 
            }
        }


        #region 计时器
        /// <summary>
        /// 计时器触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the label update and
            // the navigation are both marshalled to the UI thread. At 1000 ms per tick, 120000
            // reaches 0 on the 120th tick.
            duration -= Convert.ToInt32(timer.Interval);
            if (duration <= 0)
            {
                TimerComplete();
            }
            else
            {
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    CurrentPageTime = string.Format("取消({0}s)", (duration / 1000));
                });
            }
        }

        /// <summary>
        /// 返回首页的方法
        /// </summary>
        private void ReturnHomeMethod()
        {
            // The timer is closed first so no further tick can fire after leaving the page.
            CloseTimer();
            ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Vip_Recharge);
        }

        /// <summary>
        /// 自动返回首页
        /// </summary>
        private void TimerComplete()
        {
            // Runs on the timer thread, so the navigation is sent to the UI dispatcher.
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                //跳转到首页
                ReturnHomeMethod();
            });
        }

        /// <summary>
        /// 关闭计时器
        /// </summary>
        private void CloseTimer()
        {
            if (timer != null)
            {
                // The handler is detached before disposing, and the field is nulled, so a second
                // call does nothing.
                timer.Stop();
                timer.Elapsed -= Timer_Elapsed;
                timer.Close();
                timer.Dispose();
                timer = null;
            }
        } 
        #endregion


        private void Btn_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            #region 点击之前需要清空按钮选中状态

            // All buttons are unchecked before the clicked one is checked, so at most one preset
            // is checked at a time.
            var list = uniformSpacingPanel.FindVisualChildren<MoneyRechargeButton>().ToList();
            if (list.Count > 0)
            {
                list.ForEach(p =>
                {
                    p.IsChecked = false;
                });
            }

            #endregion
            MoneyRechargeButton btn = sender as MoneyRechargeButton;
            btn.IsChecked = true;
            // Stores the button's display strings, already in whole units, as the chosen preset.
            fixed_Rule = new fixed_rule()
            {
                threshold = btn.Recharge,
                value = btn.Gift,
            };

        }

        /// <summary>
        /// 离开页面的方法
        /// </summary>
        public void UnloadedMethod()
        {
            isBalancePay = false;
            // MemberInfo is cleared here, so it must be set again before the next load or InitData
            // fails.
            MemberInfo = null;
            duration = 120000;
            CurrentPageTime =string.Format("取消({0}s)",(duration/1000));
            // The countdown label is reset to 120s before the timer is closed.
            CloseTimer();
        }

        /// <summary>
        /// 自定义充值方法
        /// </summary>
        private void CustomRechargeMethod()
        {
            // The preset is dropped, so a later return to this page starts with no preset chosen
            // until load sets an empty one.
            fixed_Rule = null;
            //跳转到自定义充值金额界面
            ViewModelLocator.Instance.RechargeCustomVM.MemberInfo = Command.Clone(MemberInfo);
            ViewModelLocator.Instance.RechargeCustomVM.ActivityInfo = ActivityInfo;
            ViewModelLocator.Instance.RechargeCustomVM.MemberInfoTxt =_memberInfoTxt;
            ViewModelLocator.Instance.RechargeCustomVM.SenceNo = sence_no;
            ViewModelLocator.Instance.RechargeCustomVM.IsBalancePay = isBalancePay;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberRechargeCustom");
        }
        /// <summary>
        /// 充值方法
        /// </summary>
        public void RechargeMethod()
        {
            // Both a null preset and the empty one set on load stop the recharge here.
            if (fixed_Rule == null || string.IsNullOrEmpty(fixed_Rule.value))
            {
                MessageControlManager.Show("请先选择优惠金额", GlobalData.MinorToken);
                return;
            }
            ViewModelLocator.Instance.MemberScanVM.SenceNo = sence_no;
            ViewModelLocator.Instance.MemberScanVM.MemberInfo = Command.Clone(MemberInfo);
            // The threshold is the button's display string, e.g. "100" for a raw threshold of
            // "10000".
            ViewModelLocator.Instance.MemberScanVM.TotalMoney = fixed_Rule.threshold;
            ViewModelLocator.Instance.MemberScanVM.MemberInfoTxt = _memberInfoTxt;
            ViewModelLocator.Instance.MemberScanVM.IsBalancePay = isBalancePay;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberScan");
            // The member and the balance-pay flags, here and on the custom page, are cleared after
            // navigating.
            isBalancePay = false;
            MemberInfo = null;
            //会员卡支付设置回初始值
            ViewModelLocator.Instance.RechargeCustomVM.IsBalancePay = false;
        }

    }
}
