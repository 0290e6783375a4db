/*
 * Holds display strings for one trade's detail view that includes instalment fields, namely period
 * count, amount, fee and channel. It also handles copying the order number, starting a refund and
 * printing. The caller sets display values through the properties and passes the raw
 * FlowingWaterDetail to GetDetail, which stores it without changes. Unlike DetailControlViewModel,
 * it has no Loaded or Unloaded handling and no pre-authorization jump. Printing first checks the
 * printer config and then prints only for a fixed set of pay status codes.
 */
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.ViewModel.Main;
using Cash.ViewModel.Main.Refund;
using Cash.ViewModel.Setting.Print;
using Cash.Win;
using CommonServiceLocator;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Windows;

namespace Cash.ViewModel.Detail.TradeDetail
{
    public class HuabeiDetailControlViewModel : ViewModelBase
    {
        private string _merchantMoney;
        /// <summary>
        /// 商户优惠
        /// </summary>
        public string MerchantMoney
        {
            get { return _merchantMoney; }
            set
            {
                _merchantMoney = value;
                RaisePropertyChanged(() => MerchantMoney);
            }
        }

        private string _payStatus;
        /// <summary>
        /// 支付状态
        /// </summary>
        public string PayStatus
        {
            get { return _payStatus; }
            set
            {
                _payStatus = value;
                RaisePropertyChanged(() => PayStatus);
            }

        }

        private string _payWay;
        /// <summary>
        /// 支付方式
        /// </summary>
        public string PayWay
        {
            get { return _payWay; }
            set
            {
                _payWay = value;
                RaisePropertyChanged(() => PayWay);
            }
        }

        private string _tradeTerminalNo;
        /// <summary>
        /// 终端号
        /// </summary>
        public string TradeTerminalNo
        {
            get { return _tradeTerminalNo; }
            set
            {
                _tradeTerminalNo = value;
                RaisePropertyChanged(() => TradeTerminalNo);
            }
        }

        private string _periodsMoney;
        /// <summary>
        /// 应付金额
        /// </summary>
        public string PeriodsMoney
        {
            get { return _periodsMoney; }
            set
            {
                _periodsMoney = value;
                RaisePropertyChanged(() => PeriodsMoney);
            }
        }

        private string _periods;
        /// <summary>
        /// 分期
        /// </summary>
        public string Periods
        {
            get { return _periods; }
            set
            {
                _periods = value;
                RaisePropertyChanged(() => Periods);
            }
        }

        private string _tradeOrderNo;
        /// <summary>
        /// 订单号
        /// </summary>
        public string TradeOrderNo
        {
            get { return _tradeOrderNo; }
            set
            {
                _tradeOrderNo = value;
                RaisePropertyChanged(() => TradeOrderNo);
            }
        }

        private string _orderCreateTime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public string OrderCreateTime
        {
            get { return _orderCreateTime; }
            set
            {
                _orderCreateTime = value;
                RaisePropertyChanged(() => OrderCreateTime);
            }
        }

        private string _payEndTime;
        /// <summary>
        /// 完成时间
        /// </summary>
        public string PayEndTime
        {
            get { return _payEndTime; }
            set
            {
                _payEndTime = value;
                RaisePropertyChanged(() => PayEndTime);
            }
        }

        private string _attach;
        /// <summary>
        /// 备注
        /// </summary>
        public string Attach
        {
            get { return _attach; }
            set
            {
                _attach = value;
                RaisePropertyChanged(() => Attach);
            }
        }

        private string _operator;
        /// <summary>
        /// 核销员
        /// </summary>
        public string Operator
        {
            get { return _operator; }
            set
            {
                _operator = value;
                RaisePropertyChanged(() => Operator);
            }
        }

        private string _payMoney;
        /// <summary>
        /// 应收金额
        /// </summary>
        public string PayMoney
        {
            get { return _payMoney; }
            set
            {
                _payMoney = value;
                RaisePropertyChanged(() => PayMoney);
            }
        }

        private string _discountType;
        /// <summary>
        /// A plain string with a change notification. Nothing here derives it from the other amount
        /// fields.
        /// </summary>
        public string DiscountType
        {
            get { return _discountType; }
            set
            {
                _discountType = value;
                RaisePropertyChanged(() => DiscountType);
            }
        }

        private string _formalitiesMoney;
        /// <summary>
        /// 手续费
        /// </summary>
        public string FormalitiesMoney
        {
            get { return _formalitiesMoney; }
            set
            {
                _formalitiesMoney = value;
                RaisePropertyChanged(() => FormalitiesMoney);
            }
        }

        private string _stagingChannel;
        /// <summary>
        /// 分期渠道
        /// </summary>
        public string StagingChannel
        {
            get { return _stagingChannel; }
            set
            {
                _stagingChannel = value;
                RaisePropertyChanged(() => StagingChannel);
            }
        }



        /// <summary>
        /// Starts as Visible, the zero value of Visibility, until the caller collapses it. The same
        /// holds for BtnPrintVis.
        /// </summary>
        private Visibility _btnRefundVis;
        /// <summary>
        /// 退款按钮显示
        /// </summary>
        public Visibility BtnRefundVis
        {
            get { return _btnRefundVis; }
            set
            {
                _btnRefundVis = value;
                RaisePropertyChanged(() => BtnRefundVis);
            }
        }

        private Visibility _btnPrintVis;
        /// <summary>
        /// 打印按钮显示
        /// </summary>
        public Visibility BtnPrintVis
        {
            get { return _btnPrintVis; }
            set
            {
                _btnPrintVis = value;
                RaisePropertyChanged(() => BtnPrintVis);
            }
        }

        private RelayCommand _copyCmd;
        /// <summary>
        /// Built on first read and reused after that. Assigning through the setter replaces it, and
        /// a null assignment makes the next read create a new one. RefundCmd and PrintCmd follow
        /// the same pattern.
        /// </summary>
        public RelayCommand CopyCmd
        {
            get
            {
                if (_copyCmd == null)
                {
                    _copyCmd = new RelayCommand(() =>
                    {
                        CopyMethod();
                    });
                }
                return _copyCmd;
            }
            set
            {
                _copyCmd = value;
            }
        }

        private RelayCommand _refundCmd;
        public RelayCommand RefundCmd
        {
            get
            {
                if (_refundCmd == null)
                {
                    _refundCmd = new RelayCommand(() =>
                    {
                        RefundMethod();
                    });
                }
                return _refundCmd;
            }
            set
            {
                _refundCmd = value;
            }
        }

        private RelayCommand _printCmd;
        public RelayCommand PrintCmd
        {
            get
            {
                if (_printCmd == null)
                {
                    _printCmd = new RelayCommand(() =>
                    {
                        PrintMethod();
                    });
                }
                return _printCmd;
            }
            set
            {
                _printCmd = value;
            }
        }

        /// <summary>
        /// Does no setup, so every string starts as null and both button visibilities start as
        /// Visible.
        /// </summary>
        public HuabeiDetailControlViewModel()
        {

        }

        /// <summary>
        /// 复制订单
        /// </summary>
        private void CopyMethod()
        {
            //流水订单
            System.Windows.Forms.Clipboard.SetText(TradeOrderNo);
            // Shown only after SetText succeeds. The WinForms clipboard throws for a null or empty
            // TradeOrderNo, so the order number must be set before this command is used.
            MessageControlManager.Show("复制成功", GlobalData.MinorToken);
        }

        /// <summary>
        /// 退款方法
        /// </summary>
        private void RefundMethod()
        {
            // The refund page opens first, then receives the order number and a return callback,
            // and the minor window closes last. When the refund panel calls the callback, it
            // reopens the minor window on the Detail menu.
            ViewModelLocator.Instance.MainVM.OpenRefundPageMethod(true);

            RefundPageControlViewModel pvm = ViewModelLocator.Instance.RefundPageVM;
            pvm.OutTradeNumber = TradeOrderNo;
            pvm.OpenRefundPaenlMethod(() =>
            {
                ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Detail);
            });
            ViewModelLocator.Instance.MinorVM.CloseMinorMethod();
        }

        public void GetDetail(FlowingWaterDetail orderInfo)
        {
            // Stores the reference as given. Unlike DetailControlViewModel, it does no status-text
            // rewrite and has no null guard.
            singel_detail = orderInfo;
        }
        /// <summary>
        /// Set only through GetDetail. PrintMethod reads pay_status_code from it without a null
        /// check, so GetDetail must run with a non-null detail first.
        /// </summary>
        FlowingWaterDetail singel_detail;
        private void PrintMethod()
        {
            PrinterConfigBLL bll = new PrinterConfigBLL();
            // A config whose print_type equals PrinterType.Default shows a prompt to set up a
            // printer and stops. If Query returns null, the comparison is false and the status
            // check runs.
            if (bll.Query()?.print_type == (int)PrinterType.Default)
            {
                MessageControlManager.Show("请先设置打印机", GlobalData.MinorToken);
                return;
            }
            // Only codes "1", "3", "4", "5" and "7" print. Any other code, including null, returns
            // silently with no message; for example "2" prints nothing. Both branches issue the
            // same Pay-style manual print, and order_type is left untouched.
            if (singel_detail.pay_status_code == "1")
            {
                new PrintProvider().StartPrint(singel_detail, PreStyle.Pay, PrintMode.Manual);
            }
            else if (singel_detail.pay_status_code == "3" || singel_detail.pay_status_code == "4" || singel_detail.pay_status_code == "5" || singel_detail.pay_status_code == "7")
            {
                new PrintProvider().StartPrint(singel_detail, PreStyle.Pay, PrintMode.Manual);
            }
        }
    }
}
