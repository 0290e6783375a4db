/*
 * Drives the member fee navigation bar in the minor window, which offers balance payment and
 * recharge. Init is the entry point: it unchecks both tabs, shows only the tab that matches the
 * menu type and immediately navigates to that tab's page. Any menu type other than Vip_Recharge is
 * treated as payment. Each tab command sets its own check flag and navigates. Unloading unchecks
 * and collapses both tabs, so a later Init must assign visibility again.
 */
using Cash.Common.Global;
using Cash.Model.Enum;
using Cash.Model.Member;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Cash.ViewModel.Member
{
    /// <summary>
    /// 会员费用页面
    /// </summary>
    public class MemberNavVm : ViewModelBase
    {
        #region 页面绑定数据
        /// <summary>
        /// Check state of the balance payment tab. MemberPayMethod sets it to true without touching
        /// MemberRechargeCheck; Init and unload reset it to false.
        /// </summary>
        private Boolean _memberPayCheck = false;
        public Boolean MemberPayCheck
        {
            get
            {
                return _memberPayCheck;
            }
            set
            {
                _memberPayCheck = value;
                this.RaisePropertyChanged(() => MemberPayCheck);
            }
        }

        /// <summary>
        /// Check state of the recharge tab. MemberRechargeMethod sets it to true; Init and unload
        /// reset it to false.
        /// </summary>
        private Boolean _memberRechargeCheck = false;
        public Boolean MemberRechargeCheck
        {
            get
            {
                return _memberRechargeCheck;
            }
            set
            {
                _memberRechargeCheck = value;
                this.RaisePropertyChanged(() => MemberRechargeCheck);
            }
        }

        /// <summary>
        /// Visibility of the payment tab. Before Init or unload assigns it, it holds Visible, which
        /// is the enum's zero value.
        /// </summary>
        private Visibility _menberPayVisibility;
        public Visibility MenberPayVisibility
        {
            get
            {
                return _menberPayVisibility;
            }
            set
            {
                _menberPayVisibility = value;
                this.RaisePropertyChanged(() => MenberPayVisibility);
            }
        }

        /// <summary>
        /// Visibility of the recharge tab. Like the payment tab, it starts as Visible until Init or
        /// unload assigns it.
        /// </summary>
        private Visibility _menberRechargeVisibility;
        public Visibility MenberRechargeVisibility
        {
            get
            {
                return _menberRechargeVisibility;
            }
            set
            {
                _menberRechargeVisibility = value;
                this.RaisePropertyChanged(() => MenberRechargeVisibility);
            }
        }
        #endregion

        #region 页面命令
        private RelayCommand _loadedCmd;
        /// <summary>
        /// 页面显示
        /// </summary>
        public RelayCommand LoadedCmd
        {
            get
            {
                if (_loadedCmd == null)
                {
                    _loadedCmd = new RelayCommand(() =>
                    {
                        LoadedMethod();
                    });
                }
                return _loadedCmd;
            }
            set
            {
                _loadedCmd = value;
            }
        }
        private RelayCommand _unloadedCmd;
        /// <summary>
        /// 页面释放
        /// </summary>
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
                _unloadedCmd = value;
            }
        }
        /// <summary>
        /// 返回
        /// </summary>
        private RelayCommand _backCmd;

        public RelayCommand BackCmd
        {
            get
            {
                if (_backCmd == null)
                {
                    _backCmd = new RelayCommand(() =>
                    {
                        BackMethod();
                    });
                }
                return _backCmd;
            }
            set
            {
                _backCmd = value;
            }
        }
        /// <summary>
        /// 会员余额支付
        /// </summary>
        private RelayCommand _memberPayCmd;

        public RelayCommand MemberPayCmd
        {
            get
            {
                if (_memberPayCmd == null)
                {
                    _memberPayCmd = new RelayCommand(() =>
                    {
                        MemberPayMethod();
                    });
                }
                return _memberPayCmd;
            }
            set
            {
                _memberPayCmd = value;
            }
        }
        /// <summary>
        /// 会员充值
        /// </summary>
        private RelayCommand _memberRechargeCmd;

        public RelayCommand MemberRechargeCmd
        {
            get
            {
                if (_memberRechargeCmd == null)
                {
                    _memberRechargeCmd = new RelayCommand(() =>
                    {
                        MemberRechargeMethod();
                    });
                }
                return _memberRechargeCmd;
            }
            set
            {
                _memberRechargeCmd = value;
            }
        }
        #endregion

        private void LoadedMethod()
        {
           
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init(MenuType menuType)
        {
            // Both checks are cleared first, so the tab method called below leaves exactly one tab
            // checked.
            MemberPayCheck = false;
            MemberRechargeCheck = false;
            // Example: Vip_Recharge hides the payment tab, shows the recharge tab and opens
            // MemberHome. Vip_Pay and every other menu type show the payment tab and open
            // MemberBalanceHome.
            if (menuType == MenuType.Vip_Pay)
            {
                MenberRechargeVisibility = System.Windows.Visibility.Collapsed;
                MenberPayVisibility = System.Windows.Visibility.Visible;
                MemberPayMethod();
            }
            else if (menuType == MenuType.Vip_Recharge)
            {
                MenberPayVisibility = System.Windows.Visibility.Collapsed;
                MenberRechargeVisibility = System.Windows.Visibility.Visible;
                MemberRechargeMethod();
            }
            else
            {
                MenberRechargeVisibility = System.Windows.Visibility.Collapsed;
                MenberPayVisibility = System.Windows.Visibility.Visible;
                MemberPayMethod();
            }
        }

        private void UnloadedMethod()
        {
            // Unloading clears both flags and collapses both tabs, so the bar stays hidden until
            // Init assigns visibility again.
            MemberPayCheck = false;
            MemberRechargeCheck = false;
            MenberPayVisibility = System.Windows.Visibility.Collapsed;
            MenberRechargeVisibility = System.Windows.Visibility.Collapsed;
        }
        /// <summary>
        /// 返回菜单界面
        /// </summary>
        private void BackMethod()
        {
            // Steps back through the navigation service's history rather than opening a fixed
            // page.
            ViewModelLocator.Instance.NavService.GoBack();
        }
        /// <summary>
        /// 会员余额支付
        /// </summary>
        private void MemberPayMethod()
        {
            // The check flag is set before navigating, so the tab already shows as selected when
            // the page is requested.
            MemberPayCheck = true;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberBalanceHome");
        }
        /// <summary>
        /// 会员充值
        /// </summary>
        private void MemberRechargeMethod()
        {
            // Sets only this tab's flag; MemberPayCheck keeps whatever value it had.
            MemberRechargeCheck = true;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberHome");
        }
    }
}
