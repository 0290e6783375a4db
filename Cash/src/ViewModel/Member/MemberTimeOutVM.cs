/*
 * Holds the message for the member timeout page and sends the user back when they press back: a
 * Recharge operation reopens the member recharge menu, and any other operation type reopens member
 * payment.
 */
using Cash.Model.Enum;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace Cash.ViewModel.Member
{
    public class MemberTimeOutVM : ViewModelBase
    {
        private string _tipMessage;
        public string TipMessage
        {
            get { return _tipMessage; }
            set
            {
                _tipMessage = value;
                RaisePropertyChanged(() => TipMessage);
            }
        }

        /// <summary>
        /// This is a public field, not a property, so changes are not announced; callers set it
        /// before BackCmd runs, and it defaults to Recharge.
        /// </summary>
        public MemberOperationType Type = MemberOperationType.Recharge;

        #region 命令属性

        private RelayCommand _backCmd;
        public RelayCommand BackCmd
        {
            get
            {
                if (_backCmd == null)
                {
                    _backCmd = new RelayCommand(() => { this.BackMethod(); }, false);
                }
                return _backCmd;
            }
            set { _backCmd = value; }
        }

        #endregion 命令属性

        private void BackMethod()
        {
            if (Type == MemberOperationType.Recharge)
            {
                //跳转会员首页
                ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Vip_Recharge);
            }
            else
            {
                //跳转会员支付
                ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Vip_Pay);
            }
        }
    }
}
