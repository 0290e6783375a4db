/*
 * Collects the amount and an optional note for a new preauthorization. Loading the page sets the
 * global scanner style to Pre and clears both fields. Typed characters are filtered through the
 * same decimal check used by the keyboard input page. PreAuthCmd checks the amount and the note,
 * applies the main view model's money restriction, and then moves the minor window to the PreScan
 * page.
 */
using Cash.Common.Global;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using System;
using System.Windows;
using System.Windows.Input;

namespace Cash.ViewModel.Pre
{
     public class PreauthPageVM : ViewModelBase
    {
        public PreauthPageVM()
        {

        }

        #region 模块绑定
        /// <summary>
        /// Stays in this view model after navigation; LoadedMethod clears it on the next load.
        /// </summary>
        public string TotalMoney
        {
            get { return _totalMoney; }
            set
            {
                _totalMoney = value;
                RaisePropertyChanged(() => TotalMoney);
            }
        }
        private string _totalMoney;

        public string NoteInfo
        {
            get { return _noteInfo; }
            set
            {
                _noteInfo = value;
                RaisePropertyChanged(() => NoteInfo);
            }
        }
        private string _noteInfo;
        

        public RelayCommand LoadedCmd
        {
            get
            {
                if (_loadedCmd == null)
                {
                    _loadedCmd = new RelayCommand(() => { LoadedMethod(); });
                }
                return _loadedCmd;
            }
            set
            {
                _loadedCmd = value;
            }
        }
        private RelayCommand _loadedCmd;

        public RelayCommand PreAuthCmd
        {
            get
            {
                if (_preAuthCmd == null)
                {
                    _preAuthCmd = new RelayCommand(PreAuthMethod);
                }
                return _preAuthCmd;
            }
            set
            {
                _preAuthCmd = value;
            }
        }
        private RelayCommand _preAuthCmd;

        public RelayCommand<TextCompositionEventArgs> MoneyInputCmd
        {
            get
            {
                if (_moneyInputCmd == null)
                {
                    _moneyInputCmd = new RelayCommand<TextCompositionEventArgs>((p) =>
                    {
                        MoneyInputMethod(p);
                    });
                }
                return _moneyInputCmd;
            }
            set
            {
                _moneyInputCmd = value;
            }
        }
        private RelayCommand<TextCompositionEventArgs> _moneyInputCmd;



        #endregion

        private void LoadedMethod()
        {
            GlobalData.ScanerStyle = Model.Enum.ScanerStyle.Pre;
            NoteInfo = null;
            TotalMoney = null;
        }


        private void MoneyInputMethod(TextCompositionEventArgs e)
        {
            // Adds the typed text to the end of the current amount and drops the keystroke when
            // the result fails ValidateDecimal, for example "3.1" plus "4" is tested as "3.14".
            e.Handled = !Helper.ValidatorHelper.ValidateDecimal(TotalMoney + e.Text);
        }
        private void PreAuthMethod()
        {
            // Rejects blank, non-numeric or non-positive amounts.
            if (string.IsNullOrWhiteSpace(TotalMoney) || !double.TryParse(TotalMoney, out double preMoney) || preMoney <= 0)
            {
                MessageControlManager.Show("预授权金额不正确", Cash.Common.Global.GlobalData.MinorToken);
                return;
            }

            //匹配空格
            if (NoteInfo?.Length > 0 && string.IsNullOrWhiteSpace(NoteInfo) )
            {
                // Reached only for a note of one or more characters that are all whitespace, such
                // as "   "; a null or empty note passes.
                MessageControlManager.Show("备注不能为空格", Cash.Common.Global.GlobalData.MinorToken);
                return;
            }
            //匹配表情
            if (Helper.Command.IsEmjoi(NoteInfo))
            {
                MessageControlManager.Show("备注不能包含特殊符号", Cash.Common.Global.GlobalData.MinorToken);
                return;
            }
            // A false result from BitMoneyRestrict, which is given the amount text and the minor
            // window, ends the command without navigating.
            if (Cash.ViewModel.ViewModelLocator.Instance.MainVM.BitMoneyRestrict(TotalMoney, ViewModelLocator.Instance.MinorVM.CurrentWin) == false)
            {
                return;
            }
            // Navigation is the last step, so PreScan is reached only after every check above has
            // passed.
            ViewModelLocator.Instance.NavService.NavigateTo("MinorWindow", "PreScan");
        }
    }
}
