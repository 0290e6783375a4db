/*
 * Tracks whether a loading dialog is on screen and carries the bool result exposed through
 * HandyControl's IDialogResultable. The view's loaded and unloaded events, bound to LoadedCmd and
 * UnloadedCmd, switch the visible flag on and off; CloseAction is set from outside and is not
 * invoked in this class.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using HandyControl.Tools.Extension;

namespace Cash.ViewModel.Common
{
    public class LoadingControlViewModel : ViewModelBase, IDialogResultable<bool>
    {
        private bool _result;
        private bool _isShow = false;

        public LoadingControlViewModel() { }

        public bool Result
        {
            get => _result;
            set
            {
                _result = value;
            }
        }

        public bool IsShow
        {
            get
            {
                return _isShow;
            }
        }

        public Action CloseAction { get; set; }

        private RelayCommand _loadedCmd;
        public RelayCommand LoadedCmd
        {
            get
            {
                // Created on first read and then cached, so the binding gets the same command
                // instance on every read.
                return _loadedCmd ?? (_loadedCmd = new RelayCommand(() =>
                               {
                                   LoadedMethod();
                               }));
            }
            set { _loadedCmd = value; }
        }

        private void LoadedMethod()
        {
            _isShow = true;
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

        /// <summary>
        /// Clears the flag so a reused instance reports hidden until its next load.
        /// </summary>
        private void UnloadedMethod()
        {
            _isShow = false;
        }
    }
}
