/*
 * View model for a short-lived message dialog that closes itself after a countdown. Loading the
 * view starts a one-second timer. Each tick is marshalled to the UI thread and decrements the
 * seconds. When the count reaches zero, Result becomes true, the timer stops, and CloseAction,
 * supplied by whoever shows the dialog, closes it. Unloading stops the timer and restores the
 * two-second default so the instance can be shown again.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using HandyControl.Tools.Extension;
using System.Timers;

namespace Cash.ViewModel.Common
{
    public class MessageControlViewModel : ViewModelBase, IDialogResultable<bool>
    {
        /// <summary>
        /// The timer belongs to this instance, so each dialog starts and stops its own countdown.
        /// </summary>
        private Timer timer;

        public MessageControlViewModel()
        {
            timer = new Timer();
            // The interval is in milliseconds, so each tick removes one second from the countdown.
            timer.Interval = 1000;
            timer.Elapsed += Timer_Elapsed;
        }

        #region property

        private bool isShow = false;
        public bool IsShow
        {
            get
            {
                return isShow;
            }
        }

        private string _tipStr;
        public string TipStr
        {
            get => _tipStr;
            set
            {
                _tipStr = value;
                RaisePropertyChanged(() => TipStr);
            }
        }

        private int _seconds = 2;
        public int Seconds
        {
            get => _seconds;
            set
            {
                _seconds = value;
            }
        }

        private bool _result;
        public bool Result
        {
            get => _result;
            set
            {
                _result = value;
                RaisePropertyChanged(() => Result);
            }
        }

        public Action CloseAction { get; set; }

        private RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get
            {
                return _loadedCmd ?? (_loadedCmd = new RelayCommand(() =>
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
                return _unloadedCmd ?? (_unloadedCmd = new RelayCommand(() =>
                               {
                                   UnloadedMethod();
                               }));
            }
            set { _unloadedCmd = value; }
        }
        #endregion

        private void LoadedMethod()
        {
            isShow = true;
            // Cleared on each load so a reused dialog does not report a finished countdown before
            // its timer runs out.
            Result = false;

            timer.Start();
        }

        public void UnloadedMethod()
        {
            // Writes the field rather than Seconds, so any value set before the last show is
            // replaced by the default of 2 for the next one.
            _seconds = 2;
            timer?.Stop();
            isShow = false;
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            //异步执行动画效果
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                // With the default of 2, the first tick leaves 1 and the second leaves 0, so the
                // dialog closes about two seconds after load. A value of 0 or less set beforehand
                // closes it on the first tick.
                _seconds--;
                if (_seconds <= 0)
                {
                    Result = true;
                    if (timer != null)
                    {
                        timer.Stop();
                        CloseAction?.Invoke();
                    }
                }
            });
        }
    }
}
