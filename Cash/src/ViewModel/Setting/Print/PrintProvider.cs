/*
 * Turns order trades and member trades into printed receipts. StartPrint and MemberStartPrint look
 * up a ticket template from settings and queue a worker. The worker prints one to three titled
 * copies, pausing between them, and marks the order as printed. Each copy builds a WPF template
 * window on the UI thread and fills it from the trade. A driver printer prints that window through
 * the Windows print queue. The other printer types read the window's text back and stream commands
 * over a socket, serial port, parallel port or driverless USB link, through fields that the
 * SendMsg helpers write to.
 */
using Cash.CashControls;
using Cash.Core.Database.BLL;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model.Enum;
using Cash.Model.Member;
using Cash.Model.PCModel;
using Cash.Service;
using Cash.Win;
using GalaSoft.MvvmLight.Threading;
using libUsbContorl;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Cash.Views.Setting.Print;
using Cash.Common.Global;
using Cash.Common;
using ThoughtWorks.QRCode.Codec;
using System.Threading;

namespace Cash.ViewModel.Setting.Print
{
    /// <summary>
    /// The connection fields, is_ticket80 and _isPrint belong to the instance, and each print
    /// overwrites them. The static lock covers only the setup in the two start methods, not the
    /// queued printing that follows.
    /// </summary>
    public class PrintProvider
    {
        /// <summary>
        /// This lock is static, so every PrintProvider serializes the checks and template lookup of
        /// StartPrint and MemberStartPrint. That includes the fresh instance that MemberAutoPrint
        /// creates.
        /// </summary>
        private static readonly object printlock = new object();
        /// <summary>
        /// Reprint flag, true when the stored order is already marked printed. InitTemplateData
        /// sets it for each copy; MemberStartPrint sets it once before its copies. Both template
        /// builders read it to show the reprint mark, and PrintData prints the mark when that
        /// element is visible.
        /// </summary>
        private bool _isPrint;
        /// <summary>
        /// Driverless USB link, created by the first UnDrive call and reused after that.
        /// SendData2USB writes through it, so it must exist and be linked to a port before any
        /// DriveFree send.
        /// </summary>
        private UsbOperation usbOperation;
        /// <summary>
        /// Set from the ticket width at the start of each copy. DividingLine and the layout of the
        /// pre-authorization amount read it.
        /// </summary>
        private bool is_ticket80;
        /// <summary>
        /// Serial port for receipt printing. SerialPortPrint builds and opens it, and its finally
        /// block disposes it and sets it back to null, so it exists only during one print.
        /// </summary>
        private SerialPort serialPort;
        /// <summary>
        /// Parallel port wrapper, created once and then opened and closed by every LptPrint(Window,
        /// ...) call.
        /// </summary>
        private LptPortPrint lpt;
        /// <summary>
        /// Socket for network receipts. NetworkPrint assigns it and closes it in its finally block;
        /// SendMsg and SendLineFeed write to it for the NetWork type.
        /// </summary>
        private Socket socket;

        #region 商家下单

        /// <summary> 开始打印 </summary> 
        public void StartPrint(FlowingWaterDetail data, PreStyle mode, PrintMode printMode)
        {
            // Null data prints nothing and never takes the lock.
            if (data == null)
            {
                return;
            }
            // The lock covers only the configuration checks and the template lookup. The queued
            // work runs after the lock is released, so copies of two different trades can print at
            // the same time.
            lock (printlock)
            {
                bool isPrint = true;
                // Only automatic prints check the print switch and the stored printed flag. A
                // manual print always goes on to the template, even for an order that is already
                // printed, and in that case the receipt carries the reprint mark.
                if (printMode == PrintMode.Auto)
                {
                    //根据配置判断当前是否需要自动打印
                    if (!IsPrint(mode))
                    {
                        return;
                    }
                    //查询订单当前打印状态，单定已打印则不执行
                    OrderModel oldOrder = new OrderInfoBLL().Query(data.out_trade_no);
                    // A missing order record counts as not yet printed.
                    if (oldOrder != null && oldOrder.is_print)
                    {
                        isPrint = false;
                    }
                }
                if (!isPrint)
                {
                    return;
                }
                TicketInfoModel ticket = new TicketConfigBLL().Query(mode);    //查询打印模板
                // Refund, encash and MemberRecharge receipts never carry the order QR code,
                // whatever the template says. The change is made on the queried template object
                // and is not written back here.
                if (mode == PreStyle.Refund || mode == PreStyle.encash || mode == PreStyle.MemberRecharge)
                {
                    ticket.is_qrcode = (int)QueryMethod.disable;
                }
                // ticket_count selects the copy plan. A value of 1 prints one receipt, and 2 or 3
                // print two or three titled copies. Any other value, such as 0 or 4, takes the
                // two-copy path but never marks the order printed.
                int count = ticket.ticket_count;
                ThreadPool.QueueUserWorkItem(obj =>
                {
                    // With a single copy, the order is marked printed only when PrintMethod
                    // reports success.
                    if (count == 1)
                    {
                        bool IsPrintRe = PrintMethod(data, ticket, 1);
                        if (IsPrintRe)
                        {
                            //更改订单状态
                            bool updatestu = new OrderInfoBLL().UpdateAgainPrint(data.out_trade_no);
                        }
                    }
                    else
                    {
                        // First copy of a multi-copy run. Its result is ignored: only the success
                        // of the last copy in the plan updates the order.
                        PrintMethod(data, ticket, 2, 1);
                        // Convert.ToInt32 turns ticket_time into a number of seconds between
                        // copies. For example, 5 sleeps 5000 ms, which blocks only this pool
                        // thread.
                        Thread.Sleep(Convert.ToInt32(ticket.ticket_time) * 1000);

                        // Second copy, which gets the customer-copy title (count 2, order 2).
                        bool status = PrintMethod(data, ticket, 2, 2);
                        if (count == 2)
                        {
                            if (status)
                            {
                                //更改订单状态
                                bool updatestu = new OrderInfoBLL().UpdateAgainPrint(data.out_trade_no);
                            }
                        }
                        // With a count of 3 the worker waits again and prints a finance copy, and
                        // the order is marked only if this third copy succeeds. Example:
                        // ticket_count 3 with ticket_time 2 gives merchant copy, 2 s pause,
                        // customer copy, 2 s pause, finance copy.
                        if (count == 3)
                        {
                            Thread.Sleep(Convert.ToInt32(ticket.ticket_time) * 1000);
                            bool StatusPrint = PrintMethod(data, ticket, 3, 2);
                            if (StatusPrint)
                            {
                                //更改订单状态
                                bool updatestu = new OrderInfoBLL().UpdateAgainPrint(data.out_trade_no);
                            }
                        }
                    }
                });
            }
        }
        #endregion

        #region 会员

        /// <summary> 开始打印 </summary> 
        public void MemberStartPrint(MemberTradeDetailModel data, PreStyle mode)
        {
            // Null data prints nothing.
            if (data == null)
            {
                return;
            }
            lock (printlock)
            {
                // isPrint is fixed at true, so member receipts have no print switch and no
                // already-printed check. The stored flag only decides the reprint mark.
                bool isPrint = true;
                if (!isPrint)
                {
                    return;
                }
                // Member receipts use the same ticket configuration as order receipts, looked up
                // by the PreStyle passed in.
                TicketInfoModel ticket = new TicketConfigBLL().Query(mode);    //查询打印模板
                // Member recharge receipts take the merchant-name override and the QR settings
                // from the refund template. Editing the refund template therefore also changes
                // recharge receipts.
                if (mode == PreStyle.MemberRecharge)
                {
                    TicketInfoModel defaultPrint = new TicketConfigBLL().Query(PreStyle.Refund);
                    ticket.merchant_custom = defaultPrint.merchant_custom;
                    ticket.merchant_custom_name = defaultPrint.merchant_custom_name;
                    ticket.is_qrcode = defaultPrint.is_qrcode;
                    ticket.qrcode_width = defaultPrint.qrcode_width;
                }
                // A count of 1 or less prints one receipt titled as a sale slip. A count of 2
                // prints the customer copy and then the merchant copy. A count of 3 or more adds a
                // finance copy after a further pause.
                int count = ticket.ticket_count;
                ThreadPool.QueueUserWorkItem(obj =>
                {
                    // The stored order is read once on the pool thread, before any copy. _isPrint
                    // keeps that value for every copy of this run, even after the first copy has
                    // marked the order printed.
                    OrderModel oldOrder = new OrderInfoBLL().Query(data.member_trade_no);
                    if (count >= 2)
                    {
                        _isPrint = oldOrder != null && oldOrder.is_print;
                        // Unlike order receipts, every successful member copy marks the order
                        // printed, not only the last one.
                        bool IsPrintRe = MemberPrintMethod(data, ticket, 2, 1);
                        if (IsPrintRe)
                        {
                            //更改订单状态
                            bool updatestu = new OrderInfoBLL().UpdateAgainPrint(data.member_trade_no);
                        }
                        // Pause between copies, in seconds taken from ticket_time.
                        Thread.Sleep(Convert.ToInt32(ticket.ticket_time) * 1000);
                        bool status = MemberPrintMethod(data, ticket, 2, 2);
                        if (status)
                        {
                            //更改订单状态
                            bool updatestu = new OrderInfoBLL().UpdateAgainPrint(data.member_trade_no);
                        }
                    }
                    else
                    {
                        _isPrint = oldOrder != null && oldOrder.is_print;
                        bool IsPrintRe = MemberPrintMethod(data, ticket, 1);
                        if (IsPrintRe)
                        {
                            //更改订单状态
                            bool updatestu = new OrderInfoBLL().UpdateAgainPrint(data.member_trade_no);
                        }
                    }
                    // This check runs after both branches. Only a count of 3 or more reaches it
                    // with a third copy to print, which gets the finance title.
                    if (count >= 3)
                    {
                        Thread.Sleep(Convert.ToInt32(ticket.ticket_time) * 1000);
                        bool StatusPrint = MemberPrintMethod(data, ticket, 3, 2);
                        if (StatusPrint)
                        {
                            //更改订单状态
                            bool updatestu = new OrderInfoBLL().UpdateAgainPrint(data.member_trade_no);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Fetches a member trade from the server by its number and prints it. The server call and
        /// the parsing run off the UI thread behind a loading dialog. Printing is then handed back
        /// to the UI thread on a new PrintProvider.
        /// </summary>
        public void MemberAutoPrint(string trade_no, PreStyle mode = PreStyle.MemberBalance)
        {
            // If Query returns null, the null-conditional comparison becomes null == 0, which is
            // false, so printing goes on. Only a stored type of Default stops it.
            PrinterConfigModel param = new PrinterConfigBLL().Query();
            // No printer set up reads as type 0 (none), as an explicit "none" does: no receipt.
            if (param?.print_type == (int)PrinterType.Default)
            {
                return;
            }

            // The server interface is read on the calling thread, before the background task
            // starts.
            var server = ViewModelLocator.Instance.Login.ServerInterface;
            var dialog = LoadingControlManager.Show(GlobalData.MinorToken);
            TaskExHelper.Run(() =>
            {
                string memberSettle = server.MemberTradeDetailedQuery(trade_no);
                // The loading dialog is closed as soon as the server answers, before the answer is
                // checked, so no failure path below leaves the dialog open.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    dialog.Close();
                });
                // Each failure ends the same way, with one log line and no receipt: an empty
                // reply, a reply that ResponseCheck rejects or throws on, or trade_data that does
                // not deserialize.
                if (string.IsNullOrEmpty(memberSettle))
                {
                    Log4NetManager.WriteLog(trade_no + "打印失败，获取订单详情失败");
                    return;
                }

                MemberTradeDetailResultModel result = null;
                try
                {
                    // ResponseCheck turns the raw reply into a result model. If it throws, the
                    // exception is logged and result stays null, which the next check treats as
                    // failure.
                    result = RequestHelper.ResponseCheck<MemberTradeDetailResultModel>(memberSettle);
                }
                catch (Exception e)
                {
                    Log4NetManager.ErrorLog("订单详情数据解析异常", e);
                }

                if (result == null)
                {
                    Log4NetManager.WriteLog(trade_no + "打印失败，获取订单详情失败");
                    return;
                }

                MemberTradeDetailModel info = null;
                try
                {
                    // The trade itself is a JSON string inside the result, so it is deserialized
                    // in a second step.
                    info = JsonConvert.DeserializeObject<MemberTradeDetailModel>(result.trade_data);
                }
                catch (Exception e)
                {
                    Log4NetManager.ErrorLog("订单详情数据解析异常", e);
                }
                if (info == null)
                {
                    Log4NetManager.WriteLog(trade_no + "打印失败，获取订单详情失败");
                    return;
                }
                // MemberStartPrint runs on the UI thread and queues its own worker, so this task
                // ends right after the hand-off. The fresh PrintProvider keeps the connection
                // fields of this print apart from the current instance.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    var _printProvider = new PrintProvider();
                    _printProvider.MemberStartPrint(info, mode);
                });
            });
        }

        #endregion

        /// <summary>
        /// Maps a receipt style to the pay-configuration switch that controls automatic printing.
        /// Pay, agent_order and MemberBalance use receivable_printer, Refund uses refund_printer,
        /// and every other style uses pre_print. The configuration is read again on each call.
        /// </summary>
        public bool IsPrint(PreStyle preStyle)
        {
            PayConfigModel payConfig = new PayMentBLL().Query();
            if (preStyle == PreStyle.Pay)
            {
                return payConfig.receivable_printer;
            }
            else if (preStyle == PreStyle.Refund)
            {
                return payConfig.refund_printer;
            }
            else if (preStyle == PreStyle.agent_order)
            {
                return payConfig.receivable_printer;
            }
            else if (preStyle == PreStyle.MemberBalance)
            {
                return payConfig.receivable_printer;
            }

            return payConfig.pre_print;
        }

        /// <summary> 打印方法 </summary>    
        private bool PrintMethod(FlowingWaterDetail data, TicketInfoModel ticket, int count = 1, int order = 1)
        {
            // Sets the dividing-line width for this copy before any command is sent.
            is_ticket80 = ticket.ticket_print_width == (int)PrintPanelWidth.mm80;
            bool status = false;  //打印机状态
            #region WPF构建小票
            try
            {
                // The template is a WPF window, so it is built and printed inside
                // Dispatcher.Invoke. The pool thread blocks until the UI work ends, which is why
                // status holds the real result after the call. An exception thrown on the UI
                // thread comes back through Invoke into the catch below and leaves status false.
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    // The default printer is read for each copy, so a configuration change takes
                    // effect from the next copy.
                    PrinterConfigModel printer = new PrinterConfigBLL().GetDefaultPrinter();    //查询出默认打印机
                    #region 小票模板
                    PrintTemplate printTemp = new PrintTemplate();
                    // Copy titles work as follows. Count 1 is a sale slip. Count 2 gives the
                    // merchant copy for order 1 and the customer copy for order 2. Count 3 is the
                    // finance copy, and any other value falls back to a sale slip.
                    if (count == 1)
                    {
                        printTemp.TicketTitle.Text = "签购单";

                    }
                    else if (count == 2)
                    {
                        if (order == 1)
                        {
                            printTemp.TicketTitle.Text = "商户存根";
                        }
                        else
                        {
                            printTemp.TicketTitle.Text = "客户存根";
                        }
                    }
                    else if (count == 3)
                    {
                        printTemp.TicketTitle.Text = "财务存根";
                    }
                    else
                    {
                        printTemp.TicketTitle.Text = "签购单";
                    }
                    // InitTemplateData may close this window and return a rebuilt one, so the
                    // returned reference replaces printTemp.
                    printTemp = InitTemplateData(printTemp, data, ticket);   //初始化模板数据 
                    #endregion
                    #region 打印
                    // A driver printer prints the rendered window through the Windows print queue.
                    // The other types read the template's text fields and send commands over their
                    // own connection.
                    if (printer.print_type == (int)PrinterType.USB)
                    {
                        // The default printer is read a second time here to get its queue name.
                        PrinterConfigModel pmodele = new PrinterConfigBLL().GetDefaultPrinter();
                        status = USBPrintPayData(printTemp, "交易信息", pmodele.print_name);
                    }
                    else
                    {
                        // A type without a case here leaves status false and prints nothing.
                        switch ((PrinterType)printer.print_type)
                        {
                            case PrinterType.NetWork: //网络
                                status = NetworkPrint(printTemp, printer, ticket);
                                break;
                            case PrinterType.SeriapPort: //串口
                                status = SerialPortPrint(printTemp, printer, ticket);
                                break;
                            case PrinterType.LPT://并口
                                status = LptPrint(printTemp, printer, ticket);
                                break;
                            case PrinterType.DriveFree:    //无驱打印
                                status = UnDrive(printTemp, printer, ticket);
                                break;
                            default:
                                break;
                        }
                        printTemp.Close();  //关闭模板窗口，USB打印由USBPrintPayData关闭
                    }
                    #endregion
                }));
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog("打印失败", ex);
            }
            #endregion
            return status;
        }

        /// <summary>
        /// Works like PrintMethod, but for member trades. It uses MemberPrintTemplate and
        /// MemberInitTemplateData, which also receives the copy numbers.
        /// </summary>
        private bool MemberPrintMethod(MemberTradeDetailModel data, TicketInfoModel ticket, int count = 1, int order = 1)
        {
            is_ticket80 = ticket.ticket_print_width == (int)PrintPanelWidth.mm80;
            bool status = false;  //打印机状态
            #region WPF构建小票
            try
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    PrinterConfigModel printer = new PrinterConfigBLL().GetDefaultPrinter();    //查询出默认打印机
                    #region 小票模板
                    MemberPrintTemplate printTemp = new MemberPrintTemplate();
                    // Member copy titles put the customer copy first (count 2, order 1) and the
                    // merchant copy second, the reverse of order receipts.
                    if (count == 1)
                    {
                        printTemp.TicketTitle.Text = "签购单(会员)";

                    }
                    else if (count == 2)
                    {
                        if (order == 1)
                        {
                            printTemp.TicketTitle.Text = "客户存根(会员)";
                        }
                        else
                        {
                            printTemp.TicketTitle.Text = "商户存根(会员)";
                        }
                    }
                    else if (count == 3)
                    {
                        printTemp.TicketTitle.Text = "财务存根(会员)";
                    }
                    else
                    {
                        printTemp.TicketTitle.Text = "签购单(会员)";
                    }
                    printTemp = MemberInitTemplateData(printTemp, data, ticket, count, order);   //初始化模板数据 
                    #endregion
                    #region 打印
                    if (printer.print_type == (int)PrinterType.USB)
                    {
                        PrinterConfigModel pmodele = new PrinterConfigBLL().GetDefaultPrinter();
                        status = USBPrintPayData(printTemp, "交易信息(会员)", pmodele.print_name);
                    }
                    else
                    {
                        switch ((PrinterType)printer.print_type)
                        {
                            case PrinterType.NetWork: //网络
                                status = NetworkPrint(printTemp, printer, ticket);
                                break;
                            case PrinterType.SeriapPort: //串口
                                status = SerialPortPrint(printTemp, printer, ticket);
                                break;
                            case PrinterType.LPT://并口
                                status = LptPrint(printTemp, printer, ticket);
                                break;
                            case PrinterType.DriveFree:    //无驱打印
                                status = UnDrive(printTemp, printer, ticket);
                                break;
                            default:
                                break;
                        }
                        printTemp.Close();  //关闭模板窗口，USB打印由USBPrintPayData关闭
                    }
                    #endregion
                }));
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog("打印失败", ex);
            }
            #endregion
            return status;
        }

        /// <summary> 初始化打印资料 </summary>
        private PrintTemplate InitTemplateData(PrintTemplate printTemp, FlowingWaterDetail data, TicketInfoModel ticket, bool firstIn = true)
        {
            // Fills an order template from a trade and returns it hidden, ready to print. Null
            // data returns the template untouched, and firstIn limits the layout rebuild at the
            // end to one. A failure inside the try is logged and leaves the template partly
            // filled, but it is still shown, measured and returned.
            if (data == null)
            {
                return printTemp;
            }
            printTemp.againPrint.Visibility = Visibility.Hidden;
            try
            {
                // The stored order decides both the reprint mark and whether a new record must be
                // inserted.
                OrderModel oldOrder = new OrderInfoBLL().Query(data.out_trade_no);
                _isPrint = oldOrder != null && oldOrder.is_print;
                #region 订单类型
                // Window widths are in device-independent pixels: 190 for 58 mm paper and 280
                // otherwise. The stack panel is 16 narrower, so 280 gives 264.
                if (ticket.ticket_print_width == (int)PrintPanelWidth.mm58)
                {
                    printTemp.Width = 190;
                    Grid.SetColumnSpan(printTemp.PrePayFinishText, 1);
                }
                else
                {
                    Grid.SetColumnSpan(printTemp.PrePayFinishText, 2);
                    printTemp.Width = 280;
                }
                printTemp.PrintTemplateStackPanel.Width = printTemp.Width - 16;
                // This is the first time the trade is seen, so a record is stored with is_print
                // false; a later UpdateAgainPrint then has a row to mark. The pay status sets its
                // order type: success gives a pay flow, refund or reverse gives a refund flow, and
                // anything else stays Normal.
                if (oldOrder == null || string.IsNullOrEmpty(oldOrder.out_trade_no))
                {
                    int ordertype = (int)OrderType.Normal;
                    if (data.pay_status_code == ((int)PayFlowingStatus.Success).ToString())
                    {
                        printTemp.TradeTimeText.Text = "支付时间";
                        ordertype = (int)OrderType.Normal_pay_flowWater;
                    }
                    else if (data.pay_status_code == ((int)PayFlowingStatus.Refund).ToString() || data.pay_status_code == ((int)PayFlowingStatus.Reverse).ToString())
                    {
                        printTemp.TradeTimeText.Text = "退款时间";
                        ordertype = (int)OrderType.Normal_refund_flowWater;
                    }
                    else
                    {
                        printTemp.TradeTimeText.Text = "交易时间";
                    }
                    OrderModel newOrder = new OrderModel();
                    newOrder.out_trade_no = data.out_trade_no;
                    newOrder.terminal_trace = data.terminal_trace;
                    newOrder.terminal_time = data.terminal_time;
                    newOrder.order_type = ordertype;
                    newOrder.is_print = false;
                    new OrderInfoBLL().Insert(newOrder);
                }
                if (_isPrint)
                {
                    printTemp.againPrint.Visibility = Visibility.Visible;
                }
                #endregion
                #region 商户信息是否自定义
                // The merchant name defaults to the logged-in merchant, or to empty text when
                // nobody is logged in. An enabled custom name replaces it, and an enabled but
                // empty custom name falls back to the trade's own merchant name.
                if (GlobalData.loginInfo != null)
                {
                    printTemp.TicketTemplateMchName.Text = GlobalData.loginInfo.merchant_name;
                }
                else
                {
                    printTemp.TicketTemplateMchName.Text = "";
                }
                if (ticket.merchant_custom == (int)QueryMethod.enable)
                {
                    if (string.IsNullOrEmpty(ticket.merchant_custom_name))
                    {
                        printTemp.TicketTemplateMchName.Text = data.merchant_name;
                    }
                    else
                    {
                        printTemp.TicketTemplateMchName.Text = ticket.merchant_custom_name;
                    }
                }
                #endregion
                #region 初始化数据不能为空数据，显示默认数据流水数据
                printTemp.TicketTemplateMchNo.Text = data.merchant_no;
                printTemp.TicketTemplateTerminalNo.Text = data.terminal_no;
                // 交易类型
                if (!string.IsNullOrEmpty(data.pay_type_msg))
                {
                    printTemp.TicketTemplatePayType.Text = data.pay_type_msg;
                }
                else
                {
                    // When the server sends no message, Command helpers map the pay type and the
                    // status from their codes.
                    printTemp.TicketTemplatePayType.Text = Command.RetyrnPayType(data.pay_type);
                }
                // 支付状态            
                if (!string.IsNullOrEmpty(data.pay_status_msg))
                {
                    // A status code of "1" with a message longer than 20 characters is replaced by
                    // the fixed success text. Shorter messages print as given.
                    if ("1".Equals(data.pay_status_code) && data.pay_status_msg.Length > 20)
                    {
                        printTemp.trade_state.Text = "支付成功";
                    }
                    else
                    {
                        printTemp.trade_state.Text = data.pay_status_msg;
                    }
                }
                else
                {
                    printTemp.trade_state.Text = Command.RetyrnStatus(data.pay_status_code);
                }
                // 支付时间
                if (!string.IsNullOrEmpty(data.end_time))
                {
                    // Without an end time, the receipt shows the current date from
                    // Command.GetDate.
                    printTemp.TradeTime.Text = Command.DateFormatStr(data.end_time);
                }
                else
                {
                    printTemp.TradeTime.Text = Command.GetDate();
                }
                // The cash and discount rows start hidden. They appear only for a successful trade
                // whose balance differs from total_fee.
                printTemp.CashPanel.Visibility = Visibility.Hidden;
                printTemp.discountPanel.Visibility = Visibility.Hidden;

                if (data.pay_status_code == ((int)PayFlowingStatus.Success).ToString() && !string.IsNullOrEmpty(data.balance) && data.balance != data.total_fee)
                {
                    printTemp.discountPanel.Visibility = Visibility.Visible;
                    printTemp.CashPanel.Visibility = Visibility.Visible;
                    printTemp.discountMoney.Text = ((Convert.ToDouble(data.total_fee) - Convert.ToDouble(data.balance)) / 100).ToString();
                    printTemp.balanceMoney.Text = ((Convert.ToDouble(data.balance)) / 100).ToString();
                    printTemp.total_fee.Text = ((Convert.ToDouble(data.total_fee)) / 100).ToString();
                }
                //备注信息            
                if (!string.IsNullOrEmpty(data.attach))
                {
                    printTemp.TicketTemplateAttach.Visibility = Visibility.Visible;
                    printTemp.TicketTemplateAttachText.Text = data.attach;
                }
                else
                {
                    printTemp.TicketTemplateAttach.Visibility = Visibility.Hidden;
                }
                //预授权相关信息
                printTemp.divPrePay.Visibility = Visibility.Hidden;
                printTemp.divPrePayDetail.Visibility = Visibility.Hidden;
                #region 订单类型
                // Pay-flow receipts show the paid amount in balanceMoney. The refund negation
                // reaches the receipt only when balance is empty. For example, total_fee "1000"
                // with a refund status and no balance prints -10, while a non-empty balance is
                // printed as given.
                if (data.order_type == ((int)OrderType.Normal_pay_flowWater).ToString())//支付流水
                {
                    printTemp.TradeTimeText.Text = "支付时间";
                    printTemp.balancePanel.Visibility = Visibility.Visible;
                    printTemp.PrePayText.Visibility = Visibility.Hidden;
                    printTemp.PrePayFinishText.Visibility = Visibility.Hidden;
                    printTemp.PrePayRefundText.Visibility = Visibility.Hidden;
                    if (!string.IsNullOrEmpty(data.total_fee))
                    {
                        int totalFee = int.Parse(data.total_fee);
                        // When the status code is empty, a non-empty out_refund_no marks the trade
                        // as a refund instead.
                        if (!string.IsNullOrEmpty(data.pay_status_code))
                        {
                            if (data.pay_status_code == ((int)PayFlowingStatus.Refund).ToString() || data.pay_status_code == ((int)PayFlowingStatus.Reverse).ToString())  //支付完成后故接收到退款单 实收总金额为负
                            {
                                if (!string.IsNullOrEmpty(data.balance))
                                {
                                    totalFee = int.Parse(data.balance);
                                }
                                if (totalFee > 0)
                                {
                                    totalFee = -totalFee;
                                }
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(data.out_refund_no)) //支付完成后故接收到退款单 实收总金额为负
                            {
                                if (!string.IsNullOrEmpty(data.balance))
                                {
                                    totalFee = int.Parse(data.balance);
                                }
                                if (totalFee > 0)
                                {
                                    totalFee = -totalFee;
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(data.balance))
                        {
                            printTemp.balanceMoney.Text = (double.Parse(data.balance) / 100).ToString();
                        }
                        else
                        {
                            printTemp.balanceMoney.Text = (totalFee / 100d).ToString();
                        }
                    }
                    printTemp.TradeNum.Text = data.out_trade_no;
                    //备注信息
                    if (!string.IsNullOrEmpty(data.attach))
                    {
                        printTemp.TicketTemplateAttach.Visibility = Visibility.Visible;
                        printTemp.TicketTemplateAttachText.Text = data.attach;
                    }
                    else
                    {
                        printTemp.TicketTemplateAttach.Visibility = Visibility.Hidden;
                    }
                }
                else if (data.order_type == ((int)OrderType.Normal_refund_flowWater).ToString())//退款流水
                {
                    // Refund-flow receipts relabel the balance row as the refund amount and always
                    // print the negated figure. For example, total_fee "1000", balance "600" and a
                    // refund status give -6. An amount that is already negative is kept as it is.
                    printTemp.TradeTimeText.Text = "退款时间";
                    printTemp.balancePanel.Visibility = Visibility.Visible;
                    printTemp.balancePanel.Text = "退款金额";
                    printTemp.PrePayText.Visibility = Visibility.Hidden;
                    printTemp.PrePayFinishText.Visibility = Visibility.Hidden;
                    printTemp.PrePayRefundText.Visibility = Visibility.Hidden;
                    if (!string.IsNullOrEmpty(data.total_fee))
                    {
                        int totalFee = int.Parse(data.total_fee);
                        if (!string.IsNullOrEmpty(data.pay_status_code))
                        {
                            if (data.pay_status_code == ((int)PayFlowingStatus.Refund).ToString() || data.pay_status_code == ((int)PayFlowingStatus.Reverse).ToString())  //支付完成后故接收到退款单 实收总金额为负
                            {
                                if (!string.IsNullOrEmpty(data.balance))
                                {
                                    totalFee = int.Parse(data.balance);
                                }
                                if (totalFee > 0)
                                {
                                    totalFee = -totalFee;
                                }
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(data.out_refund_no)) //支付完成后故接收到退款单 实收总金额为负
                            {
                                if (!string.IsNullOrEmpty(data.balance))
                                {
                                    totalFee = int.Parse(data.balance);
                                }
                                if (totalFee > 0)
                                {
                                    totalFee = -totalFee;
                                }
                            }
                        }

                        printTemp.balanceMoney.Text = (totalFee / 100d).ToString();
                    }
                    printTemp.TradeNum.Text = data.out_trade_no;
                }
                else if (data.order_type == ((int)OrderType.PrePay).ToString())//预授权订单
                {
                    // Pre-authorization receipts hide the ordinary amount rows. Depending on the
                    // status (frozen, completed, cancelled or completion reversed), they show up
                    // to three amounts.
                    printTemp.divPrePay.Visibility = Visibility.Visible;
                    if (data.pay_status_code == ((int)PayFlowingStatus.Success).ToString() || data.pay_status_code == ((int)PayFlowingStatus.LimitingSingle).ToString())//支付成功或冻结金额
                    {
                        printTemp.TradeTimeText.Text = "支付时间";
                        //备注信息
                        if (!string.IsNullOrEmpty(data.attach))
                        {
                            printTemp.TicketTemplateAttach.Visibility = Visibility.Visible;
                            printTemp.TicketTemplateAttachText.Text = data.attach;
                        }
                        else
                        {
                            printTemp.TicketTemplateAttach.Visibility = Visibility.Hidden;
                        }
                    }
                    else if (data.pay_status_code == ((int)PayFlowingStatus.Refund).ToString() || data.pay_status_code == ((int)PayFlowingStatus.Reverse).ToString())  //退款
                    {
                        printTemp.TradeTimeText.Text = "退款时间";
                    }
                    else//未支付
                    {
                        printTemp.TradeTimeText.Text = "交易时间";
                    }
                    printTemp.CashPanel.Visibility = Visibility.Hidden;
                    printTemp.discountPanel.Visibility = Visibility.Hidden;
                    printTemp.balancePanel.Visibility = Visibility.Hidden;
                    printTemp.PrePayText.Visibility = Visibility.Hidden;
                    printTemp.PrePayFinishText.Visibility = Visibility.Hidden;
                    printTemp.PrePayRefundText.Visibility = Visibility.Hidden;
                    // A frozen amount shows order_amount, or total_fee when order_amount is empty.
                    if (data.pay_status_code == ((int)PayFlowingStatus.LimitingSingle).ToString())//冻结金额
                    {
                        printTemp.PrePayFinishText.Visibility = Visibility.Visible;
                        printTemp.PrePayFinishText.Text = "预授权金额";
                        if (!string.IsNullOrEmpty(data.order_amount))
                        {
                            printTemp.PrePayFinishMoney.Text = (double.Parse(data.order_amount) / 100).ToString();
                        }
                        else
                        {
                            printTemp.PrePayFinishMoney.Text = (double.Parse(data.total_fee) / 100).ToString();
                        }
                    }
                    else if (data.pay_status_code == ((int)PayFlowingStatus.Success).ToString())//支付
                    {
                        // A completion shows the frozen amount, the completed amount and their
                        // difference. For example, order_amount "10000" and final_amount "8000"
                        // give 100, 80 and a returned amount of 20. Both values must be numeric,
                        // because int.Parse throws on an empty value and that ends the setup
                        // through the catch.
                        printTemp.divPrePayDetail.Visibility = Visibility.Visible;
                        printTemp.PrePayText.Visibility = Visibility.Visible;
                        printTemp.PrePayFinishText.Visibility = Visibility.Visible;
                        printTemp.PrePayRefundText.Visibility = Visibility.Visible;
                        if (!string.IsNullOrEmpty(data.order_amount))
                        {
                            printTemp.PrePayText.Text = "预授权金额";
                            printTemp.PrePayMoney.Text = (double.Parse(data.order_amount) / 100).ToString();
                        }
                        if (!string.IsNullOrEmpty(data.final_amount))
                        {
                            printTemp.PrePayFinishText.Text = "预授权完成金额";
                            printTemp.PrePayFinishMoney.Text = (double.Parse(data.final_amount) / 100).ToString();
                            printTemp.divPrePay.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            printTemp.divPrePay.Visibility = Visibility.Hidden;
                        }
                        int rufundMoney = int.Parse(data.order_amount) - int.Parse(data.final_amount);
                        printTemp.PrePayRefundText.Text = "退还金额";
                        printTemp.PrePayRefundMoney.Text = (double.Parse(rufundMoney.ToString()) / 100).ToString();

                    }
                    else if (data.pay_status_code == ((int)PayFlowingStatus.Refund).ToString())//冻结金额撤销
                    {
                        // A cancelled freeze prints the negated order_amount. Without an
                        // order_amount, the amount row keeps its template text.
                        printTemp.PrePayFinishText.Visibility = Visibility.Visible;
                        printTemp.PrePayFinishText.Text = "预授权撤销金额";
                        if (!string.IsNullOrEmpty(data.order_amount))
                        {
                            int rufundMoney = int.Parse(data.order_amount);
                            if (rufundMoney > 0)
                            {
                                rufundMoney = -rufundMoney;
                            }
                            printTemp.PrePayFinishMoney.Text = (double.Parse(rufundMoney.ToString()) / 100).ToString();
                        }
                    }
                    else if (data.pay_status_code == ((int)PayFlowingStatus.Reverse).ToString())//已支付撤销
                    {
                        // A reversed completion prints the negated final_amount, or the negated
                        // refund_fee when final_amount is empty.
                        printTemp.PrePayFinishText.Visibility = Visibility.Visible;
                        printTemp.PrePayFinishText.Text = "预授权完成撤销金额";
                        int refundfee;
                        if (!string.IsNullOrEmpty(data.final_amount))
                        {
                            refundfee = int.Parse(data.final_amount);
                        }
                        else
                        {
                            refundfee = int.Parse(data.refund_fee);
                        }
                        if (refundfee > 0)
                        {
                            refundfee = -refundfee;
                        }
                        printTemp.PrePayFinishMoney.Text = (double.Parse(refundfee.ToString()) / 100).ToString();
                    }
                    printTemp.TradeNum.Text = data.out_trade_no;
                }
                else
                {
                    // Other order types show the cash row with order_amount, replaced by balance
                    // for a successful trade. For example, order_amount "1200" with balance "1000"
                    // and a success status prints 10.
                    printTemp.CashPanel.Visibility = Visibility.Visible;
                    printTemp.PrePayText.Visibility = Visibility.Hidden;
                    printTemp.PrePayFinishText.Visibility = Visibility.Hidden;
                    printTemp.PrePayRefundText.Visibility = Visibility.Hidden;
                    printTemp.TradeTimeText.Text = "交易时间";
                    if (!string.IsNullOrEmpty(data.order_amount))
                    {
                        int order_amount = int.Parse(data.order_amount);

                        if (data.pay_status_code == ((int)PayFlowingStatus.Success).ToString() && !string.IsNullOrEmpty(data.balance))
                        {
                            order_amount = int.Parse(data.balance);
                        }
                        printTemp.total_fee.Text = (order_amount / 100d).ToString();
                    }
                }
                #endregion
                #endregion
                // The order QR code stays hidden unless the template enables it. It is drawn only
                // when the trade has an out_trade_no.
                printTemp.IsShowQrCode.Visibility = Visibility.Hidden;
                //二维码
                #region 格式化属性值
                if (ticket.is_qrcode == (int)QueryMethod.enable)
                {
                    printTemp.IsShowQrCode.Visibility = Visibility.Visible;
                    if (!string.IsNullOrEmpty(data.out_trade_no))
                    {
                        //生成二维码支持自定义尺寸
                        double imgsize = 0;
                        // A custom size is used only when qrcode_width parses to a value from 70
                        // through 150. Any other value keeps the size from the template layout.
                        if (double.TryParse(ticket.qrcode_width, out imgsize))
                        {
                            if (imgsize >= 70 && imgsize <= 150)
                            {

                                printTemp.QrCodeImg.Height = imgsize;
                                printTemp.QrCodeImg.Width = imgsize;
                            }
                        }
                        // CreateQrCode also saves the bitmap to GlobalData.PRINT_QRCODE,
                        // overwriting the previous file.
                        Bitmap bmp = CreateQrCode(data.out_trade_no);
                        printTemp.QrCodeImg.Source = ImageHelper.BitmapToBitmapImage(bmp);
                    }
                }
                else
                {
                    printTemp.IsShowQrCode.Visibility = Visibility.Hidden;
                }
                //字体包
                printTemp.lbl.FontSize = PrintHelper.GetFontSizeByEnumValue(ticket.body_font);
                // Each section uses the body font unless its own switch is on.
                // GetFontSizeByEnumValue maps the stored font choice to a WPF font size.
                if (ticket.is_pay_status_font)
                {
                    printTemp.trade_state.FontSize = PrintHelper.GetFontSizeByEnumValue(ticket.pay_status_font);
                }
                else
                {
                    printTemp.trade_state.FontSize = printTemp.lbl.FontSize;
                }
                if (ticket.is_money_font)
                {
                    printTemp.balanceMoney.FontSize = PrintHelper.GetFontSizeByEnumValue(ticket.money_font);
                }
                else
                {
                    printTemp.balanceMoney.FontSize = printTemp.lbl.FontSize;
                }
                if (ticket.is_remark_font)
                {
                    printTemp.TicketTemplateAttachText.FontSize = PrintHelper.GetFontSizeByEnumValue(ticket.remark_font);
                }
                else
                {
                    printTemp.TicketTemplateAttachText.FontSize = printTemp.lbl.FontSize;
                }
                //头部信息
                if (ticket.is_header && !string.IsNullOrEmpty(ticket.header_content))
                {
                    printTemp.TicketTemplateHeaderText.Visibility = Visibility.Visible;
                    printTemp.TicketTemplateHeaderText.Text = ticket.header_content;
                }
                else
                {
                    printTemp.TicketTemplateHeaderText.Visibility = Visibility.Hidden;
                }
                // When enabled, the merchant QR code always shows its title. Its image is drawn
                // only for non-empty content, with the same 70 to 150 size rule.
                if (ticket.is_merchant_qrcode)
                {
                    printTemp.IsShowMerchantQrCode.Visibility = Visibility.Visible;
                    printTemp.MerchantQrCode_Title.Text = ticket.merchant_qrcode_title;
                    //生成二维码支持自定义尺寸
                    if (!string.IsNullOrEmpty(ticket.merchant_qrcode_content))
                    {
                        if (ticket.merchant_qrcode_width >= 70 && ticket.merchant_qrcode_width <= 150)
                        {
                            printTemp.MerchantQrCodeImg.Height = ticket.merchant_qrcode_width;
                            printTemp.MerchantQrCodeImg.Width = ticket.merchant_qrcode_width;
                        }
                        Bitmap merchantBmp = CreateQrCode(ticket.merchant_qrcode_content);
                        printTemp.MerchantQrCodeImg.Source = ImageHelper.BitmapToBitmapImage(merchantBmp);
                    }
                }
                else
                {
                    printTemp.IsShowMerchantQrCode.Visibility = Visibility.Hidden;
                }
                // 是否显示条目
                printTemp.TicketTemplateMchName.Visibility = ticket.is_print_merchant_name ? Visibility.Visible : Visibility.Collapsed;
                // Info rows use Collapsed rather than Hidden, so rows that are switched off take
                // no space in the layout.
                printTemp.TicketTemplateMchNo.Visibility = ticket.is_print_merchant_no ? Visibility.Visible : Visibility.Collapsed;
                printTemp.TicketTemplatePayType.Visibility = ticket.is_print_busness_type ? Visibility.Visible : Visibility.Collapsed;
                printTemp.TicketTemplateTerminalNo.Visibility = ticket.is_print_terminal_no ? Visibility.Visible : Visibility.Collapsed;
                //终端昵称不显示
                printTemp.TicketTemplateTerminalNick.Visibility = Visibility.Hidden;
                printTemp.TicketTemplateTerminalNick_Lab.Visibility = Visibility.Hidden;

                // The cashier row needs both the switch and a non-empty operator name.
                if (!string.IsNullOrEmpty(data.operator_name) && ticket.is_print_cashier)
                {
                    printTemp.ShowCashier.Visibility = Visibility.Visible;
                    printTemp.CashierName.Text = data.operator_name;
                }
                else
                {
                    printTemp.ShowCashier.Visibility = Visibility.Hidden;
                }

                if (printTemp.TicketTemplateMchName.Visibility == Visibility.Collapsed
                    && printTemp.TicketTemplateMchNo.Visibility == Visibility.Collapsed
                    && printTemp.TicketTemplatePayType.Visibility == Visibility.Collapsed
                    && printTemp.TicketTemplateTerminalNo.Visibility == Visibility.Collapsed
                    && printTemp.ShowCashier.Visibility == Visibility.Collapsed
                    && printTemp.TicketTemplateTerminalNick.Visibility == Visibility.Collapsed
                    )
                {
                    printTemp.ShowLineMch.Visibility = Visibility.Hidden;
                }

                // 是否显示条目
                printTemp.leaveBlankNum.Text = "";
                // Each blank line adds a space and a line break to the measured window, so
                // leave_blank_num 3 appends three such lines. Zero or less leaves the text empty.
                if (ticket.leave_blank_num > 0) //打印机走纸条数
                {
                    for (int i = 0; i < ticket.leave_blank_num; i++)
                    {
                        printTemp.leaveBlankNum.Text += " \r\n";
                    }
                }
                //备注信息            
                if (ticket.is_remark == (int)QueryMethod.enable)
                {
                    // The advertising text is set only when remark_content is non-empty; otherwise
                    // the template keeps its own text.
                    printTemp.TicketTemplateRemarkText.Visibility = Visibility.Visible;
                    if (!string.IsNullOrEmpty(ticket.remark_content))
                    {
                        printTemp.TicketTemplateRemarkText.Visibility = Visibility.Visible;
                        printTemp.TicketTemplateRemarkText.Text = ticket.remark_content;
                    }
                }
                else
                {
                    printTemp.TicketTemplateRemarkText.Visibility = Visibility.Hidden;
                }
                #endregion 格式化属性值
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog("InitTemplateData初始化小票模板异常", ex);
            }
            // Showing the window lays it out, so RootViewbox.ActualHeight gets a measured value.
            printTemp.Show();
            #region 重写格式化宽度
            // At most one rebuild happens here. If the Viewbox came out taller than the window,
            // the old window is closed. A new template with Stretch.Fill is then filled again with
            // firstIn false, keeping the copy title. The recursive call returns the new window,
            // already hidden.
            if (firstIn && printTemp.RootViewbox.ActualHeight > printTemp.Height)//设置打印针式打印机宽度后Viewbox高度会增加问题
            {
                printTemp.Close();
                string old = printTemp.TicketTitle.Text;
                printTemp = new PrintTemplate();
                printTemp.RootViewbox.Stretch = Stretch.Fill;
                printTemp.TicketTitle.Text = old;
                return InitTemplateData(printTemp, data, ticket, false);
            }
            #endregion

            // The window is hidden rather than closed, because the caller still prints from it and
            // then closes it.
            printTemp.Hide();
            return printTemp;
        }

        /// <summary> 初始化会员打印资料 </summary>
        private MemberPrintTemplate MemberInitTemplateData(MemberPrintTemplate printTemp, MemberTradeDetailModel data, TicketInfoModel ticket, int count, int order, bool firstIn = true)
        {
            // Fills a member template from a member trade. As in InitTemplateData, null data
            // returns the template unchanged, failures inside the try are logged, and an
            // overflowing window is rebuilt once. Unlike InitTemplateData, it never reads the
            // reprint flag from the database, so MemberStartPrint must already have set _isPrint.
            if (data == null)
            {
                return printTemp;
            }
            try
            {
                printTemp.againPrint.Visibility = Visibility.Hidden;
                #region 模板初始化模块  
                // Same widths as order receipts: 190 for 58 mm and 280 otherwise, with the stack
                // panel 16 narrower.
                if (ticket.ticket_print_width == (int)PrintPanelWidth.mm58)
                {
                    printTemp.Width = 190;
                }
                else
                {
                    printTemp.Width = 280;
                }
                printTemp.PrintTemplateStackPanel.Width = printTemp.Width - 16;
                #region 订单类型
                OrderModel oldOrder = new OrderInfoBLL().Query(data.member_trade_no);
                int ordertype;
                // trade_type "0" is stored as a member payment; "1" and any other value are stored
                // as a member recharge.
                if (data.trade_type == "0")
                {
                    ordertype = (int)OrderType.Member_pay;
                }
                else if (data.trade_type == "1")
                {
                    ordertype = (int)OrderType.Member_recharge;
                }
                else
                {
                    ordertype = (int)OrderType.Member_recharge;
                }
                // A new record uses the member trade number both as trade number and as trace, and
                // the settle time as terminal time. UpdateAgainPrint on member_trade_no can then
                // find it later.
                if (oldOrder == null || string.IsNullOrEmpty(oldOrder.out_trade_no))
                {
                    OrderModel newOrder = new OrderModel();
                    newOrder.out_trade_no = data.member_trade_no;
                    newOrder.terminal_trace = data.member_trade_no;
                    newOrder.terminal_time = data.settle_time;
                    newOrder.order_type = ordertype;
                    newOrder.is_print = false;
                    new OrderInfoBLL().Insert(newOrder);

                }
                if (_isPrint)
                {
                    printTemp.againPrint.Visibility = Visibility.Visible;
                }
                #endregion
                #region 商户信息，是非自定义
                if (GlobalData.loginInfo != null)
                {
                    printTemp.TicketTemplateMchName.Text = GlobalData.loginInfo.merchant_name;
                }
                else
                {
                    printTemp.TicketTemplateMchName.Text = "";
                }
                if (ticket.merchant_custom == (int)QueryMethod.enable)
                {
                    if (string.IsNullOrEmpty(ticket.merchant_custom_name))
                    {
                        printTemp.TicketTemplateMchName.Text = data.merchant_name;
                    }
                    else
                    {
                        printTemp.TicketTemplateMchName.Text = ticket.merchant_custom_name;
                    }
                }



                #endregion
                #region 初始化数据不能为空数据，显示普通流水数据
                printTemp.TicketTemplateMchNo.Text = data.merchant_no;
                printTemp.TicketTemplateTerminalNo.Text = data.terminal_id;
                // 交易类型
                if (data.trade_type == "0")
                {
                    // Balance payments print a fixed pay type. Other trade types map pay_type
                    // through StringHelper.MemberPayTypeMsg.
                    printTemp.TicketTemplatePayType.Text = "余额收款";
                }
                else
                {
                    printTemp.TicketTemplatePayType.Text = StringHelper.MemberPayTypeMsg(data.pay_type);
                }
                // The cashier text is always set here; whether it shows is decided further down.
                // The status line below prints the MemberPayStatus name parsed from
                // pay_status_code. Enum.Parse throws on a null or empty code, which ends the setup
                // through the catch.
                printTemp.CashierName.Text = data.operator_name;
                // 支付状态            
                printTemp.trade_state.Text = ((MemberPayStatus)(Enum.Parse(typeof(MemberPayStatus), data.pay_status_code))).ToString();
                // 支付时间
                if (!string.IsNullOrEmpty(data.settle_time))
                {
                    printTemp.TradeTime.Text = Command.DateFormatStr(data.settle_time);
                }
                else
                {
                    printTemp.TradeTime.Text = Command.GetDate();
                }
                // current_balance is in cents, so "12345" prints 123.45. An empty value prints
                // 0.00.
                if (!string.IsNullOrEmpty(data.current_balance))
                {
                    printTemp.balanceMoney.Text = ((Convert.ToDouble(data.current_balance)) / 100).ToString();
                }
                else
                {
                    printTemp.balanceMoney.Text = "0.00";
                }
                //备注信息            
                if (!string.IsNullOrEmpty(data.order_body))
                {
                    printTemp.TicketTemplateAttach.Visibility = Visibility.Visible;
                    printTemp.TicketTemplateAttachText.Text = data.order_body;
                }
                else
                {
                    printTemp.TicketTemplateAttach.Visibility = Visibility.Hidden;
                }
                // A balance trade either shows a refund against the original amount, or splits the
                // payment into discount, points deduction and balance paid.
                if (data.trade_type == "0")
                {
                    // Refund receipts print total_fee as the original amount and refund_fee
                    // negated, so refund_fee "500" prints -5.
                    if (ticket.ticket_type == (int)PreStyle.MemberBalanceRefund)
                    {
                        printTemp.CashPanel.Text = "原订单金额";
                        if (!string.IsNullOrEmpty(data.total_fee))
                        {
                            printTemp.total_fee.Text = (Convert.ToDecimal(data.total_fee) / 100).ToString();
                        }
                        else
                        {
                            printTemp.total_fee.Text = "0.00";
                        }
                        printTemp.PaidPanel.Text = "余额退款金额";
                        printTemp.PaidPanel.Visibility = Visibility.Visible;
                        if (!string.IsNullOrEmpty(data.refund_fee))
                        {
                            printTemp.padi_fee.Text = (-Convert.ToDecimal(data.refund_fee) / 100).ToString();
                        }
                        else
                        {
                            printTemp.padi_fee.Text = "0.00";
                        }
                    }
                    else
                    {
                        printTemp.CashPanel.Text = "交易金额";
                        if (!string.IsNullOrEmpty(data.total_fee))
                        {
                            printTemp.total_fee.Text = (Convert.ToDecimal(data.total_fee) / 100).ToString();
                        }
                        else
                        {
                            printTemp.total_fee.Text = "0.00";
                        }
                        // The discount is whatever total_fee leaves after balance and the points
                        // deduction. For example, total_fee 1000, balance 700 and deduct_amt 100
                        // leave 200, printed as -2, with -1 for points and 7 paid. Convert.ToInt32
                        // returns 0 for a null string but throws on an empty one.
                        int totalDiff = Convert.ToInt32(data.total_fee) - Convert.ToInt32(data.balance) - Convert.ToInt32(data.deduct_amt);
                        if (totalDiff != 0)
                        {
                            printTemp.DiscountPanel.Text = "优惠金额";
                            printTemp.DiscountPanel.Visibility = Visibility.Visible;
                            printTemp.discount_fee.Text = (-Convert.ToDecimal(totalDiff) / 100).ToString();
                        }
                        if (Convert.ToInt32(data.deduct_amt) != 0)
                        {
                            printTemp.DeductPanel.Text = "积分抵扣金额";
                            printTemp.DeductPanel.Visibility = Visibility.Visible;
                            printTemp.deduct_fee.Text = (-Convert.ToDecimal(data.deduct_amt) / 100).ToString();
                        }
                        if (Convert.ToInt32(data.balance) != 0)
                        {
                            printTemp.PaidPanel.Text = "余额收款金额";
                            printTemp.PaidPanel.Visibility = Visibility.Visible;
                            printTemp.padi_fee.Text = (Convert.ToDecimal(data.balance) / 100).ToString();
                        }
                    }
                }
                else if (data.trade_type == "1")
                {
                    // Recharge receipts print the recharge amount. A refunded recharge prints the
                    // balance negated, so balance "3000" prints -30.
                    printTemp.CashPanel.Text = "充值金额";
                    if (!string.IsNullOrEmpty(data.total_fee))
                    {
                        int totalFee = int.Parse(data.total_fee);
                        if (data.pay_status_code == ((int)MemberPayStatus.退款成功).ToString())  //支付完成后故接收到退款单 实收总金额为负
                        {
                            if (!string.IsNullOrEmpty(data.balance))
                            {
                                totalFee = int.Parse(data.balance);
                            }
                            if (totalFee > 0)
                            {
                                totalFee = -totalFee;
                            }
                        }
                        printTemp.total_fee.Text = ((decimal)totalFee / 100).ToString();
                    }
                    else
                    {
                        printTemp.total_fee.Text = "0.00";
                    }
                }
                if (ticket.ticket_type == (int)PreStyle.MemberBalanceRefund)
                {
                    printTemp.TradeNum.Text = data.member_trade_no;
                    printTemp.TradeNumTxt.Text = "流水号：";
                }
                else
                {
                    printTemp.TradeNum.Text = data.member_trade_no;
                    printTemp.TradeNumTxt.Text = "流水号：";
                }
                #endregion
                //备注信息            
                if (ticket.is_remark == (int)QueryMethod.enable)
                {
                    printTemp.TicketTemplateRemarkText.Visibility = Visibility.Visible;
                    if (!string.IsNullOrEmpty(ticket.remark_content))
                    {
                        printTemp.TicketTemplateRemarkText.Visibility = Visibility.Visible;
                        printTemp.TicketTemplateRemarkText.Text = ticket.remark_content;
                    }
                }
                else
                {
                    printTemp.TicketTemplateRemarkText.Visibility = Visibility.Hidden;
                }
                #region 格式化属性值
                // Member font sizes come from GetMemberFontSizeByEnumValue. txtFontTemp carries
                // the body size that the other sections fall back to.
                printTemp.txtFontTemp.FontSize = PrintHelper.GetMemberFontSizeByEnumValue(ticket.body_font);
                if (ticket.is_pay_status_font)
                {
                    printTemp.trade_state.FontSize = PrintHelper.GetMemberFontSizeByEnumValue(ticket.pay_status_font);
                }
                else
                {
                    printTemp.trade_state.FontSize = printTemp.txtFontTemp.FontSize;
                }

                printTemp.total_fee.FontSize = printTemp.txtFontTemp.FontSize;
                // The money font goes to the balance-paid amount for payments and to the recharge
                // amount for recharges. In every other case total_fee keeps the body size set just
                // above.
                if (ticket.is_money_font)
                {
                    if (data.trade_type == "0")
                    {
                        printTemp.padi_fee.FontSize = PrintHelper.GetMemberFontSizeByEnumValue(ticket.money_font);
                    }
                    else if (data.trade_type == "1")
                    {
                        printTemp.total_fee.FontSize = PrintHelper.GetMemberFontSizeByEnumValue(ticket.money_font);
                        printTemp.balanceMoney.FontSize = printTemp.txtFontTemp.FontSize;
                    }
                }
                if (ticket.is_remark_font)
                {
                    printTemp.TicketTemplateAttachText.FontSize = PrintHelper.GetMemberFontSizeByEnumValue(ticket.remark_font);
                }
                else
                {
                    printTemp.TicketTemplateAttachText.FontSize = printTemp.txtFontTemp.FontSize;
                }
                //头部信息
                if (ticket.is_header && !string.IsNullOrEmpty(ticket.header_content))
                {
                    printTemp.TicketTemplateHeaderText.Visibility = Visibility.Visible;
                    printTemp.TicketTemplateHeaderText.Text = ticket.header_content;
                }
                else
                {
                    printTemp.TicketTemplateHeaderText.Visibility = Visibility.Hidden;
                }

                // 是否显示条目
                printTemp.TicketTemplateMchName.Visibility = ticket.is_print_merchant_name ? Visibility.Visible : Visibility.Collapsed;
                printTemp.TicketTemplateMchNo.Visibility = ticket.is_print_merchant_no ? Visibility.Visible : Visibility.Collapsed;
                // Refund receipts always hide the pay type, and member PrintData prints that line
                // only when it is visible.
                if (ticket.ticket_type == (int)PreStyle.MemberBalanceRefund)
                {
                    printTemp.TicketTemplatePayType.Visibility = Visibility.Hidden;
                }
                else
                {
                    printTemp.TicketTemplatePayType.Visibility = ticket.is_print_busness_type ? Visibility.Visible : Visibility.Collapsed;
                }
                printTemp.TicketTemplateTerminalNo.Visibility = ticket.is_print_terminal_no ? Visibility.Visible : Visibility.Collapsed;


                // Visibility here affects only the window. Member PrintData prints the cashier
                // whenever the name text is non-empty.
                if (!string.IsNullOrEmpty(data.operator_name) && ticket.is_print_cashier)
                {
                    printTemp.CashierName.Visibility = Visibility.Visible;
                }
                else
                {
                    printTemp.CashierName.Visibility = Visibility.Hidden;
                }

                // 是否显示条目
                printTemp.leaveBlankNum.Text = "";
                // Same blank-line padding as order receipts.
                if (ticket.leave_blank_num > 0) //打印机走纸条数
                {
                    for (int i = 0; i < ticket.leave_blank_num; i++)
                    {
                        printTemp.leaveBlankNum.Text += " \r\n";
                    }
                }
                #endregion
                #region 格式化宽度和字体
                // The window is shown so that the Viewbox height can be measured.
                printTemp.Show();
                #region 重写格式化宽度
                // This is the same one-time rebuild as for order receipts. When no rebuild is
                // needed, the window is left shown; the caller closes it after printing.
                if (firstIn && printTemp.RootViewbox.ActualHeight > printTemp.Height)//设置打印针式打印机宽度后Viewbox高度会增加问题
                {
                    printTemp.Close();
                    string old = printTemp.TicketTitle.Text;
                    printTemp = new MemberPrintTemplate();
                    printTemp.RootViewbox.Stretch = Stretch.Fill;
                    printTemp.TicketTitle.Text = old;
                    return MemberInitTemplateData(printTemp, data, ticket, count, order, false);
                }
                #endregion
                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog("InitTemplateData初始化小票模板异常", ex);
            }

            return printTemp;
        }

        /// <summary> USB打印 </summary>
        public bool USBPrintPayData(Window window, string title, string PrintName = "")
        {
            // Prints a window through a Windows print queue and closes the window in every
            // outcome. It returns true only when the first PrintVisual call returns. If the queue
            // cannot be selected, the window is closed and the method returns false.
            bool status = false;
            // The window must be shown for its visual to render into the print job.
            window.Show();
            PrintDialog pd = new PrintDialog();
            // An empty name falls back to the queue name of the default printer.
            if (string.IsNullOrEmpty(PrintName))
            {
                PrintName = new PrinterConfigBLL().GetDefaultPrinter().print_name;
            }
            if (!PrintHelper.UsbSelectPrintQuere(pd, PrintName))
            {
                window.Close();
                return false;
            }
            try
            {
                pd.PrintVisual(window, title);
                status = true;
            }
            catch (Exception ex)
            {
                // On failure, the Win32 error code is logged, FontsClearupHelper repairs the
                // registry font entries, and the print is tried once more. An exception from that
                // second try leaves the method after the finally block has closed the window.
                Log4NetManager.ErrorLog(string.Format("打印失败,系统错误码为{0}", Marshal.GetLastWin32Error()), ex);
                Log4NetManager.WriteLog("执行修复");
                FontsClearupHelper.FixRegistryFonts(null);
                Log4NetManager.WriteLog("修复完成，再次执行打印");
                pd.PrintVisual(window, title);

            }
            finally
            {
                window?.Close();
            }

            return status;
        }

        #region 免驱打印

        /// <summary>
        /// Sends a stand-alone paper cut through the driverless USB helper. It finds printers,
        /// links port 0 and sends the Cutting bytes, and closes the port only when the link
        /// succeeded. Errors are logged, not thrown.
        /// </summary>
        private void CuttingMethod()
        {
            try
            {
                DriveFreePrint _fastPrint = new DriveFreePrint();
                _fastPrint.NewUsb.FindUSBPrinter();  //寻找USB打印机
                string strContent;
                if (_fastPrint.NewUsb.LinkUSB(0))  //连接到打印机
                {
                    strContent = Encoding.Default.GetString(Cutting);
                    _fastPrint.SendData2USB(strContent);  //切纸				
                    _fastPrint.NewUsb.CloseUSBPort();  //关闭打印机
                }
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog("Usb打印切纸失败", ex);
            }
        }

        /// <summary>
        /// Sends a template as commands over TCP. The socket is stored in the field so that
        /// PrintData's SendMsg calls reach it, and it is closed in every outcome. A missing IP or
        /// port shows a message and returns false. An invalid address or port throws inside the try
        /// and is logged.
        /// </summary>
        private bool NetworkPrint(Window printTemp, PrinterConfigModel printerInfo, TicketInfoModel ticket)
        {
            bool status = false;
            Log4NetManager.WriteLog("开始NetworkPrint小票网络打印");
            #region 网络打印机  
            if (string.IsNullOrEmpty(printerInfo.print_ip) || string.IsNullOrEmpty(printerInfo.print_port))
            {
                MessageControlManager.Show("打印机配置不正确", GlobalData.MinorToken);
                return status;
            }
            try
            {
                //1、设置端口IP
                IPAddress Ip = IPAddress.Parse(printerInfo.print_ip);
                IPEndPoint endpoint = new IPEndPoint(Ip, Convert.ToInt32(printerInfo.print_port)); //设置打印机端口IP
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // Command.IsSocketConnected decides whether to go on. When it returns false, the
                // user sees a message and nothing is sent.
                if (!Command.IsSocketConnected(socket))//判断端口连接状态
                {
                    MessageControlManager.Show("检查参数及网络后重试", GlobalData.MinorToken);
                    return status;
                }
                socket.Connect(endpoint);
                // The type of the template window selects the PrintData overload that reads its
                // fields.
                if (printTemp is PrintTemplate)
                {
                    PrintData(printTemp as PrintTemplate, ticket);
                }
                else if (printTemp is MemberPrintTemplate)
                {
                    PrintData(printTemp as MemberPrintTemplate, ticket);
                }

                status = true;
            }
            catch (Exception ex)
            {
                Log4NetManager.WriteLog("扫码点餐小票网络打印异常:" + ex.Message);
            }
            finally
            {
                socket?.Close();
            }
            #endregion
            return status;
        }

        /// <summary>
        /// Sends a template over a serial port built from the configured port name and baud rate,
        /// with 8 data bits, no parity and one stop bit. Each buffer is requested at 1024*1024*100
        /// = 104,857,600 bytes. The finally block closes, disposes and clears the port, so the next
        /// call opens it again.
        /// </summary>
        private bool SerialPortPrint(Window printTemp, PrinterConfigModel printerInfo, TicketInfoModel ticket)
        {
            bool status = false;
            Log4NetManager.WriteLog("开始SerialPortPrint小票串口打印");
            try
            {
                if (serialPort == null)
                {
                    serialPort = new SerialPort();
                    serialPort.PortName = printerInfo.print_serialport;
                    serialPort.BaudRate = Convert.ToInt32(printerInfo.print_baudrate);
                    serialPort.Parity = Parity.None;
                    serialPort.DataBits = 8;
                    serialPort.StopBits = StopBits.One;
                    serialPort.ReadBufferSize = (1024 * 1024 * 100); //设置缓冲读取最大值
                    serialPort.WriteBufferSize = (1024 * 1024 * 100);  //设置缓冲写入最大值
                    serialPort.ReadTimeout = 100;
                    serialPort.WriteTimeout = 10000;
                    if (!serialPort.IsOpen)
                    {
                        serialPort.Open();
                    }
                }
                // GB2312 is set on every call, so the string SendMsg overload encodes receipt text
                // with it.
                serialPort.Encoding = Encoding.GetEncoding("GB2312");
                #region 判断
                if (printTemp is PrintTemplate)
                {
                    PrintData(printTemp as PrintTemplate, ticket);
                }
                else if (printTemp is MemberPrintTemplate)
                {
                    PrintData(printTemp as MemberPrintTemplate, ticket);
                }
                status = true;
                #endregion
            }
            catch (Exception ex)
            {
                Log4NetManager.WriteLog("扫码点餐小票串口打印异常:" + ex.Message);
            }
            finally
            {
                if (serialPort != null)
                {
                    serialPort.Close();
                    serialPort.Dispose();
                }
                serialPort = null;
            }
            return status;
        }

        /// <summary>
        /// Sends a template to the parallel port named in the configuration. If the port will not
        /// open, a message is shown and the method returns false; the port is closed in every
        /// outcome.
        /// </summary>
        private bool LptPrint(Window printTemp, PrinterConfigModel printerInfo, TicketInfoModel ticket)
        {
            bool status = false;
            Log4NetManager.WriteLog("开始LptPrint小票并口打印");
            try
            {
                if (lpt == null)
                {
                    lpt = new LptPortPrint();
                }
                bool bRet = lpt.PrintOpen(printerInfo.print_lptport);
                if (!bRet)
                {
                    MessageControlManager.Show("端口打开失败", GlobalData.MinorToken);
                }
                else
                {
                    #region 判断
                    if (printTemp is PrintTemplate)
                    {
                        PrintData(printTemp as PrintTemplate, ticket);
                    }
                    else if (printTemp is MemberPrintTemplate)
                    {
                        PrintData(printTemp as MemberPrintTemplate, ticket);
                    }
                    status = true;
                    #endregion
                }
            }
            catch (Exception ex)
            {
                Log4NetManager.WriteLog("扫码点餐小票并口打印异常:" + ex.Message);
            }
            finally
            {
                lpt?.PrintClose();
            }
            return status;
        }

        /// <summary>
        /// Sends a template over driverless USB to each USB printer found, one after another. Each
        /// port gets the cmd5 and Chinese bytes before the receipt and is closed after it. Status
        /// is true if at least one port finished: with two ports, where the first throws and the
        /// second succeeds, the result is true. If no printer is found, the method returns false.
        /// </summary>
        private bool UnDrive(Window printTemp, PrinterConfigModel printerInfo, TicketInfoModel ticket)
        {
            bool status = false;
            if (usbOperation == null)
            {
                usbOperation = new UsbOperation();
            }
            usbOperation.FindUSBPrinter();  //寻找USB打印机
            if (usbOperation.USBPortCount <= 0)
            {
                return false;
            }
            for (int nPort = 0; nPort < usbOperation.USBPortCount; nPort++)
            {
                try
                {
                    // Each pass links one port, so the SendMsg calls inside PrintData go to that
                    // printer.
                    usbOperation.LinkUSB(nPort);//连接到打印机选择USB  
                    SendData2USB(cmd5);
                    SendData2USB(Chinese);  //中文

                    #region 打印机
                    if (printTemp is PrintTemplate)
                    {
                        PrintData(printTemp as PrintTemplate, ticket);
                    }
                    else if (printTemp is MemberPrintTemplate)
                    {
                        PrintData(printTemp as MemberPrintTemplate, ticket);
                    }

                    #endregion
                    status = true;
                }
                catch (Exception ex)
                {
                    Log4NetManager.WriteLog("扫码点餐小票免驱打印异常:" + ex.Message);
                }
                finally
                {
                    usbOperation?.CloseUSBPort();
                }
            }
            return status;
        }

        /// <summary>
        /// Streams an order template as printer commands over the connection the caller opened.
        /// When NoDriverPrintType is "1", the window is printed as a raster image instead.
        /// Otherwise the text rows are read back from the template's fields and sent in a fixed
        /// order, ending with a cut.
        /// </summary>
        private void PrintData(PrintTemplate printTemp, TicketInfoModel ticket)
        {
            Log4NetManager.WriteLog("进入PrintPayData打印");
            if (PrintSetting.NoDriverPrintType() == "1")
            {
                PrintPayDataByImage(printTemp);
                return;
            }

            PrinterConfigModel printer = new PrinterConfigBLL().GetDefaultPrinter();    //查询出默认打印机
            PrinterType type = (PrinterType)printer.print_type;
            // Every size command starts as normal and not bold. tradstateCmd, moneyCmd and
            // remarkCmd are embedded inside a line, and the nomalFont send that follows restores
            // the normal style.
            string nomalCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_NORMAL) + PrintHelper.getFontBoldCmd(PrintHelper.FONT_BOLD_CANCEL);
            string tradstateCmd = nomalCmd;
            string moneyCmd = nomalCmd;
            string remarkCmd = nomalCmd;
            // nomalFont joins the normal, non-bold command with Left and is sent again after each
            // styled part to return to plain left-aligned text.
            List<byte> nomalFont = GlobalData.PRINT_ENCODING.GetBytes(nomalCmd).ToList();
            nomalFont.AddRange(Left.ToList());
            //订单详情字体
            if (ticket.body_font == (int)PrintFrontSize.Big) //大字体
            {
                nomalCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_BIG);
            }
            else if (ticket.body_font == (int)PrintFrontSize.Middle)//中字体
            {
                nomalCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_MIDDLE);
            }
            //支付状态字体
            if (ticket.is_pay_status_font)
            {
                // A section font that is switched on is also bold. When the switch is off, the
                // section keeps the normal command.
                if (ticket.pay_status_font == (int)PrintFrontSize.Big) //大字体
                {
                    tradstateCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_BIG) + PrintHelper.getFontBoldCmd(PrintHelper.FONT_BOLD);
                }
                else if (ticket.pay_status_font == (int)PrintFrontSize.Middle)//中字体
                {
                    tradstateCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_MIDDLE) + PrintHelper.getFontBoldCmd(PrintHelper.FONT_BOLD);
                }
                else
                {
                    tradstateCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_NORMAL) + PrintHelper.getFontBoldCmd(PrintHelper.FONT_BOLD);
                }
            }
            //支付金额字体
            if (ticket.is_money_font)
            {
                if (ticket.money_font == (int)PrintFrontSize.Big) //大字体
                {
                    moneyCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_BIG) + PrintHelper.getFontBoldCmd(PrintHelper.FONT_BOLD);
                }
                else if (ticket.money_font == (int)PrintFrontSize.Middle)//中字体
                {
                    moneyCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_MIDDLE) + PrintHelper.getFontBoldCmd(PrintHelper.FONT_BOLD);
                }
                else
                {
                    moneyCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_NORMAL) + PrintHelper.getFontBoldCmd(PrintHelper.FONT_BOLD);
                }
            }
            //备注字体
            if (ticket.is_remark_font)
            {
                if (ticket.remark_font == (int)PrintFrontSize.Big) //大字体
                {
                    remarkCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_BIG) + PrintHelper.getFontBoldCmd(PrintHelper.FONT_BOLD);
                }
                else if (ticket.remark_font == (int)PrintFrontSize.Middle)//中字体
                {
                    remarkCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_MIDDLE) + PrintHelper.getFontBoldCmd(PrintHelper.FONT_BOLD);
                }
                else
                {
                    remarkCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_NORMAL) + PrintHelper.getFontBoldCmd(PrintHelper.FONT_BOLD);
                }
            }
            //头部信息
            if (ticket.is_header)
            {
                // The header is printed in 16-character lines, before the title commands.
                PrintBigText(type, printTemp.TicketTemplateHeaderText.Text);
            }
            // The three command parts are decoded and re-encoded with PRINT_ENCODING into a single
            // buffer, which is sent before the title.
            SendMsg(type, GlobalData.PRINT_ENCODING.GetBytes(GlobalData.PRINT_ENCODING.GetString(new byte[] { 27, 64 }) +
                GlobalData.PRINT_ENCODING.GetString(BigFont) + GlobalData.PRINT_ENCODING.GetString(Center)));  //切换为大加粗字体不变
            SendMsg(type, (printTemp.TicketTitle.Text ?? ""));     //小票标题
            SendLineFeed(type, 2);  //换行2次
            byte[] maxInterval = new byte[] { 0X1B, 0X33, 0x02 };
            SendMsg(type, maxInterval);
            SendMsg(type, nomalFont.ToArray()); //正常字体不变
            // The info rows follow the template switches directly, not the rows' visibility. The
            // cashier row also needs a non-empty name.
            if (ticket.is_print_merchant_name)
            {
                SendMsg(type, "商户名称：" + printTemp.TicketTemplateMchName.Text);
                SendLineFeed(type, 1);  //换行
            }
            if (ticket.is_print_merchant_no)
            {
                SendMsg(type, "商户号：" + printTemp.TicketTemplateMchNo.Text);
                SendLineFeed(type, 1);  //换行
            }
            if (ticket.is_print_terminal_no)
            {
                SendMsg(type, "终端号：" + printTemp.TicketTemplateTerminalNo.Text);
                SendLineFeed(type, 1);  //换行
            }
            if (ticket.is_print_busness_type)
            {
                SendMsg(type, "支付类型：" + printTemp.TicketTemplatePayType.Text);
                SendLineFeed(type, 1);  //换行
            }
            if (ticket.is_print_cashier)
            {
                if (!string.IsNullOrEmpty(printTemp.CashierName.Text))
                {
                    SendMsg(type, "收银员：" + printTemp.CashierName.Text);
                    SendLineFeed(type, 1);  //换行
                }
            }
            // The status value is wrapped in its own size command, and nomalFont afterwards
            // returns to the normal style.
            SendMsg(type, DividingLine());
            //支付状态字体
            SendMsg(type, "支付状态：" + tradstateCmd + printTemp.trade_state.Text);
            SendLineFeed(type, 1);  //换行
            SendMsg(type, nomalFont.ToArray()); //正常字体不变
            SendMsg(type, DividingLine());
            SendMsg(type, printTemp.TradeTimeText.Text + "：" + printTemp.TradeTime.Text);     //交易时间
            SendLineFeed(type, 1);  //换行
            SendMsg(type, "订单号：" + printTemp.TradeNum.Text);
            SendLineFeed(type, 1);  //换行
            SendMsg(type, DividingLine());
            SendLineFeed(type, 1);  //换行

            // An amount row prints whenever its text is non-empty, so a row that InitTemplateData
            // left empty is skipped. On LPT the line feed is left out, because the string SendMsg
            // already ends each line with CRLF.
            if (!string.IsNullOrEmpty(printTemp.total_fee.Text))
            {
                string top = "交易金额：        ￥" + printTemp.total_fee.Text;
                SendMsg(type, top ?? ""); //金额
                if (type != PrinterType.LPT)
                    SendLineFeed(type, 1);  //换行
            }
            if (!string.IsNullOrEmpty(printTemp.discountMoney.Text))
            {
                string top = "优惠金额：        ￥" + printTemp.discountMoney.Text;
                SendMsg(type, top ?? ""); //金额
                if (type != PrinterType.LPT)
                    SendLineFeed(type, 1);  //换行
                SendMsg(type, DividingLine());
            }
            //支付金额字体
            if (!string.IsNullOrEmpty(printTemp.balanceMoney.Text))
            {
                string top = printTemp.balancePanel.Text + "：     " + moneyCmd + "￥" + printTemp.balanceMoney.Text;
                SendMsg(type, top ?? ""); //交易金额
                if (type != PrinterType.LPT)
                    SendLineFeed(type, 1);  //换行
                SendMsg(type, nomalFont.ToArray()); //正常字体不变
                SendMsg(type, DividingLine());
                SendLineFeed(type, 1);  //换行

            }
            if (!string.IsNullOrEmpty(printTemp.PrePayMoney.Text))
            {
                string top = "预授权金额：     ￥" + printTemp.PrePayMoney.Text;
                SendMsg(type, top ?? ""); //预授权金额
                if (type != PrinterType.LPT)
                    SendLineFeed(type, 1);  //换行
            }
            if (!string.IsNullOrEmpty(printTemp.PrePayRefundMoney.Text))
            {
                string top = printTemp.PrePayRefundText.Text + "：       " + moneyCmd + "￥" + printTemp.PrePayRefundMoney.Text;
                SendMsg(type, top ?? ""); //退还金额
                if (type != PrinterType.LPT)
                    SendLineFeed(type, 1);  //换行
                SendMsg(type, nomalFont.ToArray()); //正常字体不变
                SendMsg(type, DividingLine());
                SendLineFeed(type, 1);  //换行
            }
            // On 80 mm paper, label and amount share one line. On 58 mm paper, the label comes
            // first and the amount is right-aligned on a line of its own.
            if (!string.IsNullOrEmpty(printTemp.PrePayFinishMoney.Text))
            {
                if (is_ticket80)
                {
                    string top = printTemp.PrePayFinishText.Text + "： " + moneyCmd + "￥" + printTemp.PrePayFinishMoney.Text;
                    SendMsg(type, top ?? ""); //交易金额
                    if (type != PrinterType.LPT)
                        SendLineFeed(type, 1);  //换行
                }
                else
                {
                    string top = printTemp.PrePayFinishText.Text + "：";
                    SendMsg(type, top ?? ""); //交易金额
                    if (type != PrinterType.LPT)
                        SendLineFeed(type, 1);  //换行
                    SendMsg(type, PrintHelper.getAlignCmd(PrintHelper.ALIGN_RIGHT) + moneyCmd + "￥" + printTemp.PrePayFinishMoney.Text);
                    if (type != PrinterType.LPT)
                        SendLineFeed(type, 1);  //换行
                }
                SendMsg(type, nomalFont.ToArray()); //正常字体不变
                SendMsg(type, DividingLine());
                SendLineFeed(type, 1);  //换行
            }
            if (!string.IsNullOrEmpty(printTemp.TicketTemplateAttachText.Text))
            {
                SendMsg(type, "备注：" + remarkCmd + printTemp.TicketTemplateAttachText.Text); //备注
                if (type != PrinterType.LPT)
                    SendLineFeed(type, 1);  //换行
                SendMsg(type, nomalFont.ToArray()); //正常字体不变
                SendMsg(type, DividingLine());
                SendLineFeed(type, 1);  //换行
            }
            // The reprint mark follows the againPrint visibility, which was set from _isPrint.
            if (printTemp.againPrint.Visibility == Visibility.Visible) //重打印凭证
            {
                SendMsg(type, PrintHelper.getFontSizeCmd(PrintHelper.FONT_MIDDLE) + PrintHelper.getAlignCmd(PrintHelper.ALIGN_LEFT) + "重打印凭证");
                SendLineFeed(type, 1);  //换行
            }
            SendMsg(type, nomalFont.ToArray()); //正常字体不变
            if (!string.IsNullOrEmpty(printTemp.TicketTemplateRemarkText.Text))
            {
                PrintBigText(type, printTemp.TicketTemplateRemarkText.Text);  //广告文字
            }
            // Extra paper feed before the cut. LPT sends leave_blank_num + 3 single-space lines,
            // and the other types send leave_blank_num + 5 line feeds; for leave_blank_num 2 that
            // is 5 lines or 7 feeds.
            if (ticket.leave_blank_num > 0) //打印机走纸条数
            {
                if (type == PrinterType.LPT)//并口直打 走纸
                {
                    for (int i = 0; i < ticket.leave_blank_num + 3; i++)
                    {
                        SendMsg(type, " ");
                    }
                }
                else
                {
                    SendLineFeed(type, ticket.leave_blank_num + 5);  //换行
                }
            }
            // Cutting goes through the string overload. For DriveFree it is therefore re-encoded
            // with code page 54936, and for LPT it gets a trailing CRLF.
            SendMsg(type, GlobalData.PRINT_ENCODING.GetString(Cutting));   //切纸	  
        }

        /// <summary> 打印较长的文本-根据分段的字母数量计算-中英文一致 </summary>
        private void PrintBigText(PrinterType type, string str)
        {
            // Prints text centred at normal size in slices of 16 characters, counting characters
            // rather than bytes. For example, 40 characters print as lines of 16, 16 and 8, and
            // exactly 32 print as two full lines with no empty third line. Text of up to 16
            // characters prints as one line, and a null string throws on Length.
            List<byte> nomalFont = GlobalData.PRINT_ENCODING.GetBytes(PrintHelper.getFontSizeCmd(PrintHelper.FONT_NORMAL)).ToList();
            nomalFont.AddRange(Center.ToList());
            SendMsg(type, nomalFont.ToArray());
            //较长文本分段打印 每行打印16个字母
            if (str.Length > 16)
            {
                for (int i = 1; ; i++)
                {
                    // d stays non-zero while a full i-th segment of 16 characters fits in the
                    // string. It drops to 0 once fewer than 16 characters remain.
                    int d = str.Length / (16 * i);
                    if (d > 0)
                    {
                        string frontSegment = str.Substring(16 * (i - 1), 16);
                        SendMsg(type, (frontSegment ?? ""));
                        SendLineFeed(type, 1);  //换行
                    }
                    else if (d == 0)
                    {
                        // remaining is what is left after the full segments. When the length is an exact
                        // multiple of 16, remaining is 0 and no empty line is printed.
                        int remaining = str.Length - 16 * (i - 1);
                        if (remaining > 0)
                        {
                            string lastSegment = str.Substring(16 * (i - 1), remaining);
                            SendMsg(type, (lastSegment ?? ""));
                            SendLineFeed(type, 1);  //换行
                        }
                        break;
                    }
                }
            }
            else
            {
                SendMsg(type, (str ?? ""));
                SendLineFeed(type, 1);  //换行
            }
        }

        /// <summary>
        /// Copies the pixels of a WPF bitmap into a new GDI+ bitmap of the same size with 32-bit
        /// premultiplied ARGB. The source must be a BitmapSource, or the cast throws. CopyPixels
        /// writes Height*Stride bytes straight into the locked buffer, and the bytes keep the
        /// source's own pixel layout.
        /// </summary>
        private Bitmap ImageSourceToBitmap(ImageSource imageSource)
        {
            BitmapSource bitmapSource = (BitmapSource)imageSource;

            Bitmap bitmap = new Bitmap(bitmapSource.PixelWidth, bitmapSource.PixelHeight, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            System.Drawing.Imaging.BitmapData data = bitmap.LockBits(new System.Drawing.Rectangle(System.Drawing.Point.Empty, bitmap.Size), ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);

            bitmapSource.CopyPixels(Int32Rect.Empty, data.Scan0, data.Height * data.Stride, data.Stride);

            bitmap.UnlockBits(data);

            return bitmap;
        }

        /// <summary> 以图片方式打印小票 </summary>
        private void PrintPayDataByImage(PrintTemplate printTemp)
        {
            // Renders the window to a PNG at a fixed path, reads it back, converts it into raster
            // command chunks, and sends them followed by a cut. PrintData is reached inside
            // PrintMethod's Dispatcher.Invoke, so CheckBeginInvokeOnUI runs the save at once and
            // the file exists before it is read.
            PrinterConfigModel printer = new PrinterConfigBLL().GetDefaultPrinter();    //查询出默认打印机
            PrinterType type = (PrinterType)printer.print_type;
            var imgPath = PathHelper.ApplicationData() + @"\Cash3\images\PrintTemplateOne.png";
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                Command.SaveWindowContent(printTemp, printTemp.Height, printTemp.Width, imgPath);
            });
            List<List<byte>> dataLst;
            // The image is disposed before sending, so the file is free for the next receipt.
            using (var img1 = System.Drawing.Image.FromFile(imgPath))
            using (Bitmap MyBitmap = new Bitmap(img1))
            {
                dataLst = PrintImageCmd(MyBitmap, Center);
            }
            SendMsg(type, dataLst);
            SendMsg(type, Cutting);
        }


        /// <summary>
        /// Member version of the image path. It writes to the same file, so each receipt overwrites
        /// the previous image.
        /// </summary>
        private void PrintPayDataByImage(MemberPrintTemplate printTemp)
        {
            PrinterConfigModel printer = new PrinterConfigBLL().GetDefaultPrinter();    //查询出默认打印机
            PrinterType type = (PrinterType)printer.print_type;
            var imgPath = PathHelper.ApplicationData() + @"\Cash3\images\PrintTemplateOne.png";
            DispatcherHelper.CheckBeginInvokeOnUI(() =>
            {
                Command.SaveWindowContent(printTemp, printTemp.Height, printTemp.Width, imgPath);
            });
            List<List<byte>> dataLst;
            using (var img1 = System.Drawing.Image.FromFile(imgPath))
            using (Bitmap MyBitmap = new Bitmap(img1))
            {
                dataLst = PrintImageCmd(MyBitmap, Center);
            }
            SendMsg(type, dataLst);
            SendMsg(type, Cutting);
        }

        /// <summary>
        /// Returns a copy of the list and empties the original. PrintImageCmd can then keep filling
        /// one buffer while each finished chunk keeps its own bytes. Null or empty input gives a
        /// new empty list.
        /// </summary>
        private List<byte> CopyAndClearByteList(List<byte> oriLst)
        {
            if (oriLst == null || oriLst.Count() == 0)
            {
                return new List<byte>();
            }
            byte[] dstLst = new byte[oriLst.Count()];
            oriLst.CopyTo(dstLst);
            oriLst.Clear();
            return dstLst.ToList();
        }

        /// <summary> 生成图片打印指令 </summary>
        /// <param name="image">图片</param>
        /// <param name="alignmentCmd">位置</param>
        private List<List<byte>> PrintImageCmd(Bitmap image, byte[] alignmentCmd)
        {
            // Converts a bitmap into chunks of raster commands: a setup chunk first, then one
            // chunk for each band of 24 pixel rows. A null image returns null, which SendMsg
            // ignores.
            if (image == null)
            {
                return null;
            }
            uint w = (uint)image.Width;
            uint h = (uint)image.Height;
            //每行24个点
            byte[] Command_Select_BitImage = new byte[] { 0x1B, 0x2A, 0x21, 0x0, 0x0 };

            // The width goes in as a low byte and a high byte, so 384 pixels gives 128 and 1.
            Command_Select_BitImage[3] = (byte)(w % 256);
            Command_Select_BitImage[4] = (byte)(w / 256);
            //设置行距
            byte[] LineSpace = new byte[] { 0x1B, 0x33, 0 };
            List<List<byte>> Data = new List<List<byte>>();
            List<byte> lineData = new List<byte>();
            lineData.AddRange(new byte[] { 0x1B, 0x40 });
            lineData.AddRange(LineSpace);
            // LineSpace is sent once as part of the setup. After that it is reused, zeroed, as the
            // three-byte buffer for one 24-dot column.
            LineSpace[0] = LineSpace[1] = LineSpace[2] = 0x00;  // 清零
            #region 打印机初始化增加对齐方式
            // alignmentCmd is added to the setup chunk; PrintPayDataByImage passes Center.
            lineData.AddRange(alignmentCmd.ToList());
            #endregion
            Data.Add(CopyAndClearByteList(lineData));
            // The band count rounds up. A height of 100 gives 5 bands, and in the last band rows
            // 100 to 119 lie outside the image and stay 0.
            for (int i = 0; i < Math.Ceiling(h / 24.0); i++)
            {
                lineData.AddRange(Command_Select_BitImage);
                for (int j = 0; j < w; j++)
                {
                    for (int k = 0; k < 24; k++)
                    {
                        if (i * 24 + k < h)
                        {
                            System.Drawing.Color color = image.GetPixel(j, i * 24 + k);
                            // Gray level computed with the usual luma weights. A value below 128
                            // counts as a printed dot.
                            int calcColor = (int)(0.299 * color.R + 0.587 * color.G + 0.114 * color.B);
                            if (calcColor < 128) // 阈值
                            {
                                // Row k of the band sets bit 7 - k%8 of byte k/8, with the top row
                                // first. For example, k = 10 sets 0x20 in the second byte.
                                LineSpace[k / 8] += (byte)(0x80 >> (k % 8));
                            }
                        }
                    }
                    lineData.AddRange(LineSpace);
                    LineSpace[0] = LineSpace[1] = LineSpace[2] = 0x00;  // 清零
                }

                // Each band chunk holds the 5-byte header, 3 bytes for each column and a closing
                // byte 10. A band 384 pixels wide is therefore 5 + 1152 + 1 = 1158 bytes.
                lineData.Add(10);
                Data.Add(CopyAndClearByteList(lineData));
            }
            return Data;
        }

        /// <summary> 会员小票打印 </summary>
        private void PrintData(MemberPrintTemplate printTemp, TicketInfoModel ticket)
        {
            // Streams a member template as commands, like the order overload but with fixed info
            // rows. The size commands here carry no bold setting, and the amount rows use the
            // panel labels set by MemberInitTemplateData.
            Log4NetManager.WriteLog("进入MemberPrintPayData打印");
            if (PrintSetting.NoDriverPrintType() == "1")
            {
                PrintPayDataByImage(printTemp);
                return;
            }
            PrinterConfigModel printer = new PrinterConfigBLL().GetDefaultPrinter();    //查询出默认打印机
            PrinterType type = (PrinterType)printer.print_type;
            string nomalCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_NORMAL) + PrintHelper.getFontBoldCmd(PrintHelper.FONT_BOLD_CANCEL);
            string tradstateCmd = nomalCmd;
            string moneyCmd = nomalCmd;
            string remarkCmd = nomalCmd;
            // Unlike the order overload, nomalFont here holds only the normal-size and bold-cancel
            // commands. Alignment is set separately after the title.
            List<byte> nomalFont = GlobalData.PRINT_ENCODING.GetBytes(nomalCmd).ToList();
            //订单详情字体
            if (ticket.body_font == (int)PrintFrontSize.Big) //大字体
            {
                nomalCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_BIG);
            }
            else if (ticket.body_font == (int)PrintFrontSize.Middle)//中字体
            {
                nomalCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_MIDDLE);
            }
            //支付状态字体
            if (ticket.is_pay_status_font)
            {
                if (ticket.pay_status_font == (int)PrintFrontSize.Big) //大字体
                {
                    tradstateCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_BIG);
                }
                else if (ticket.pay_status_font == (int)PrintFrontSize.Middle)//中字体
                {
                    tradstateCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_MIDDLE);
                }
                else
                {
                    tradstateCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_NORMAL);
                }
            }
            //支付金额字体
            if (ticket.is_money_font)
            {
                if (ticket.money_font == (int)PrintFrontSize.Big) //大字体
                {
                    moneyCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_BIG);
                }
                else if (ticket.money_font == (int)PrintFrontSize.Middle)//中字体
                {
                    moneyCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_MIDDLE);
                }
                else
                {
                    moneyCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_NORMAL);
                }
            }
            //备注字体
            if (ticket.is_remark_font)
            {
                if (ticket.remark_font == (int)PrintFrontSize.Big) //大字体
                {
                    remarkCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_BIG);
                }
                else if (ticket.remark_font == (int)PrintFrontSize.Middle)//中字体
                {
                    remarkCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_MIDDLE);
                }
                else
                {
                    remarkCmd = PrintHelper.getFontSizeCmd(PrintHelper.FONT_NORMAL);
                }
            }
            //头部信息
            if (ticket.is_header)
            {
                PrintBigText(type, printTemp.TicketTemplateHeaderText.Text);
            }
            SendMsg(type, GlobalData.PRINT_ENCODING.GetBytes(GlobalData.PRINT_ENCODING.GetString(new byte[] { 27, 64 }) +
                GlobalData.PRINT_ENCODING.GetString(BigFont) + GlobalData.PRINT_ENCODING.GetString(Center)));  //切换为大加粗字体不变
            SendMsg(type, (printTemp.TicketTitle.Text ?? ""));     //小票标题
            SendLineFeed(type, 2);  //换行2次
            // SmallFont and Left are decoded with Encoding.Default and sent through the string
            // overload. The transport's own encoding turns them back into bytes.
            SendMsg(type, Encoding.Default.GetString(SmallFont));
            SendMsg(type, Encoding.Default.GetString(Left));
            SendMsg(type, nomalFont.ToArray());
            // The merchant name, merchant number and terminal rows are always printed, whatever
            // the template switches say.
            SendMsg(type, "商户名称：" + printTemp.TicketTemplateMchName.Text);
            SendLineFeed(type, 1);  //换行
            SendMsg(type, nomalFont.ToArray());
            SendMsg(type, "商户编号：" + printTemp.TicketTemplateMchNo.Text);
            SendLineFeed(type, 1);  //换行
            SendMsg(type, nomalFont.ToArray());
            SendMsg(type, "终端编号：" + printTemp.TicketTemplateTerminalNo.Text);
            SendLineFeed(type, 1);  //换行
            // The pay-type row follows visibility, which MemberInitTemplateData hides for refund
            // receipts and otherwise sets from the switch.
            if (printTemp.TicketTemplatePayType.Visibility == Visibility.Visible)
            {
                SendMsg(type, nomalFont.ToArray());
                SendMsg(type, "交易类型：" + printTemp.TicketTemplatePayType.Text);     //支付方式
                SendLineFeed(type, 1);  //换行
            }
            SendMsg(type, nomalFont.ToArray());

            SendMsg(type, "支付状态：" + tradstateCmd + printTemp.trade_state.Text);
            SendLineFeed(type, 1);  //换行
            SendMsg(type, nomalFont.ToArray());
            SendMsg(type, nomalFont.ToArray());

            if (!string.IsNullOrEmpty(printTemp.CashierName.Text))
            {
                SendMsg(type, "收银员：" + printTemp.CashierName.Text);     //收银员
                SendLineFeed(type, 1);  //换行
            }
            SendMsg(type, nomalFont.ToArray());
            SendMsg(type, "订单号：" + printTemp.TradeNum.Text);
            SendLineFeed(type, 1);  //换行
            SendMsg(type, nomalFont.ToArray());
            // The time label and value are joined with no separator; the label text comes from the
            // template.
            SendMsg(type, printTemp.TradeTimeText.Text + printTemp.TradeTime.Text);     //交易时间
            SendLineFeed(type, 1);  //换行
            SendMsg(type, nomalFont.ToArray());
            if (printTemp.TicketTemplateAttach.Visibility == Visibility.Visible)  //备注信息
            {
                SendMsg(type, "备注：" + remarkCmd + printTemp.TicketTemplateAttachText.Text); //备注
                SendLineFeed(type, 1);  //换行
            }
            SendMsg(type, nomalFont.ToArray());
            SendMsg(type, DividingLine());
            SendLineFeed(type, 1);//防止和上一个虚线太靠近
            string top;
            // When a balance-paid or balance-refund row is shown, the money font moves to that row
            // and the top amount prints at body size.
            if (printTemp.PaidPanel.Visibility == Visibility.Visible)
            {
                top = printTemp.CashPanel.Text + "     ￥" + printTemp.total_fee.Text;
                SendMsg(type, (top ?? "")); //交易金额
                SendMsg(type, nomalFont.ToArray());
                SendLineFeed(type, 1);  //换行
            }
            else
            {
                top = printTemp.CashPanel.Text + "     " + moneyCmd + "￥" + printTemp.total_fee.Text;
                SendMsg(type, (top ?? "")); //交易金额
                SendMsg(type, nomalFont.ToArray());
                SendLineFeed(type, 1);  //换行
            }
            if (printTemp.DiscountPanel.Visibility == Visibility.Visible)
            {
                top = printTemp.DiscountPanel.Text + "     ￥" + printTemp.discount_fee.Text;
                SendMsg(type, (top ?? "")); //优惠金额
                SendMsg(type, nomalFont.ToArray());
                SendLineFeed(type, 1);  //换行
            }
            if (printTemp.DeductPanel.Visibility == Visibility.Visible)
            {
                top = printTemp.DeductPanel.Text + "     ￥" + printTemp.deduct_fee.Text;
                SendMsg(type, (top ?? "")); //积分抵扣金额
                SendMsg(type, nomalFont.ToArray());
                SendLineFeed(type, 1);  //换行
            }
            if (printTemp.PaidPanel.Visibility == Visibility.Visible)
            {
                top = printTemp.PaidPanel.Text + "     " + moneyCmd + "￥" + printTemp.padi_fee.Text;
                SendMsg(type, (top ?? "")); //余额支付
                SendMsg(type, nomalFont.ToArray());
                SendLineFeed(type, 1);  //换行
            }
            SendMsg(type, nomalFont.ToArray());
            SendMsg(type, DividingLine());
            SendLineFeed(type, 1);  //换行
            // The current-balance row is always printed, showing 0.00 when no balance was given.
            top = printTemp.balancePanel.Text + "     ￥" + printTemp.balanceMoney.Text;
            SendMsg(type, (top ?? "")); //余额
            SendMsg(type, nomalFont.ToArray());
            SendLineFeed(type, 1);  //换行
            SendMsg(type, nomalFont.ToArray());
            SendMsg(type, DividingLine());
            SendLineFeed(type, 1);  //换行
            if (printTemp.againPrint.Visibility == Visibility.Visible) //重打印凭证
            {
                SendMsg(type, nomalFont.ToArray());
                SendMsg(type, PrintHelper.getFontSizeCmd(PrintHelper.FONT_MIDDLE));
                SendMsg(type, PrintHelper.getAlignCmd(PrintHelper.ALIGN_LEFT));
                SendMsg(type, "重打印凭证");
                SendLineFeed(type, 1);  //换行
            }
            // Advertising text is sent at middle size and centred. It is split only on LPT.
            SendMsg(type, PrintHelper.getFontSizeCmd(PrintHelper.FONT_MIDDLE));//设置广告为中字体
            SendMsg(type, Encoding.Default.GetString(Center));//居中对齐
            if (!string.IsNullOrEmpty(printTemp.TicketTemplateRemarkText.Text))
            {
                // On LPT, text of 16 characters or more prints as its first 16 characters and then
                // the rest as a second line. Exactly 16 characters give an empty second line, and
                // anything past 32 characters stays on that second line.
                if (type == PrinterType.LPT)
                {
                    //并口无法设置打印机模式 只能全角打印并且固定大小 每行16个字
                    if (printTemp.TicketTemplateRemarkText.Text.Length < 16)
                    {
                        SendMsg(type, (printTemp.TicketTemplateRemarkText.Text ?? ""));     //广告文字
                    }
                    else
                    {
                        string first = printTemp.TicketTemplateRemarkText.Text.Substring(0, 16);
                        SendMsg(type, (first ?? ""));     //广告文字
                        int subcount = printTemp.TicketTemplateRemarkText.Text.Length - first.Length;
                        string second = printTemp.TicketTemplateRemarkText.Text.Substring(16, subcount);
                        SendMsg(type, (second ?? ""));     //广告文字
                    }
                }
                else
                {
                    SendMsg(type, (printTemp.TicketTemplateRemarkText.Text ?? ""));     //广告文字
                }
            }
            SendMsg(type, nomalFont.ToArray()); //正常字体不变
            // Same paper-feed rule as the order overload.
            if (ticket.leave_blank_num > 0) //打印机走纸条数
            {
                if (type == PrinterType.LPT)//并口直打 走纸
                {
                    for (int i = 0; i < ticket.leave_blank_num + 3; i++)
                    {
                        SendMsg(type, " ");
                    }
                }
                else
                {
                    SendLineFeed(type, ticket.leave_blank_num + 5);  //换行
                }
            }
            SendMsg(type, GlobalData.PRINT_ENCODING.GetString(Cutting));   //切纸	  
        }
        #endregion

        #region 打印资料界面
        /// <summary> USB打印 - 汇总小票打印 </summary>
        public void USBPrintPaySummaryData(SummaryDataTemplate window, string title, string PrintName = "")
        {
            // Prints the SummaryData element of the summary template through the selected queue;
            // the window is neither shown nor closed here. On failure the fonts are repaired, and
            // the second try prints the whole window under a test title. If that second try also
            // fails, it throws to the caller.
            PrintDialog pd = new PrintDialog();
            if (string.IsNullOrEmpty(PrintName))
            {
                PrintName = new PrinterConfigBLL().GetDefaultPrinter().print_name;
            }
            if (!PrintHelper.UsbSelectPrintQuere(pd, PrintName))
            {
                return;
            }
            try
            {
                pd.PrintVisual(window.SummaryData, title);
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog("打印失败", ex);
                Log4NetManager.WriteLog("执行修复");
                FontsClearupHelper.FixRegistryFonts(null);
                Log4NetManager.WriteLog("修复完成，再次执行打印");
                pd.PrintVisual(window, "打印测试");
            }
        }
        #endregion

        #region 无界打印
        /// <summary> 网络|串口|USB|并口打印 </summary>
        public void PrintText(string Text, List<byte[]> PrintTxt = null)
        {
            // Prints plain text on the configured printer. The text is prefixed with normal size
            // and left alignment. The bytes are then turned back into a string with PRINT_ENCODING
            // so each transport can encode them again. The send runs on a pool thread, but the
            // printer settings are read before it starts.
            PrinterConfigModel printer = new PrinterConfigBLL().GetDefaultPrinter();

            List<byte> nomalFont = GlobalData.PRINT_ENCODING.GetBytes(PrintHelper.getFontSizeCmd(PrintHelper.FONT_NORMAL)).ToList();
            nomalFont.AddRange(Left.ToList());
            //打印文本+编码GB2312
            byte[] buffer = GlobalData.PRINT_ENCODING.GetBytes(Text);
            nomalFont.AddRange(buffer.ToList());
            Text = GlobalData.PRINT_ENCODING.GetString(nomalFont.ToArray());
            // The USB type has no case here, so plain text goes only to network, serial, parallel
            // and driverless printers. Only the driverless path uses PrintTxt.
            ThreadPool.QueueUserWorkItem(thread =>
            {
                switch ((PrinterType)printer.print_type)
                {
                    case PrinterType.NetWork: //网络
                        NetPrint(printer, Text);
                        break;
                    case PrinterType.SeriapPort: //串口
                        SerialPrint(printer, Text);
                        break;
                    case PrinterType.LPT://并口
                        LptPrint(printer, Text);
                        break;
                    case PrinterType.DriveFree:    //无驱打印
                        DriverFreePrint(Text, PrintTxt);
                        break;
                    default:
                        break;
                }
            });
        }
        #endregion

        #region 公共打印

        /// <summary>  打印方法 - 通用 </summary>
        public void PrintWindow(Window window, string title, string PrintName = "")
        {
            // Prints any window through a print queue without showing or closing it. The queue
            // defaults to the default printer's name, and failures are handled as in
            // USBPrintPaySummaryData.
            PrintDialog pd = new PrintDialog();
            if (string.IsNullOrEmpty(PrintName))
            {
                PrintName = new PrinterConfigBLL().GetDefaultPrinter().print_name;
            }
            if (!PrintHelper.UsbSelectPrintQuere(pd, PrintName))
            {
                return;
            }
            try
            {
                pd.PrintVisual(window, title);
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog("打印失败", ex);
                Log4NetManager.WriteLog("执行修复");
                FontsClearupHelper.FixRegistryFonts(null);
                Log4NetManager.WriteLog("修复完成，再次执行打印");
                pd.PrintVisual(window, "打印测试");
            }
        }

        /// <summary> 打印虚线-根据小票宽度选择 </summary>
        private string DividingLine()
        {
            // The 80 mm line is longer, to span the wider paper.
            if (is_ticket80)
            {
                return dotLine80;
            }
            return dotLine58;
        }

        /// <summary> 发送打印指令 </summary>
        /// <param name="type">打印机类型</param>
        private void SendMsg(PrinterType type, List<List<byte>> lst)
        {
            // Sends each chunk in order; a null or empty list sends nothing.
            if (lst == null || lst.Count() == 0)
            {
                return;
            }
            foreach (List<byte> item in lst)
            {
                SendMsg(type, item.ToArray());
            }
        }
        private void SendMsg(PrinterType type, byte[] buf)
        {
            // Writes raw bytes on the connection for the given type. NetworkPrint,
            // SerialPortPrint, LptPrint or UnDrive must have opened the matching field first. Null
            // or empty buffers are skipped, and types with no case, such as USB, send nothing.
            if (buf == null || buf.Length == 0)
            {
                return;
            }
            switch (type)
            {
                case PrinterType.NetWork: //网络
                    socket.Send(buf);
                    break;
                case PrinterType.SeriapPort: //串口
                    serialPort.Write(buf, 0, buf.Length);
                    break;
                case PrinterType.LPT://并口
                    lpt.SendData(buf);
                    break;
                case PrinterType.DriveFree:    //无驱打印
                    SendData2USB(buf);
                    break;
                default:
                    break;
            }
        }
        /// <summary> 发送打印指令 </summary>
        /// <param name="type">打印机类型</param>
        private void SendMsg(PrinterType type, string str)
        {
            // Each transport encodes text differently. Network uses PRINT_ENCODING, serial uses
            // the port's Encoding, LPT prints a line with CRLF added, and driverless USB uses code
            // page 54936. Unlike the byte overload, this overload does not filter out a null
            // string.
            switch (type)
            {
                case PrinterType.NetWork: //网络
                    socket.Send(GlobalData.PRINT_ENCODING.GetBytes(str));
                    break;
                case PrinterType.SeriapPort: //串口
                    serialPort.Write(str);
                    break;
                case PrinterType.LPT://并口
                    lpt.PrintLine(str + "\r\n");
                    break;
                case PrinterType.DriveFree:    //无驱打印
                    SendData2USB(str);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Writes through the usbOperation field, which must exist and be linked to a port. A null
        /// array throws on Length.
        /// </summary>
        private void SendData2USB(byte[] str)
        {
            usbOperation.SendData2USB(str, str.Length);
        }

        private void SendData2USB(string str)
        {
            // Always uses code page 54936, whatever PRINT_ENCODING is.
            byte[] content = Encoding.GetEncoding(54936).GetBytes(str);
            SendData2USB(content);
        }
        /// <summary> 发送换行指令 </summary>
        /// <param name="type">打印机类型</param>
        private void SendLineFeed(PrinterType type, int count = 1)
        {
            // Sends count line feeds. LPT has no case because its text lines already end in CRLF,
            // and a count of 0 or less sends nothing.
            for (int i = 0; i < count; i++)
            {
                switch (type)
                {
                    case PrinterType.NetWork: //网络
                        socket.Send(LineFeed);
                        break;
                    case PrinterType.SeriapPort: //串口
                        serialPort.Write(GlobalData.PRINT_ENCODING.GetString(LineFeed));
                        break;
                    case PrinterType.DriveFree:    //无驱打印
                        SendData2USB(new byte[] { 0X0A });
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary> 网络打印 - 无界打印 </summary>
        private void NetPrint(PrinterConfigModel printParam, string str)
        {
            // Uses its own local socket and leaves the socket field untouched. The text is encoded
            // with PRINT_ENCODING and followed by cmd4. Failures are logged, and the socket is
            // closed in every case.
            Socket socket = null;
            try
            {
                //1、设置端口IP
                IPAddress Ip = IPAddress.Parse(printParam.print_ip);
                IPEndPoint endpoint = new IPEndPoint(Ip, Convert.ToInt32(printParam.print_port)); //设置打印机端口IP
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                if (!Command.IsSocketConnected(socket))//判断端口连接状态
                {
                    Log4NetManager.WriteLog("PrintTest网络打印机连接失败");
                    return;
                }
                socket.Connect(endpoint);
                socket.Send(GlobalData.PRINT_ENCODING.GetBytes(str));  //送打印内容到端口 
                socket.Send(cmd4, cmd4.Length, SocketFlags.None);	//切纸	
            }
            catch (Exception ex)
            {
                Log4NetManager.WriteLog("PrintTest网络打印机配置失败:" + ex);
            }
            finally
            {
                socket?.Close();
            }
        }

        /// <summary> 串口打印 - 无界打印 </summary>
        private void SerialPrint(PrinterConfigModel printParam, string text)
        {
            #region 串口打印机
            // Opens a fresh local port with the same settings as SerialPortPrint and clears unread
            // input. It then writes the text bytes and cmd4, and always closes and disposes the
            // port. Errors, such as a missing port, are logged.
            byte[] strbtye = GlobalData.PRINT_ENCODING.GetBytes(text);
            SerialPort serialPort = new SerialPort();

            try
            {
                serialPort.PortName = printParam.print_serialport;
                Log4NetManager.WriteLog("待打印串口,PortName=" + serialPort.PortName);
                serialPort.BaudRate = Convert.ToInt32(printParam.print_baudrate);
                serialPort.Parity = (Parity)Enum.Parse(typeof(Parity), "None");
                serialPort.DataBits = 8;
                serialPort.StopBits = (StopBits)Enum.Parse(typeof(StopBits), "One");
                serialPort.ReadBufferSize = (1024 * 1024 * 100); //设置缓冲读取最大值
                serialPort.WriteBufferSize = (1024 * 1024 * 100);  //设置缓冲写入最大值
                serialPort.ReadTimeout = 100;
                serialPort.WriteTimeout = 10000;
                serialPort.Open();
                serialPort.DiscardInBuffer();
                serialPort.Write(strbtye, 0, strbtye.Length);
                serialPort.Write(cmd4, 0, cmd4.Length);
                Log4NetManager.WriteLog("SerialPrint串口打印机配置成功");
            }
            catch (Exception ex)
            {
                Log4NetManager.WriteLog("SerialPrintTest串口打印机配置失败" + ex);
            }
            finally
            {
                serialPort.Close();
                serialPort.Dispose();
            }
            #endregion
        }

        /// <summary> 串口打印 - 无界打印 </summary>
        private void SerialPrintTest(PrinterConfigModel printParam, string text)
        {
            #region 串口打印机
            // Sends the QR image saved at GlobalData.PRINT_QRCODE as one raster command, followed
            // by cmd4, on a fresh serial port. The image is read before the try block, so a
            // missing file throws to the caller instead of being logged.
            byte[] strbtye = Encoding.Default.GetBytes(text);
            string tempPath = GlobalData.PRINT_QRCODE;
            byte[] qrcode = GetImageBytes(tempPath);
            SerialPort serialPort = new SerialPort();

            try
            {
                serialPort.PortName = printParam.print_serialport;
                serialPort.BaudRate = Convert.ToInt32(printParam.print_baudrate);
                serialPort.Parity = (Parity)Enum.Parse(typeof(Parity), "None");
                serialPort.DataBits = 8;
                serialPort.StopBits = (StopBits)Enum.Parse(typeof(StopBits), "One");
                serialPort.ReadBufferSize = (1024 * 1024 * 100); //设置缓冲读取最大值
                serialPort.WriteBufferSize = (1024 * 1024 * 100);  //设置缓冲写入最大值
                serialPort.ReadTimeout = 100;
                serialPort.WriteTimeout = 10000;
                serialPort.Open();
                serialPort.Write(qrcode, 0, qrcode.Length);
                serialPort.Write(cmd4, 0, cmd4.Length);
                Log4NetManager.WriteLog("SerialPrint串口打印机配置成功");
            }
            catch (Exception ex)
            {
                Log4NetManager.WriteLog("SerialPrintTest串口打印机配置失败" + ex);
            }
            finally
            {
                serialPort.Close();
                serialPort.Dispose();
            }
            #endregion
        }


        /// <summary> 并口打印 - 无界打印 </summary>
        private void LptPrint(PrinterConfigModel printParam, string text = "")
        {
            // Empty text prints a fixed test line. The port receives two blank lines, the text,
            // three line breaks and the cut, and is then closed. A port that will not open is only
            // logged.
            if (string.IsNullOrEmpty(text))
            {
                text = "打印测试";
            }
            #region 并口打印机
            try
            {
                LptPortPrint lpt = new LptPortPrint();
                bool bRet = lpt.PrintOpen(printParam.print_lptport);
                if (bRet)
                {
                    lpt.PrintLine(" ");
                    lpt.PrintLine(" ");
                    lpt.PrintLine(text);
                    lpt.PrintLine("\r\n");// 最后一行回车 走纸
                    lpt.PrintLine("\r\n");// 最后一行回车 走纸
                    lpt.PrintLine("\r\n");// 最后一行回车 走纸
                    lpt.PrintLine(GlobalData.PRINT_ENCODING.GetString(Cutting));//切纸
                    lpt.PrintClose();
                }
                else
                {
                    Log4NetManager.WriteLog("LptPrint并口打印失败");
                }
            }
            catch (Exception ex)
            {
                Log4NetManager.WriteLog("LptPrint并口打印" + ex);
            }
            #endregion
        }

        /// <summary> 免驱打印 - 无界打印 </summary>
        private void DriverFreePrint(string Text, List<byte[]> PrintTxt = null)
        {
            // Prints on USB printer 0. Finding no ports is logged, but the link is still
            // attempted. When PrintTxt has entries, they are sent as raw arrays instead of Text;
            // either way a line break and the cut follow. The port is closed in the finally block.
            DriveFreePrint _fastPrint = new DriveFreePrint();
            try
            {
                _fastPrint.NewUsb.FindUSBPrinter();  //寻找USB打印机
                if (_fastPrint.NewUsb.USBPortCount <= 0)
                {
                    Log4NetManager.WriteLog("未找到可用USB端口");
                }
                if (_fastPrint.NewUsb.LinkUSB(0))  //0是默认的打印机
                {
                    _fastPrint.SendData2USB(" ");
                    _fastPrint.SendData2USB(" ");
                    if (PrintTxt != null && PrintTxt.Count > 0)
                    {
                        foreach (var item in PrintTxt)
                        {
                            _fastPrint.NewUsb.SendData2USB(item, item.Length);
                        }
                    }
                    else
                    {
                        _fastPrint.SendData2USB(Text);  //向打印机发送数据
                    }

                    _fastPrint.SendData2USB("\r\n");  //向打印机发送数据
                    _fastPrint.SendData2USB(GlobalData.PRINT_ENCODING.GetString(Cutting));  
                }
                else
                {
                    Log4NetManager.WriteLog("打印机连接失败");
                }
            }
            catch (Exception ex)
            {
                Log4NetManager.WriteLog("DriverFreePrint免驱打印" + ex);
            }
            finally
            {
                _fastPrint.NewUsb.CloseUSBPort();  //关闭打印机
            }
        }

        /// <summary> 获取打印机指令 - 无界打印 </summary>
        /// <param name="sendWidth">宽度</param>
        /// <param name="sendHeight">高度</param>
        /// <param name="cmd1">开始前5次</param>
        /// <param name="cmd2">配置指令</param>
        /// <param name="cmd3">开始后5次，设置居中打印</param>
        /// <param name="cmd4">结束指令</param>
        private void PrintCommand(uint sendWidth, uint sendHeight, out byte[] cmd1, out byte[] cmd2, out byte[] cmd3, out byte[] cmd4)
        {
            // Builds four fixed command arrays for raster printing; only cmd2 depends on the size.
            // The width is given in bytes of 8 dots, and both values are split into a low and a
            // high byte, so width 384 and height 200 give 48, 0, 200, 0.
            cmd1 = new byte[] { 0x1B, 0x40, 0x1D, 0x76, 0x30 };
            cmd2 = new byte[] { 0x00, (byte)(sendWidth / 8 % 256), (byte)(sendWidth / 8 / 256), (byte)(sendHeight % 256), (byte)(sendHeight / 256) };
            cmd3 = new byte[] { 0x1B, 0x40, 0x1B, 0x61, 0x01 };
            cmd4 = new byte[] { 0x1B, 0x40, 0x1D, 0x56, 0x00 };
        }

        /// <summary> 生产打印二维码 - 指定路径,打印时生成更合理 </summary>
        private Bitmap CreateQrCode(string txt)
        {
            // Encodes the text as UTF-8 bytes into a QR bitmap with a white background and error
            // correction level M. The bitmap is saved to GlobalData.PRINT_QRCODE, replacing the
            // last one, and is also returned for display.
            Log4NetManager.WriteLog("进入CreateQrCode");
            #region 生成二维码
            QRCodeEncoder code = new QRCodeEncoder();
            code.QRCodeBackgroundColor = System.Drawing.Color.White;  //设置二维码背景颜色
            code.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
            code.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
            code.QRCodeVersion = 0;
            Bitmap bitmap = code.Encode(txt, Encoding.UTF8);
            bitmap.Save(GlobalData.PRINT_QRCODE);

            #endregion
            return bitmap;
        }

        /// <summary> 生成图片位图打印指令 </summary>
        private static byte[] GetImageBytes(string imagePath)
        {
            // Builds one raster command for the image file. It writes a 4-byte header, then the
            // width in bytes and the height as low and high bytes, then the dots packed 8 per
            // byte, most significant bit first. Each row is padded to a whole byte, so a 100-pixel
            // row gives 13 bytes and the last byte holds 4 dots.
            var data = GetBitmapData(imagePath);
            var dots = data.Dots;
            // Rounds the width up to whole bytes, so 100 pixels gives 12 + 1 = 13. Only the first
            // two bytes of each BitConverter result are written; on a little-endian machine these
            // are the low bytes, so values above 65535 lose their high part.
            byte[] widthBytes = BitConverter.GetBytes(data.Width / 8 + (data.Width % 8 > 0 ? 1 : 0));
            byte[] heightBytes = BitConverter.GetBytes(data.Height);

            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms))
            {
                bw.Write((char)0x1d);
                bw.Write('v');
                bw.Write('0');
                bw.Write((byte)0);

                bw.Write(widthBytes[0]);
                bw.Write(widthBytes[1]);
                bw.Write(heightBytes[0]);
                bw.Write(heightBytes[1]);

                byte data1 = 0;
                byte offset = 0;//偏移量

                int bwCount = 0;
                int dataCount = 0;

                for (int i = 0; i < dots.Count; i++)
                {
                    data1 |= (byte)((dots[i] ? 1 : 0) << (7 - offset));
                    offset++;
                    if (offset >= 8)
                    {
                        bw.Write(data1);
                        offset = 0;
                        data1 = 0;
                    }
                    bwCount++;
                    // At the end of each pixel row, any partial byte is flushed and the bit
                    // position resets, so two rows never share a byte.
                    if (bwCount >= data.Width)
                    {
                        if (offset != 0)
                            bw.Write(data1);
                        bwCount = 0;
                        offset = 0;
                        data1 = 0;
                    }
                    dataCount++;
                }

                return ms.ToArray();
            }
        }

        /// <summary> 读取图片点阵数据 </summary>
        private static BitmapData GetBitmapData(string bmpFileName)
        {
            // Reads the image file into a row-major bit array with one bit per pixel. A bit is
            // true when the pixel's gray level, weighted 0.3, 0.59 and 0.11, is below 127. The
            // bitmap is disposed after reading, and a missing file throws to the caller.
            using (var bitmap = (Bitmap)System.Drawing.Image.FromFile(bmpFileName))
            {
                var threshold = 127;
                var index = 0;
                int dimensions = bitmap.Width * bitmap.Height;

                BitArray dots = new BitArray(dimensions);

                for (var y = 0; y < bitmap.Height; y++)
                {
                    for (var x = 0; x < bitmap.Width; x++)
                    {
                        var color = bitmap.GetPixel(x, y);

                        var luminance = (int)(color.R * 0.3 + color.G * 0.59 + color.B * 0.11);

                        dots[index] = (luminance < threshold);
                        index++;
                    }
                }

                return new BitmapData
                {
                    Dots = dots,
                    Height = bitmap.Height,
                    Width = bitmap.Width
                };
            }
        }

        /// <summary>
        /// Holds the dots in row-major order along with the image size. Inside this class its name
        /// hides System.Drawing.Imaging.BitmapData, which is why ImageSourceToBitmap spells that
        /// type out in full.
        /// </summary>
        public class BitmapData
        {
            public BitArray Dots { get; set; }
            public int Height { get; set; }
            public int Width { get; set; }
        }

        #endregion
        #region 打印机指令

        //无驱打印机指令
        public static byte[] cmd4 = new byte[] { 0x1B, 0x40, 0x1D, 0x56, 0x00 };
        /// <summary>
        /// Command bytes shared by all instances as public static arrays. cmd4 holds the same bytes
        /// as Cutting, and UnDrive sends cmd5 and Chinese to every port before the receipt.
        /// </summary>
        public static byte[] cmd5 = new byte[] { 0x1b, 0x40, 0x1b, 0x61, 0x01 };
        public static byte[] cmdleft = new byte[] { 0x1b, 0x40, 0x1b, 0x61, 0x20 };
        public static byte[] marginleft = new byte[] { 0x1b, 0x40, 0x1d, 0x4c, 0x10, 0x00 };  //左边距
        public static byte[] cmd6 = new byte[] { 0x1d, 0x28, 0x6b, 0x03, 0x00, 0x31, 0x43, 0x05 }; //选择二维码模块大小
        public static byte[] cmd7 = new byte[] { 0x1d, 0x28, 0x6b, 0x0b, 0x00, 0x31, 0x50, 0x30, 0x47, 0x70, 0x72, 0x69, 0x6e, 0x74, 0x65, 0x72 }; //打印二维码
        public static byte[] cmd8 = new byte[] { 0x1d, 0x28, 0x6b, 0x03, 0x00, 0x31, 0x51, 0x30 }; //EC级别
        public static byte[] Chinese = new byte[] { 0x1c, 0x26 };   //汉字打印
        /// <summary>
        /// BigFont is sent before every title, and SmallFont after the member title. Center, Left
        /// and Cutting are used throughout the receipt code.
        /// </summary>
        public static byte[] BigFont = new byte[] { 0x1b, 0x21, 0x30, 0x1c, 0x57, 0x01 };//切换大加粗字体
        public static byte[] SmallFont = new byte[] { 0x1b, 0x21, 0x0, 0x1c, 0x57, 0x00 };//切换小正常字体
        public static byte[] LineFeed = new byte[] { 0x0a };  //换行
        public static byte[] Center = new byte[] { 0x1b, 0x61, 0x01 };     //居中
        /// <summary>
        /// Left holds the same bytes as cmdleft. nomalFont appends it, so each return to the normal
        /// font also returns to left alignment.
        /// </summary>
        public static byte[] Left = new byte[] { 0x1b, 0x40, 0x1b, 0x61, 0x20 };     //左对齐
        public static byte[] Cutting = new byte[] { 0x1b, 0x40, 0x1d, 0x56, 0x00 };   //切纸
        /// <summary>
        /// DividingLine chooses between these two lines based on is_ticket80.
        /// </summary>
        private readonly string dotLine58 = "-------------------------------"; //横虚线
        private readonly string dotLine80 = "-----------------------------------------------"; //横虚线
        #endregion
    }
}
