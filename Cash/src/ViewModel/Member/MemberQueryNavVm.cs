/*
 * Drives the member query navigation bar, which has two tabs: account balance and recharge
 * records. Loading leaves both tabs unchecked and shows both. Init opens the recharge records page
 * for Vip_RechargeDetail and the balance page for any other menu type. Each tab method clears the
 * other tab's check, sets its own and navigates in the minor window, so at most one tab is checked
 * after a tab method runs. Unloading clears and hides both tabs.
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
    // 会员管道中的导航页面
    public class MemberQueryNavVm : ViewModelBase
    {
        #region 页面绑定数据
        /// <summary>
        /// Check state of the balance tab. Only MemberBalanceMethod sets it to true, and
        /// MemberRechargeMethod clears it.
        /// </summary>
        private Boolean _memberBalanceCheck = false;
        public Boolean MemberBalanceCheck
        {
            get
            {
                return _memberBalanceCheck;
            }
            set
            {
                _memberBalanceCheck = value;
                this.RaisePropertyChanged(() => MemberBalanceCheck);
            }
        }

        /// <summary>
        /// Check state of the recharge records tab. Only MemberRechargeMethod sets it to true, and
        /// MemberBalanceMethod clears it.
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
        /// Visibility of the balance tab. Loading sets it to Visible and unloading sets it to
        /// Collapsed.
        /// </summary>
        private Visibility _memberBalanceVisibility;
        public Visibility MemberBalanceVisibility
        {
            get
            {
                return _memberBalanceVisibility;
            }
            set
            {
                _memberBalanceVisibility = value;
                this.RaisePropertyChanged(() => MemberBalanceVisibility);
            }
        }

        /// <summary>
        /// Visibility of the recharge records tab, switched together with the balance tab on load
        /// and unload.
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
        /// 会员余额
        /// </summary>
        private RelayCommand _memberBalanceCmd;

        public RelayCommand MemberBalanceCmd
        {
            get
            {
                if (_memberBalanceCmd == null)
                {
                    _memberBalanceCmd = new RelayCommand(() =>
                    {
                        MemberBalanceMethod();
                    });
                }
                return _memberBalanceCmd;
            }
            set
            {
                _memberBalanceCmd = value;
            }
        }
        /// <summary>
        /// 会员充值记录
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
            // Loading resets both checks and makes both tabs visible, whereas MemberNavVm shows
            // only the tab that matches the menu type.
            MemberBalanceCheck = false;
            MemberRechargeCheck = false;
            MemberBalanceVisibility = System.Windows.Visibility.Visible;
            MenberRechargeVisibility = System.Windows.Visibility.Visible;
        }
        /// <summary>
        /// 导航至相应的页面
        /// </summary>
        /// <param name="menuType"></param>
        public void Init(MenuType menuType)
        {
            // Example: Vip_RechargeDetail opens MemberDetailRechargeQueryPageControl. Vip_Pay or
            // any other value falls back to MemberDetailBalanceQueryPageControl.
            if (menuType == MenuType.Vip_RechargeDetail)
            {
                MemberRechargeMethod();
            }
            else
            {
                MemberBalanceMethod();
            }
        }

        private void UnloadedMethod()
        {
            // Clears both checks and collapses both tabs; a later load makes both tabs visible
            // again.
            MemberBalanceCheck = false;
            MemberRechargeCheck = false;
            MemberBalanceVisibility = System.Windows.Visibility.Collapsed;
            MenberRechargeVisibility = System.Windows.Visibility.Collapsed;
        }
        /// <summary>
        /// 返回菜单界面
        /// </summary>
        private void BackMethod()
        {
            // Steps back through the navigation service's history instead of opening a fixed menu
            // page.
            ViewModelLocator.Instance.NavService.GoBack();
        }
        /// <summary>
        /// 查询会员账户余额
        /// </summary>
        private void MemberBalanceMethod()
        {
            // The other check is cleared before this one is set, so these two methods never leave
            // both tabs checked.
            MemberRechargeCheck = false;
            MemberBalanceCheck = true;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberDetailBalanceQueryPageControl");
        }
        /// <summary>
        /// 查询会员充值记录
        /// </summary>
        private void MemberRechargeMethod()
        {
            // Mirror of MemberBalanceMethod: it clears the balance check, sets its own and opens
            // the recharge records query page.
            MemberBalanceCheck = false;
            MemberRechargeCheck = true;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberDetailRechargeQueryPageControl");
        }
    }
}
