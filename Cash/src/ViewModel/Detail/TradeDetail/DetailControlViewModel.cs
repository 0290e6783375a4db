/*
 * Presents one trade's details as display strings and drives the actions on them: copying the
 * order number, starting a refund, jumping to the pre-authorization query and printing. A caller
 * fills the string properties for the view and separately passes the raw FlowingWaterDetail to
 * GetDetail, which PrintMethod later depends on. Visibility flags decide which parts show, and
 * StatusVis also picks the status text colour. The Loaded and Unloaded commands toggle the back
 * button on the shared minor window view model. On load they also mark DetailCheck on the detail
 * view model when PreVis is visible.
 */
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.LogManager;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.ViewModel.Main.Refund;
using Cash.ViewModel.Setting.Print;
using Cash.Win;
using CommonServiceLocator;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;
using System.Windows;
using System.Windows.Media;

namespace Cash.ViewModel.Detail.TradeDetail
{
    public class DetailControlViewModel : ViewModelBase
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

        private string _payType;
        /// <summary>
        /// 应付金额
        /// </summary>
        public string PayType
        {
            get { return _payType; }
            set
            {
                _payType = value;
                RaisePropertyChanged(() => PayType);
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

        private string _merchantDiscount;
        public string MerchantDiscount
        {
            get { return _merchantDiscount; }
            set
            {
                _merchantDiscount = value;
                RaisePropertyChanged(() => MerchantDiscount);
            }
        }


        /// <summary>
        /// Starts as the dark grey #333333 used for the normal state, and StatusVis swaps it. Its
        /// setter raises no change notification, so a binding does not refresh when StatusVis
        /// changes the brush.
        /// </summary>
        private System.Windows.Media.Brush _payStatusForeground=new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#333333"));
        /// <summary>
        /// 支付状态颜色
        /// </summary>
        public System.Windows.Media.Brush PayStatusForeground
        {
            get { return _payStatusForeground; }
            set { _payStatusForeground = value; }
        }

        private Visibility _preVis;
        /// <summary>
        /// 预授权单号显示
        /// </summary>
        public Visibility PreVis
        {
            get { return _preVis; }
            set
            {
                _preVis = value;
                RaisePropertyChanged(() => PreVis);
            }
        }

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

        private Visibility _statusVis;
        /// <summary>
        /// 核销状态显示
        /// </summary>
        public Visibility StatusVis
        {
            get { return _statusVis; }
            set
            {
                _statusVis = value;
                RaisePropertyChanged(() => StatusVis);
                // Visible switches the status text to orange #FF7D00. Collapsed or Hidden switches
                // it back to #333333. The brush is rebuilt from the string on every assignment.
                if (_statusVis == Visibility.Visible)
                {
                    PayStatusForeground = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#FF7D00"));
                }
                else
                {
                    PayStatusForeground = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#333333"));
                }
            }
        }

        private RelayCommand _loadedCmd;
        /// <summary>
        /// Created on first read and reused after that. Assigning through the setter replaces it,
        /// and assigning null makes the next read build a new command. The other commands below
        /// follow the same pattern.
        /// </summary>
        public RelayCommand LoadedCmd
        {
            get
            {
                if (_loadedCmd == null)
                {
                    _loadedCmd = new RelayCommand(() =>
                    {
                        LoadedMethod();
                    });
                }
                return _loadedCmd;
            }
            set
            {
                _loadedCmd = value;
            }
        }

        private RelayCommand _unloadedCmd;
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
            set
            {
                _unloadedCmd = value;
            }
        }

        private RelayCommand _copyCmd;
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

        private RelayCommand _jumpPreCmd;
        public RelayCommand JumpPreCmd
        {
            get
            {
                if (_jumpPreCmd == null)
                {
                    _jumpPreCmd = new RelayCommand(() =>
                    {
                        JumpPreMethod();
                    });
                }
                return _jumpPreCmd;
            }
            set
            {
                _jumpPreCmd = value;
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
        /// Every field keeps its default value. Strings start as null, and every Visibility starts
        /// as Visible, because Visible is the zero value of that enum.
        /// </summary>
        public DetailControlViewModel()
        {
            
        }

        /// <summary>
        /// 视图打开方法
        /// </summary>
        private void LoadedMethod()
        {
            ViewModelLocator.Instance.MinorVM.BtnBackVis = Visibility.Visible;
            // PreVis defaults to Visible, so DetailCheck is set on every load unless the caller
            // collapses PreVis first. UnloadedMethod does not clear DetailCheck.
            if (PreVis == Visibility.Visible)
            {
                ViewModelLocator.Instance.DetailVM.DetailCheck = true;
            }
        }

        /// <summary>
        /// 视图关闭方法
        /// </summary>
        private void UnloadedMethod()
        {
            // Hides the back button that LoadedMethod showed. It leaves DetailCheck as it is.
            ViewModelLocator.Instance.MinorVM.BtnBackVis = Visibility.Collapsed;
        }

        /// <summary>
        /// 复制订单
        /// </summary>
        private void CopyMethod()
        {
            //流水订单
            System.Windows.Forms.Clipboard.SetText(TradeOrderNo);
            // Reached only if SetText accepted the order number. The WinForms clipboard throws for
            // a null or empty string, so TradeOrderNo must be filled before this command runs.
            MessageControlManager.Show("复制成功", GlobalData.MinorToken);
        }

        /// <summary>
        /// 退款方法
        /// </summary>
        private void RefundMethod()
        {
            // The refund page is opened first and then given the order number and a return
            // callback, and the minor window is closed last. When the refund panel invokes the
            // callback, it reopens the minor window on the Detail menu.
            ViewModelLocator.Instance.MainVM.OpenRefundPageMethod(true);

            RefundPageControlViewModel pvm = ViewModelLocator.Instance.RefundPageVM;
            pvm.OutTradeNumber = TradeOrderNo;
            pvm.OpenRefundPaenlMethod(() =>
            {
                ViewModelLocator.Instance.MainVM.OpenMinorWinMethod(MenuType.Detail);
            });
            ViewModelLocator.Instance.MinorVM.CloseMinorMethod();
        }

        /// <summary>
        /// 跳转预授权
        /// </summary>
        private void JumpPreMethod()
        {

            // Flags the pre-detail view on the detail view model before the query starts. Server
            // is copied from the login's interface before QueryDetailMethod, so the query receives
            // it.
            ViewModelLocator.Instance.DetailVM.PreDetailCheck = true;
            PreDetailQueryPageControlViewModel pvm = ViewModelLocator.Instance.PreDetailQueryVM;
            pvm.Server = ViewModelLocator.Instance.Login.ServerInterface;
            pvm.QueryDetailMethod(TradeOrderNo);
        }

        public void GetDetail(FlowingWaterDetail orderInfo)
        {
            // Keeps the reference for PrintMethod. A null argument is stored as null because of
            // the ?. guard. Only the exact text 预授权完成成功 (pre-authorization completed successfully)
            // is rewritten, to 支付成功 (payment successful); any other message stays as it is.
            singel_detail = orderInfo;
            if (singel_detail?.pay_status_msg == "预授权完成成功")
                singel_detail.pay_status_msg = "支付成功";
        }
        /// <summary>
        /// Set only by GetDetail. PrintMethod dereferences it without a check, so GetDetail must
        /// run with a non-null detail before printing.
        /// </summary>
        FlowingWaterDetail singel_detail;
        private void PrintMethod()
        {
            PrinterConfigBLL bll = new PrinterConfigBLL();

            // A config whose print_type equals PrinterType.Default stops with a prompt to set up a
            // printer. If Query returns null, the lifted comparison is false, so printing goes
            // ahead.
            if (bll.Query()?.print_type == (int)PrinterType.Default)
            {
                MessageControlManager.Show("请先设置打印机", GlobalData.MinorToken);
                return;
            }

            // Overwritten on the stored detail each time printing runs, before the detail is
            // handed to the printer.
            singel_detail.order_type = "1";

            // Prints in the Pay style and Manual mode whatever the pay status is, unlike the
            // status-filtered printing in HuabeiDetailControlViewModel.
            new PrintProvider().StartPrint(singel_detail, PreStyle.Pay, PrintMode.Manual);
        }
    }
}
