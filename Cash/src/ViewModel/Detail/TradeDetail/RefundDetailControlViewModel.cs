/*
 * Backs the detail panel for one refund or payment record. It has a set of bindable text fields,
 * set from outside, that the view shows and copies from, and a stored record that drives printing.
 * GetDetail only keeps the record; the displayed fields are filled separately. PrintCmd checks
 * that a printer is configured, then picks the receipt layout from the record's payment status
 * code, while CopyCmd always copies the trade order number.
 */
using Cash.CashControls;
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.ViewModel.Setting.Print;
using Cash.Win;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;

namespace Cash.ViewModel.Detail.TradeDetail
{
    public class RefundDetailControlViewModel : ViewModelBase
    {
        /// <summary>
        /// Record kept by GetDetail for printing; PrintMethod also writes its order_type before
        /// each print.
        /// </summary>
        private FlowingWaterDetail singel_detail;
        private string _refundMoney;
        private string _refundOrderNo;
        private string _payStatus;
        private string _payWay;
        private string _tradeTerminalNo;
        private string _terminalSerialNo;
        private string _terminalTradeTime;
        private string _settlementTime;
        private string _tradeOrderNo;
        private string _orderCreateTime;
        private string _payEndTime;
        private string _attach;
        private string _operator;
        private string _payType;
        private string _merchantNo;
        private string _oldPayMoney;

        public RefundDetailControlViewModel() { }

        /// <summary>
        /// 退款金额
        /// </summary>
        public string RefundMoney
        {
            get => _refundMoney;
            set
            {
                _refundMoney = value;
                RaisePropertyChanged(() => RefundMoney);
            }
        }

        /// <summary>
        /// 退款单号
        /// </summary>
        public string RefundOrderNo
        {
            get => _refundOrderNo;
            set
            {
                _refundOrderNo = value;
                RaisePropertyChanged(() => RefundOrderNo);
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
        /// 退款方式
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
        /// 终端序列号
        /// </summary>
        public string TerminalSerialNo
        {
            get => _terminalSerialNo;
            set
            {
                _terminalSerialNo = value;
                RaisePropertyChanged(() => TerminalSerialNo);
            }
        }

        /// <summary>
        /// 终端交易时间
        /// </summary>
        public string TerminalTradeTime
        {
            get => _terminalTradeTime;
            set
            {
                _terminalTradeTime = value;
                RaisePropertyChanged(() => TerminalTradeTime);
            }
        }

        /// <summary>
        /// 结算时间
        /// </summary>
        public string SettlementTime
        {
            get => _settlementTime;
            set
            {
                _settlementTime = value;
                RaisePropertyChanged(() => SettlementTime);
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
        /// 订单创建时间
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

        public string MerchantNo
        {
            get => _merchantNo;
            set
            {
                _merchantNo = value;
                RaisePropertyChanged(() => MerchantNo);
            }
        }

        /// <summary>
        /// Plain display text with change notification like the fields above; this class neither
        /// sets nor parses it.
        /// </summary>
        public string OldPayMoney
        {
            get => _oldPayMoney;
            set
            {
                _oldPayMoney = value;
                RaisePropertyChanged(() => OldPayMoney);
            }
        }

        private RelayCommand _copyCmd;
        public RelayCommand CopyCmd
        {
            get
            {
                // Built once on first read. Unlike the pre-authorization detail, this copy command
                // takes no parameter.
                return _copyCmd ?? (_copyCmd = new RelayCommand(() =>
                               {
                                   CopyMethod();
                               }));
            }
            set { _copyCmd = value; }
        }

        private void CopyMethod()
        {
            // Always copies TradeOrderNo, even though the panel also shows a refund order number.
            // SetText throws on a null or empty string, so the toast follows only a successful
            // copy.
            System.Windows.Forms.Clipboard.SetText(TradeOrderNo);
            MessageControlManager.Show("复制成功", GlobalData.MinorToken);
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
        /// <param name="orderInfo"></param>
        public void GetDetail(FlowingWaterDetail orderInfo)
        {
            // Stores the record as given, with nothing validated or displayed here. PrintMethod
            // reads it later, so this must run before PrintCmd.
            singel_detail = orderInfo;
        }

        private void PrintMethod()
        {
            // If no printer has been chosen, print_type is still PrinterType.Default, so the user
            // is asked to set a printer and nothing prints. A null config row makes the comparison
            // false, so printing proceeds.
            if (new PrinterConfigBLL().Query()?.print_type == (int)PrinterType.Default)
            {
                MessageControlManager.Show("请先设置打印机", GlobalData.MinorToken);
                return;
            }

            // The status code picks the receipt: "1" prints a payment slip, the refund codes share
            // one refund slip, and any other code, including null, prints nothing. For example, a
            // code of "5" sets order_type to "2" and prints with PreStyle.Refund.
            switch (singel_detail.pay_status_code)
            {
                case "1":
                    //支付成功
                    singel_detail.order_type = "1";
                    new PrintProvider().StartPrint(singel_detail, PreStyle.Pay, PrintMode.Manual);
                    break;
                // Cases "3", "4" and "5" have no statements of their own, so C# lets them fall
                // through to the body under "7".
                case "3":
                    //退款成功
                case "4":
                    //内部退款成功
                case "5":
                    //全额退款成功
                case "7":
                    //跨天迁移作废
                    singel_detail.order_type = "2";
                    new PrintProvider().StartPrint(singel_detail, PreStyle.Refund, PrintMode.Manual);
                    break;
                default:
                    break;
            }
        }
    }
}
