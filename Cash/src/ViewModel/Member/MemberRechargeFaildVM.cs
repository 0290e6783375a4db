/*
 * Shows a recharge failure page with a title and a message, and offers two ways out. Back reopens
 * the recharge menu, and retry reruns the member query. Init stores the member number used by the
 * retry. IsBalancePay, set by the caller, is forwarded along with that number to MemberHomeVM
 * before ReRechargeMethod calls its QueryMemberInfoMethod.
 */
using Cash.Model.Enum;
using Cash.Model.Member;
using Cash.Service;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Cash.ViewModel.Member
{
    /// <summary>
    /// 会员费用-充值-失败
    /// </summary>
    public class MemberRechargeFaildVM : ViewModelBase
    {

        /// <summary>
        /// Filled by Init and empty by default. When it is empty, a retry stops at MemberHomeVM's
        /// empty-input message instead of querying the server.
        /// </summary>
        private String member_no;

        #region 页面信息绑定
        private String _title = "";
        public String Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        /// <summary>
        /// One-shot flag: ReRechargeMethod passes it to MemberHomeVM and then resets it to false,
        /// so a second retry without a new assignment runs with false.
        /// </summary>
        private Boolean isBalancePay = false;

        public Boolean IsBalancePay
        {
            get
            {
                return isBalancePay;
            }
            set
            {
                isBalancePay = value;
            }
        }

        private String _tipMessage = "";
        public String TipMessage
        {
            get
            {
                return _tipMessage;
            }
            set
            {
                _tipMessage = value;
                RaisePropertyChanged(() => TipMessage);
            }
        }


        #endregion

        #region 命令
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
        /// 重新充值
        /// </summary>
        private RelayCommand _reRechargeCmd;

        public RelayCommand ReRechargeCmd
        {
            get
            {
                if (_reRechargeCmd == null)
                {
                    _reRechargeCmd = new RelayCommand(() =>
                    {
                        ReRechargeMethod();
                    });
                }
                return _reRechargeCmd;
            }
            set
            {
                _reRechargeCmd = value;
            }
        }
        #endregion

        public void Init(String title, String msg, String member_no = "")
        {
            Title = title;
            TipMessage = msg;
            this.member_no = member_no;
        }


        private void BackMethod()
        {
            // Back always reopens the recharge menu, whatever title or member number Init
            // received.
            ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Vip_Recharge);
        }
        /// <summary>
        /// 重新充值方法
        /// </summary>
        private void ReRechargeMethod()
        {
            // 跳转到充值页面
            var VM = ViewModelLocator.Instance.MemberHomeVM;
            // The flag and the input must be on MemberHomeVM before QueryMemberInfoMethod reads
            // them. That method returns early if a loading view is shown or the text is blank.
            VM.IsBalancePay = isBalancePay;
            isBalancePay = false;
            VM.MemberInfoTxt = member_no;
            VM.QueryMemberInfoMethod();
        }
    }
}
