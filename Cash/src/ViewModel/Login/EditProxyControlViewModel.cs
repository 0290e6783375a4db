/*
 * Edits the proxy address and port. Loading fills an IP box and a port field from GlobalData.
 * Saving validates both, stores them through ControlBLL with the current Network_agent setting,
 * copies them into GlobalData and sends a "CloseProxyWindow" message. LoadedCmd must run before
 * SaveCmd, because saving reads the address from the IP box kept at load.
 */
using Cash.CashControls;
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Helper;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Net;

namespace Cash.ViewModel.Login
{
    /// <summary>
    /// 编辑代理服务器视图模型
    /// </summary>
    public class EditProxyControlViewModel : ViewModelBase
    {
        /// <summary>
        /// The IP box handed in by LoadedMethod; SaveMethod reads the address from it.
        /// </summary>
        IPTextBox currentIPBox;
        /// <summary>
        /// 端口
        /// </summary>
        string _currentPort;
        public string CurrentPort
        {
            get { return _currentPort; }
            set
            {
                _currentPort = value;
                RaisePropertyChanged(() => CurrentPort);
            }
        }
        RelayCommand<IPTextBox> _loadedCmd;
        public RelayCommand<IPTextBox> LoadedCmd
        {
            get
            {
                if (_loadedCmd == null)
                {
                    _loadedCmd = new RelayCommand<IPTextBox>(p => LoadedMethod(p));
                }
                return _loadedCmd;
            }
            set { _loadedCmd = value; }
        }
        RelayCommand _saveCmd;
        public RelayCommand SaveCmd
        {
            get
            {
                if (_saveCmd == null)
                {
                    _saveCmd = new RelayCommand(() => SaveMethod());
                }
                return _saveCmd;
            }
            set { _saveCmd = value; }
        }
        private void LoadedMethod(IPTextBox ipBox)
        {
            ipBox.AddressText = GlobalData.Proxy_server;
            // The port is kept as text in the bound property and is only parsed on save.
            CurrentPort = GlobalData.Proxy_server_port;
            currentIPBox = ipBox;
        }
        /// <summary>
        /// 保存
        /// </summary>
        private void SaveMethod()
        {
            string ip = currentIPBox.AddressText;
            // An empty address and one that ValidatorHelper.IsIP rejects both show the same error.
            if (string.IsNullOrEmpty(ip)
                            || (!ValidatorHelper.IsIP(ip)))
            {
                MessageControlManager.Show("服务器地址错误，请重试", GlobalData.ProxyToken);
                return;
            }
            // IsPureNumber only checks digits, so the value is also parsed and checked
            // against the port range.
            int port;
            // For example, "70000" is all digits and parses, but it is above IPEndPoint.MaxPort
            // (65535) and is rejected. A digit string too long for int fails TryParse.
            if ((string.IsNullOrEmpty(CurrentPort))
                            || (!ValidatorHelper.IsPureNumber(CurrentPort))
                            || (!int.TryParse(CurrentPort, out port))
                            || (port > IPEndPoint.MaxPort))
            {
                MessageControlManager.Show("端口号错误，请重试", GlobalData.ProxyToken);
                return;
            }
            // Global values are updated after persisting, so they keep the old proxy if
            // SaveProxy throws.
            new ControlBLL().SaveProxy(GlobalData.Network_agent, ip, port);
            GlobalData.Proxy_server = ip;
            GlobalData.Proxy_server_port = CurrentPort;
            // The close message is sent only after a successful save; every validation failure
            // returns before it.
            Messenger.Default.Send(true, "CloseProxyWindow");
        }
    }
}
