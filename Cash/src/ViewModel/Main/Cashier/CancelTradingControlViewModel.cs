/*
 * Backs the modal dialog that asks whether to cancel a scan payment. LoadedCmd stores the window
 * passed in by the view, and ClickCmd later closes that stored window, so ClickCmd relies on
 * LoadedCmd having run first. The bool from ClickCmd becomes the window's DialogResult, which is
 * the value ScanInPaymentControlViewModel reads from ShowDialog.
 */
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Windows;

namespace Cash.ViewModel.Main.Cashier
{
    public class CancelTradingControlViewModel:ViewModelBase
    {
        private Window currentWin;
        private RelayCommand<Window> _loadedCmd;

        public RelayCommand<Window> LoadedCmd
        {
            get
            {
                if (_loadedCmd == null)
                {
                    _loadedCmd = new RelayCommand<Window>(p => LoadedMethod(p), false);
                }
                return _loadedCmd;
            }
            set => _loadedCmd = value;
        }

        private RelayCommand<bool> _clickCmd;

        /// <summary>
        /// 按钮点击
        /// </summary>
        public RelayCommand<bool> ClickCmd
        {
            get
            {
                if (_clickCmd == null)
                {
                    _clickCmd = new RelayCommand<bool>(p => ClickMethod(p), false);
                }
                return _clickCmd;
            }
            set => _clickCmd = value;
        }

        private void LoadedMethod(Window p)
        {
            currentWin = p;
        }

       

        private void ClickMethod(bool confirmed)
        {
            // Cleared before closing. The opener's Closed handler clears this flag as well.
            GlobalData.IsWindowVisual = false;

            try
            {
                //关闭窗口
                currentWin.DialogResult = confirmed;
                currentWin?.Close();
            }
            catch (Exception ex)
            {
                // If setting DialogResult throws, the window is still closed and the error is
                // logged, so the opener's ShowDialog does not stay blocked.
                currentWin?.Close();
                LogManager.Log4NetManager.ErrorLog("关闭取消交易窗出错", ex);
            }
        }

    }
}
