/*
 * Holds the amount and note entered on the member balance-payment start page, checks them, and
 * hands the amount to BalancePayScanVM before navigating the minor window to the member scan page.
 * TotalMoney keeps a copy of its last non-empty value in oldTotalMoney, so clearing the amount on
 * unload does not lose it. On the next load, if MemberRechargeSuccessVM.IsBalancePay is set, that
 * copy is restored and the flag is cleared. Keystrokes go through MoneyInputCmd, so the text box
 * only accepts input that keeps the amount a valid decimal.
 */
using Cash.Model;
using Cash.Model.Enum;
using Cash.Win;
using System;
using System.Windows.Input;
using Cash.Common.Global;
using Cash.Common;
using Cash.Core.Database.BLL;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Cash.LogManager;
using Cash.Service;
using Cash.Helper;
using Cash.ViewModel;
using Cash.Model.PCModel;
using Cash.Core;
using GalaSoft.MvvmLight.Threading;

namespace Cash.ViewModel.Member.BalancePay
{
    public class BalancePayHomeVM : ViewModelBase
    {

        public BalancePayHomeVM()
        {
          
        }

        private string _totalMoney;
        /// <summary>
        /// 总金额
        /// </summary>
        public string TotalMoney
        {
            get => _totalMoney;
            set { 
                _totalMoney = value;
                if (!string.IsNullOrEmpty(value)) {
                    // Only non-empty values are remembered, so the empty string written by
                    // UnloadedMethod leaves the previous amount, e.g. "25.00", in oldTotalMoney.
                    oldTotalMoney = value;
                }
                RaisePropertyChanged(() => TotalMoney);
            }
        }
        /// <summary>
        /// Last non-empty amount. LoadedMethod reads it back and then empties it, so it is restored
        /// at most once.
        /// </summary>
        private string oldTotalMoney;
     
        private string _noteInfo;
        /// <summary>
        /// 备注
        /// </summary>
        public string NoteInfo
        {
            get => _noteInfo;
            set { _noteInfo = value; RaisePropertyChanged(() => NoteInfo); }
        }
      
        private RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get
            {
                if (_loadedCmd == null)
                    _loadedCmd = new RelayCommand(() => LoadedMethod());
                return _loadedCmd;
            }
            set { _loadedCmd = value; }
        }

        private RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            get
            {
                if (_unloadedCmd == null)
                    _unloadedCmd = new RelayCommand(() => UnloadedMethod());
                return _unloadedCmd;
            }
            set { _unloadedCmd = value; }
        }

        private RelayCommand _vipPayCmd;
        public RelayCommand VipPayCmd
        {
            get
            {
                if (_vipPayCmd == null)
                    _vipPayCmd = new RelayCommand(VipPayMethod);
                return _vipPayCmd;
            }
            set { _vipPayCmd = value; }
        }

        private RelayCommand<TextCompositionEventArgs> _moneyInputCmd;
        public RelayCommand<TextCompositionEventArgs> MoneyInputCmd
        {
            get
            {
                if (_moneyInputCmd == null)
                    _moneyInputCmd = new RelayCommand<TextCompositionEventArgs>((p) => MoneyInputMethod(p));
                return _moneyInputCmd;
            }
            set { _moneyInputCmd = value; }
        }

        private void LoadedMethod()
        {
            NoteInfo = null;
            // Resetting the flag here makes the restore happen only once. Assigning TotalMoney
            // first copies the same value back into oldTotalMoney, which is why oldTotalMoney is
            // emptied on the next line.
            if (ViewModelLocator.Instance.MemberRechargeSuccessVM.IsBalancePay)
            {
                ViewModelLocator.Instance.MemberRechargeSuccessVM.IsBalancePay = false;
                TotalMoney = oldTotalMoney;
                oldTotalMoney = "";
            }
        }

        private void UnloadedMethod()
        {
            // Only the visible amount is cleared; oldTotalMoney keeps its value for a possible
            // restore on the next load.
            TotalMoney = "";
        }

        private void MoneyInputMethod(TextCompositionEventArgs e)
        {
            // The candidate is the current text with the typed characters appended at the end, and
            // marking the event handled drops the keystroke. For example, with "12.5" typing "a"
            // forms "12.5a"; if ValidateDecimal rejects it, the box stays "12.5".
            e.Handled = !ValidatorHelper.ValidateDecimal(TotalMoney + e.Text);
        }
        //余额支付会员收款
        public void VipPayMethod()
        {
            // Rejects blank, non-numeric, zero and negative amounts; "0.00" and "-3" both stop
            // here with the amount message.
            if (String.IsNullOrWhiteSpace(TotalMoney) || !double.TryParse(TotalMoney, out double totalMoneyValue) || totalMoneyValue <= 0)
            {
                MessageControlManager.Show("会员收款金额不正确", GlobalData.MinorToken);
                return;
            }
            // A null or empty note passes, but a note made only of white space, such as "   ", is
            // refused.
            if (NoteInfo?.Length > 0 && string.IsNullOrWhiteSpace(NoteInfo))
            {
                MessageControlManager.Show("备注不能为空格", GlobalData.MinorToken);
                return;
            }
            if (Helper.Command.IsEmjoi(NoteInfo))
            {
                MessageControlManager.Show("备注不能包含特殊符号", GlobalData.MinorToken);
                return;
            }
            // BitMoneyRestrict decides whether the amount may go on, and a false result stops the
            // payment here.
            if (!ViewModelLocator.Instance.MainVM.BitMoneyRestrict(TotalMoney, ViewModelLocator.Instance.MinorVM.CurrentWin)) return;
            // The amount must be set on the scan view model before navigating, because
            // QueryMemberMethod on that page compares the member balance against its TotalMoney.
            ViewModelLocator.Instance.BalancePayScanVM.TotalMoney = TotalMoney;
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "MemberBalanceScan");
        }




    }
}
