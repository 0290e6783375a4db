/*
 * Holds the title and message shown on the member failure page and decides where its back command
 * leads. Init must be called before the page is used: it stores the operation type and fills the
 * two bound texts. BackMethod later reads that type to reopen either the recharge menu or the
 * payment menu in the minor window.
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
    public class MemberFaildVM : ViewModelBase
    {
        /// <summary>
        /// Set only by Init; BackMethod treats Recharge specially and sends every other value to
        /// the payment menu.
        /// </summary>
        private MemberOperationType _type;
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
        /// <summary>
        /// Created lazily on first read, so the binding gets the same command instance each time
        /// unless the setter replaces it.
        /// </summary>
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
        #endregion

        public void Init(String title, String msg, MemberOperationType type)
        {
            _type = type;
            Title = title;
            TipMessage = msg;
        }


        private void BackMethod()
        {
            if (_type == MemberOperationType.Recharge)
            {
                ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Vip_Recharge);
            }
            else
            {
                ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Vip_Pay);
            }
        }
    }
}
