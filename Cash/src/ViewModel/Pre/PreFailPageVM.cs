/*
 * Drives the failure page of a pre-authorization flow. Init stores the operation status and
 * failure message and derives the title and retry-button text from them. The retry command, or an
 * optional countdown, sends the user back to the page that starts that operation again. When
 * FailClose.IsOpen() is true at load, a System.Timers.Timer ticks every 500 ms, counts duration
 * down and publishes the remaining seconds in CurrentPageTime; at zero the same retry path runs on
 * the UI thread. Init must run before any retry, since AgainMethod switches on the status it
 * stores.
 */
using Cash.Common;
using Cash.Common.Global;
using Cash.Helper;
using Cash.Model;
using Cash.Model.Enum;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Timers;

namespace Cash.ViewModel.Pre
{
    /// <summary>
    /// 功能说明
    /// </summary>
    public class PreFailPageVM : ViewModelBase
    {

        /// <summary>
        /// Created only when the countdown is enabled at load, so it stays null otherwise; its
        /// Elapsed handler runs on a thread-pool thread, not the UI thread.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// Remaining countdown in milliseconds; LoadedMethod replaces the 3000 default with
        /// FailClose.Interval(), and each tick subtracts the timer interval.
        /// </summary>
        private int duration = 3000;

        /// <summary>
        /// 标题
        /// </summary>
        private string _title;
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }
        /// <summary>
        /// 按钮标题
        /// </summary>
        private string _btnTitle;
        public string BtnTitle
        {
            get { return _btnTitle; }
            set
            {
                _btnTitle = value;
                RaisePropertyChanged(nameof(BtnTitle));
            }
        }

        /// <summary>
        /// 返回文本的可见度
        /// </summary>
        private bool returnNoticeVis;
        /// <summary>
        /// Set true only when the countdown is enabled at load, so the return notice appears only
        /// on pages that will return automatically.
        /// </summary>
        public bool ReturnNoticeVis
        {
            get { return returnNoticeVis; }
            set
            {
                returnNoticeVis = value;
                RaisePropertyChanged(() => ReturnNoticeVis);
            }
        }

        /// <summary>
        /// 失败详情
        /// </summary>
        private string _fialDetail;
        public string FialDetail
        {
            get { return _fialDetail; }
            set
            {
                _fialDetail = value;
                RaisePropertyChanged(nameof(FialDetail));
            }
        }

        /// <summary>
        /// 当前页面时间
        /// </summary>
        private string _currentPageTime;
        /// <summary>
        /// Remaining seconds with one decimal place, written from the timer thread on each tick.
        /// </summary>
        public string CurrentPageTime
        {
            get { return _currentPageTime; }
            set
            {
                _currentPageTime = value;
                RaisePropertyChanged(() => CurrentPageTime);
            }
        }

        /// <summary>
        /// 预授权状态
        /// </summary>
        private PreauthStatus preStatus;

        #region gsmvvm命令绑定

        private RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get
            {
                return _loadedCmd
                    ?? (_loadedCmd = new RelayCommand(() =>
                    {
                        LoadedMethod();
                    }));
            }
            set { _loadedCmd = value; }
        }

        private RelayCommand _unloadedCmd;
        public RelayCommand UnloadedCmd
        {
            get
            {
                return _unloadedCmd
                    ?? (_unloadedCmd = new RelayCommand(() =>
                    {
                        UnloadedMethod();
                    }));
            }
            set { _unloadedCmd = value; }
        }

        private RelayCommand _againCmd;
        public RelayCommand AgainCmd
        {
            get
            {
                return _againCmd
                    ?? (_againCmd = new RelayCommand(() =>
                    {
                        AgainMethod();
                    }));
            }
            set { _againCmd = value; }
        }

        #endregion

        #region 命令绑定方法

        /// <summary>
        /// 页面加载完成命令
        /// </summary>
        private void LoadedMethod()
        {
            // The countdown is optional; when FailClose.IsOpen() is false no timer exists and the
            // page waits for the retry button.
            if (FailClose.IsOpen())
            {
                ReturnNoticeVis = true;
                duration = FailClose.Interval();
                timer = new Timer();
                // Timer_Elapsed subtracts this same interval, so the countdown drops by 0.5 s per
                // tick.
                timer.Interval = 500;
                timer.Elapsed += Timer_Elapsed;
                timer.Start();
            }
        }

        /// <summary>
        /// 页面销毁命令
        /// </summary>
        private void UnloadedMethod()
        {
            // Timer is null when the countdown was never started at load.
            if(timer!=null)
            {
                timer?.Stop();
                timer?.Dispose();
            }
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Example: with duration 3000, successive ticks leave 2500, 2000, … 0, shown as "2.5",
            // "2.0", … "0.0"; on the sixth tick duration reaches 0 and the retry runs.
            duration -= Convert.ToInt32(timer.Interval);
            CurrentPageTime =(duration/1000.0).ToString("0.0");
            if (duration <= 0)
            {
                // Navigation must happen on the UI thread, so the retry is marshalled from the
                // timer thread through the dispatcher.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    AgainMethod();
                });
            }
        }

        /// <summary>
        /// 重新开始操作方法
        /// </summary>
        private void AgainMethod()
        {
            // Each status reopens the page that starts the same operation through the public open
            // methods of PreMainWindowVM; the status stored by Init decides which one.
            switch (preStatus)
            {
                case PreauthStatus.Preauth:///预授权
                    ViewModelLocator.Instance.PreMainWindow.OpenPrePageMethod();
                    break;
                case PreauthStatus.Complete:///预授权完成
                    ViewModelLocator.Instance.PreMainWindow.OpenPreCompletePageMethod();
                    break;
                case PreauthStatus.Cancel:///预授权撤销
                    ViewModelLocator.Instance.PreMainWindow.OpenPreCancelPageMethod();
                    break;
                case PreauthStatus.CompleteCancel:///预授权完成撤销
                    ViewModelLocator.Instance.PreMainWindow.OpenPreCompleteCancelPageMethod();
                    break;
                // Any other status leaves the user on this page.
                default:
                    break;
            }
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        public void Init(PreauthStatus status , string msg)
        {
            // Stored for AgainMethod, so Init must be called before the retry button or countdown
            // can route anywhere.
            preStatus = status;
            Title = status.GetEnumDesc();
            // Reads the backing field set by the line above, so the button text is the fixed
            // prefix followed by the status description.
            BtnTitle = "重新" + _title;
            FialDetail = msg;
        }
        #endregion

    }
}
