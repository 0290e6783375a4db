/*
 * View model for the page shown after a failed scan payment, with commands to open the detail view
 * or return to the cashier page. Escape handling goes through the global
 * HookManager.KeyPressEscEvent. PayProcess_PayFailEvent attaches the handler and resets isEsc, and
 * UnloadedMethod detaches it. The isEsc guard lets only the first Escape after attachment navigate
 * back to the cashier page.
 */
using Cash.Common.Global;
using Cash.Core.Scan;
using Cash.Core.Sound;
using Cash.Model.Enum;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System.Windows.Threading;
using Rectangle = System.Drawing.Rectangle;

namespace Cash.ViewModel.Main.Cashier
{
    public class ScanFailPageControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Becomes true on the first handled Escape and is reset to false whenever the handler is
        /// attached, so repeated presses do not navigate twice.
        /// </summary>
        private bool isEsc;

        private bool returnNoticeVis;
        public bool ReturnNoticeVis { get => returnNoticeVis; set { returnNoticeVis = value; RaisePropertyChanged(() => ReturnNoticeVis); } }

        /// <summary>
        /// ScanInPaymentControlViewModel's fail handler assigns this on the shared ScanFailPageVM
        /// instance right after navigating here.
        /// </summary>
        private string _payErrorStr;
        /// <summary>
        /// 支付错误提示
        /// </summary>
        public string PayErrorStr { get => _payErrorStr; set { _payErrorStr = value; RaisePropertyChanged(() => PayErrorStr); } }

        private RelayCommand _loadedCmd;
        /// <summary>
        /// 页面加载
        /// </summary>
        public RelayCommand LoadedCmd
        {
            get
            {
                // Each command is built on first read, so bindings share one instance; the setter
                // can replace it.
                if (_loadedCmd == null)
                {
                    _loadedCmd = new RelayCommand(() =>
                    {
                        LoadedMethod();
                    });
                }
                return _loadedCmd;
            }
            set { _loadedCmd = value; }
        }

        private RelayCommand returnDetailCmd;

        /// <summary>
        /// 查看详情
        /// </summary>
        public RelayCommand ReturnDetailCmd
        {
            get
            {
                if (returnDetailCmd == null)
                {
                    returnDetailCmd = new RelayCommand(() =>
                    {
                        ReturnDetailMethod();
                    });
                }
                return returnDetailCmd;
            }
            set { returnDetailCmd = value; }
        }

        private RelayCommand _unloadedCmd;

        /// <summary>
        /// 页面卸载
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
            set { _unloadedCmd = value; }
        }

        private RelayCommand _returnCashierCmd;

        /// <summary>
        /// 返回收银界面
        /// </summary>
        public RelayCommand ReturnCashierCmd
        {
            get
            {
                if (_returnCashierCmd == null)
                {
                    _returnCashierCmd = new RelayCommand(() =>
                    {
                        ReturnCashierMethod();
                    });
                }
                return _returnCashierCmd;
            }
            set { _returnCashierCmd = value; }
        }

        /// <summary>
        /// 页面加载
        /// </summary>
        public void LoadedMethod()
        {

        }

        /// <summary>
        /// 支付失败事件
        /// </summary>
        /// <param name="msg"></param>
        private void PayProcess_PayFailEvent(string msg)
        {
            //订阅Esc事件(HookManager)
            isEsc = false;
            // HookManager's event is static, so this subscription outlives the page until
            // UnloadedMethod removes it; every extra attach would make one Escape run the handler
            // once more.
            HookManager.KeyPressEscEvent += HookManager_KeyPressEscEvent;
            PayErrorStr = msg;

            //声音提示客户失败
            SoundPlay.Play("支付失败");
        }
        /// <summary>
        /// 页面卸载
        /// </summary>
        public void UnloadedMethod()
        {
            // Clears the shared receipt-output flag that ScanSuccessPageControlViewModel.InitData
            // sets to true.
            GlobalData.isOutPut = false;
            //取消Esc事件
            HookManager.KeyPressEscEvent -= HookManager_KeyPressEscEvent;
        }

        /// <summary>
        /// 查看详情
        /// </summary>
        private void ReturnDetailMethod()
        {
            ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Detail);//使用异步方式打开子页面（默认新开一个子页面）
        }

        private void HookManager_KeyPressEscEvent()
        {
            // After the first Escape has navigated, later presses return here until the handler is
            // attached again.
            if (isEsc)
            {
                return;
            }
            isEsc = true;
            ReturnCashierMethod();
        }

        public void ReturnCashierMethod()
        {
            // Shared by ReturnCashierCmd and the Escape handler; navigation itself is left to the
            // main view model.
            ViewModelLocator.Instance.MainVM.OpenCashierPageMethod();
        }

    }
}
