/*
 * Backs the read-only detail panel for one pre-authorization order. It exposes bindable text for
 * amount, status, order numbers, times and operator, plus visibility switches for the status label
 * and action buttons; none of these are set inside this class. GetDetail separately keeps the
 * converted order and its print style, which PrintCmd later hands to the printer. CopyCmd puts a
 * bound value on the clipboard. BtnPreCmd opens the pre-authorization window on the cancel,
 * complete or complete-cancel page and queries this order there.
 */
using Cash.CashControls;
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.ViewModel.Pre;
using Cash.ViewModel.Setting.Print;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using System.Windows.Media;

namespace Cash.ViewModel.Detail.PreDetail
{
    public class PreDetailControlViewModel : ViewModelBase
    {
        private Brush _statusForeground;
        /// <summary>
        /// Print payload built by GetDetail; it stays null until GetDetail has run.
        /// </summary>
        private FlowingWaterDetail flowingWaterDetail;
        /// <summary>
        /// Print layout for the order; it keeps preAuthBar until GetDetail replaces it with the
        /// style derived from the order's status.
        /// </summary>
        private PreStyle preStyle = PreStyle.preAuthBar;
        private Visibility _statusVis;
        private Visibility _preOldOrderNoVis;
        private Visibility _preBackoutVis;
        private Visibility _preOKVis;
        private Visibility _preOKBackoutVis;
        private Visibility _btnGroupVis;
        private string _preMoney;
        private string _payStatus;
        private string _payWay;
        private string _tradeOrderNo;
        private string _tradeTerminalNo;
        private string _preOrderNo;
        private string _orderCreateTime;
        private string _payEndTime;
        private string _attach;
        private string _operator;
        private string _payType;

        public PreDetailControlViewModel() { }

        public Brush StatusForeground
        {
            get => _statusForeground;
            set
            {
                _statusForeground = value;
                RaisePropertyChanged(() => StatusForeground);
            }
        }

        public Visibility StatusVis
        {
            get => _statusVis;
            set
            {
                _statusVis = value;
                RaisePropertyChanged(() => StatusVis);
                // The status colour follows the status label's visibility: a brush from #FF7D00
                // when Visible, and from #07C160 for both Hidden and Collapsed. Setting StatusVis
                // therefore also raises a change for StatusForeground.
                if (_statusVis == Visibility.Visible)
                    StatusForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF7D00"));
                else
                    StatusForeground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#07C160"));
            }
        }

        public Visibility PreOldOrderNoVis
        {
            get => _preOldOrderNoVis;
            set
            {
                _preOldOrderNoVis = value;
                RaisePropertyChanged(() => PreOldOrderNoVis);
            }
        }

        public Visibility PreBackoutVis
        {
            get => _preBackoutVis;
            set
            {
                _preBackoutVis = value;
                RaisePropertyChanged(() => PreBackoutVis);
            }
        }

        public Visibility PreOKVis
        {
            get => _preOKVis;
            set
            {
                _preOKVis = value;
                RaisePropertyChanged(() => PreOKVis);
            }
        }

        public Visibility PreOKBackoutVis
        {
            get => _preOKBackoutVis;
            set
            {
                _preOKBackoutVis = value;
                RaisePropertyChanged(() => PreOKBackoutVis);
            }
        }

        public Visibility BtnGroupVis
        {
            get => _btnGroupVis;
            set
            {
                _btnGroupVis = value;
                RaisePropertyChanged(() => BtnGroupVis);
            }
        }

        /// <summary>
        /// 预授权金额
        /// </summary>
        public string PreMoney
        {
            get => _preMoney;
            set
            {
                _preMoney = value;
                RaisePropertyChanged(() => PreMoney);
            }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public string PayStatus
        {
            get => _payStatus;
            set
            {
                _payStatus = value;
                RaisePropertyChanged(() => PayStatus);
            }
        }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayWay
        {
            get => _payWay;
            set
            {
                _payWay = value;
                RaisePropertyChanged(() => PayWay);
            }
        }

        /// <summary>
        /// 交易单号
        /// </summary>
        public string TradeOrderNo
        {
            get => _tradeOrderNo;
            set
            {
                _tradeOrderNo = value;
                RaisePropertyChanged(() => TradeOrderNo);
            }
        }

        /// <summary>
        /// 交易终端号
        /// </summary>
        public string TradeTerminalNo
        {
            get => _tradeTerminalNo;
            set
            {
                _tradeTerminalNo = value;
                RaisePropertyChanged(() => TradeTerminalNo);
            }
        }

        /// <summary>
        /// 预授权单号
        /// </summary>
        public string PreOrderNo
        {
            get => _preOrderNo;
            set
            {
                _preOrderNo = value;
                RaisePropertyChanged(() => PreOrderNo);
            }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public string OrderCreateTime
        {
            get => _orderCreateTime;
            set
            {
                _orderCreateTime = value;
                RaisePropertyChanged(() => OrderCreateTime);
            }
        }

        /// <summary>
        /// 支付完成时间
        /// </summary>
        public string PayEndTime
        {
            get => _payEndTime;
            set
            {
                _payEndTime = value;
                RaisePropertyChanged(() => PayEndTime);
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Attach
        {
            get => _attach;
            set
            {
                _attach = value;
                RaisePropertyChanged(() => Attach);
            }
        }

        /// <summary>
        /// 操作员
        /// </summary>
        public string Operator
        {
            get => _operator;
            set
            {
                _operator = value;
                RaisePropertyChanged(() => Operator);
            }
        }

        /// <summary>
        /// 交易方式
        /// </summary>
        public string PayType
        {
            get => _payType;
            set
            {
                _payType = value;
                RaisePropertyChanged(() => PayType);
            }
        }

        private RelayCommand<string> _copyCmd;
        public RelayCommand<string> CopyCmd
        {
            get
            {
                // The command parameter from the view is the text to copy, so one command serves
                // every copyable field.
                return _copyCmd ?? (_copyCmd = new RelayCommand<string>((p) =>
                {
                    CopyMethod(p);
                }));
            }
            set { _copyCmd = value; }
        }

        private void CopyMethod(string str)
        {
            // Uses the Windows Forms clipboard, whose SetText throws on a null or empty string, so
            // the success toast appears only after text was actually placed.
            System.Windows.Forms.Clipboard.SetText(str);

            // Passes GlobalData.MinorToken, the same token under which MinorViewModel registers
            // the secondary window with DialogEx.
            MessageControlManager.Show("复制成功", GlobalData.MinorToken);
        }

        private RelayCommand<string> _btnPreCmd;
        public RelayCommand<string> BtnPreCmd
        {
            get
            {
                return _btnPreCmd ?? (_btnPreCmd = new RelayCommand<string>((p) =>
                {
                    BtnPreMethod(p);
                }));
            }
            set { _btnPreCmd = value; }
        }

        /// <summary>
        /// Opens the pre-authorization window on the page named by the command parameter and loads
        /// this detail's order into it. The order of steps matters: the window is opened and
        /// flagged with IsJump first, then the target page is opened, then the order number is
        /// handed to the query page view model, and only then is the query run. An unknown
        /// parameter opens no page and leaves PreOrderId as it was, but the query still runs.
        /// </summary>
        private void BtnPreMethod(string str)
        {
            // The window showing this detail (PreDetailControl) is asked to restore its width before
            // the pre-authorization pages open.
            Messenger.Default.Send(true, "RestoreWidth");
            
            // Brings up the secondary window for the pre-authorization menu before its page view
            // models are driven below.
            ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Pre);
            PreMainWindowVM preMainWindowVM = ViewModelLocator.Instance.PreMainWindow;
            PreQueryOrderPageVM preQueryOrderPageVM = ViewModelLocator.Instance.PreQueryOrderPage;
            preMainWindowVM.IsJump = true;
            switch (str)
            {
                case "PreCancel":
                    preMainWindowVM.OpenPreCancelPageMethod();
                    // The query page receives TradeOrderNo, not PreOrderNo, as the order id.
                    preQueryOrderPageVM.PreOrderId = TradeOrderNo;
                    break;
                case "PreComplete":
                    preMainWindowVM.OpenPreCompletePageMethod();
                    preQueryOrderPageVM.PreOrderId= TradeOrderNo;
                    break;
                case "PreCompleteCancel":
                    preMainWindowVM.OpenPreCompleteCancelPageMethod();
                    preQueryOrderPageVM.PreOrderId = TradeOrderNo;
                    break;
                default:
                    break;
            }
            // Runs after the switch, so it uses the id just set, or the previous id when no case
            // matched.
            preQueryOrderPageVM.QueryPreOrderMethod();
        }

        private RelayCommand _printCmd;
        public RelayCommand PrintCmd
        {
            get
            {
                return _printCmd ?? (_printCmd = new RelayCommand(() =>
                               {
                                   PrintMethod();
                               }));
            }
            set { _printCmd = value; }
        }

        /// <summary>
        /// 获取明细
        /// </summary>
        /// <param name="preOrderInfo"></param>
        public void GetDetail(SinglePreQueryModel preOrderInfo)
        {
            // Both values are derived from the query result once and kept for PrintMethod; the
            // bound display properties are not touched here.
            preStyle = Cash.Helper.Command.PreConvertStatus(preOrderInfo);
            flowingWaterDetail = PreToFlowingWater.Data(preOrderInfo);
        }

        private void PrintMethod()
        {
            // A print type still equal to PrinterType.Default means no printer has been chosen, so
            // the user is told to set one and nothing prints. If Query returns null, the lifted
            // comparison is false and printing goes ahead.
            if (new PrinterConfigBLL().Query()?.print_type == (int)PrinterType.Default)
            {
                MessageControlManager.Show("请先设置打印机", GlobalData.MinorToken);
                return;
            }

            // Prints the payload and style kept by GetDetail, so GetDetail must have run before
            // this command.
            new PrintProvider().StartPrint(flowingWaterDetail, preStyle, PrintMode.Manual);
        }
    }
}
