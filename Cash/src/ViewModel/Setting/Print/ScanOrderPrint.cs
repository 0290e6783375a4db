/*
 * Prints scan-to-order tickets on every saved printer enabled for the bill type, print_times
 * copies each: a checkout bill when bill_type is 0, a kitchen bill otherwise. Print loads the
 * printers and ticket width on the calling thread, then runs StartPrint on a new STA thread. Under
 * a static lock, StartPrint walks copies and printers and picks a transport by print_type. The
 * socket, serial, LPT and driver-free paths open a connection and call PrintData, whose SendMsg
 * and LineFeed route by the current printerInfo. The USB path prints a WPF template window
 * instead.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows;
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.Views.Setting.Print;
using Cash.Win;
using libUsbContorl;
using PrintDialog = System.Windows.Controls.PrintDialog;

namespace Cash.ViewModel.Setting.Print
{
    public class ScanOrderPrint
    {
        /// <summary>
        /// Line widths in display columns (Chinese characters count as two) for 58 mm and 80 mm
        /// paper; GetCount pads up to them to right-align the total.
        /// </summary>
        private readonly int char58 = 30;
        private readonly int char80 = 46;
        private readonly string dotLine58 = "................................";
        private readonly string dotLine80 = "................................................";
        private readonly string hollow = " ";
        /// <summary>
        /// The lock is static, so print runs from every instance of this class are serialized, not
        /// only those of one instance.
        /// </summary>
        private static readonly object scanPrint = new object();
        private PrinterConfigModel printerInfo;
        private List<PrinterConfigModel> allPrinter;
        private Model.PCModel.ScanOrderPrintInfo info;
        private UsbOperation usbOperation;
        private bool is_ticket80;
        private SerialPort serialPort;
        private LptPortPrint lpt;
        private Socket socket;
        private int currentNum;

        /// <summary>
        /// Checkout bills (bill_type 0) go to printers marked is_scancode_settle. All other bills
        /// go to printers marked is_scancode_kitchen.
        /// </summary>
        public void Print(Model.PCModel.ScanOrderPrintInfo info)
        {
            this.info = info;
            var printerAll = new PrinterConfigBLL().GetPrinterAllInfo();
            allPrinter = printerAll.Where(c => info.bill_type == 0 ? c.is_scancode_settle : c.is_scancode_kitchen).ToList();
            var ticketModel = new TicketConfigBLL().Query(PreStyle.scanOrderPrinter);
            is_ticket80 = ticketModel.ticket_print_width == (int)PrintPanelWidth.mm80;
            // The thread is STA because the USB path creates and shows a WPF window, which WPF
            // allows only on STA threads.
            var thread = new Thread(StartPrint);
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        private void StartPrint()
        {
            lock(scanPrint)
            {
                for (int i = 0; i < info.print_times; i++)
                {
                    // Copy numbers are 1-based and are printed as NO.n/print_times at the top of
                    // each ticket.
                    currentNum = i + 1;
                    for (int j = 0; j < allPrinter.Count; j++)
                    {
                        printerInfo = allPrinter[j];
                        switch ((PrinterType)printerInfo.print_type)
                        {
                            // Default and unknown printer types print nothing.
                            case PrinterType.Default:
                                break;
                            case PrinterType.USB:
                                // A fresh template is built for each job because UsbPrint closes
                                // the window it is given.
                                ScanOrderPrintTemplate spt = new ScanOrderPrintTemplate();
                                UsbPrint(spt);
                                break;
                            case PrinterType.NetWork:
                                NetworkPrint();
                                break;
                            case PrinterType.SeriapPort:
                                SerialPortPrint();
                                break;
                            case PrinterType.LPT:
                                LptPrint();
                                break;
                            case PrinterType.DriveFree:
                                UnDrive();
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        private void UsbPrint(ScanOrderPrintTemplate spt)
        {
            try
            {
                PrintDialog printDialog = new PrintDialog();
                // When no queue matching print_name is selected, the method returns early; the
                // finally block still closes the template.
                if (!PrintHelper.UsbSelectPrintQuere(printDialog, printerInfo.print_name))
                {
                    return;
                }
                if (is_ticket80)
                {
                    // On 80 mm paper the template is widened by 60 and shifted right by a left
                    // margin of 30.
                    spt.stackPanel.Margin = new Thickness(30, 10, 10, 10);
                    spt.Width += 60;
                }
                // The window is placed far below the screen, so Show gives it a layout for
                // PrintVisual while it stays out of view.
                spt.Top = 9999;
                spt.SetData(info, currentNum);
                spt.Show();
                printDialog.PrintVisual(spt, "扫码点餐小票");
            }
            catch (Exception ex)
            {
                Log4NetManager.WriteLog("扫码点餐小票驱动打印异常:" + ex.Message);
            }
            finally
            {
                spt?.Close();
            }
        }

        private void SerialPortPrint()
        {
            Log4NetManager.WriteLog("开始扫码点餐小票串口打印");
            try
            {
                // A port is built only when the field is null. The finally block always disposes
                // and clears it, so each job opens a fresh port with the current printer's
                // settings.
                if (serialPort == null)
                {
                    serialPort = new SerialPort();
                    serialPort.PortName = printerInfo.print_serialport;
                    // A baud rate string that is not a number makes Convert throw; the exception
                    // is caught and logged below.
                    serialPort.BaudRate = Convert.ToInt32(printerInfo.print_baudrate);
                    serialPort.Parity = Parity.None;
                    serialPort.DataBits = 8;
                    serialPort.StopBits = StopBits.One;
                    serialPort.ReadBufferSize = 104857600;
                    serialPort.WriteBufferSize = 104857600;
                    serialPort.ReadTimeout = 100;
                    serialPort.WriteTimeout = 10000;
                    if (!serialPort.IsOpen)
                    {
                        serialPort.Open();
                    }
                }
                // Strings passed to Write on this port are encoded as GB2312.
                serialPort.Encoding = Encoding.GetEncoding("GB2312");
                PrintData();
            }
            catch (Exception ex)
            {
                LogManager.Log4NetManager.WriteLog("扫码点餐小票串口打印异常:" + ex.Message);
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
        }
        private void LptPrint()
        {
            Log4NetManager.WriteLog("开始扫码点餐小票并口打印");
            try
            {
                // The LptPortPrint object is reused between jobs, but each job opens the
                // configured port again and closes it in finally.
                if (lpt == null)
                {
                    lpt = new LptPortPrint();
                }
                if (!lpt.PrintOpen(printerInfo.print_lptport))
                {
                    // When the port cannot be opened, the user sees a message and nothing is sent;
                    // PrintClose still runs in finally.
                    MessageControlManager.Show("端口打开失败", GlobalData.MinorToken);
                    return;
                }
                PrintData();
            }
            catch (Exception ex)
            {
                LogManager.Log4NetManager.WriteLog("扫码点餐小票并口打印异常:" + ex.Message);
            }
            finally
            {
                lpt?.PrintClose();
            }
        }

        private void UnDrive()
        {
            Log4NetManager.WriteLog("开始扫码点餐小票免驱打印");
            if (usbOperation == null)
            {
                usbOperation = new UsbOperation();
            }
            // Printers are searched again on each job. The ticket goes to every USB printer found,
            // not to one chosen by the saved settings.
            usbOperation.FindUSBPrinter();
            if (usbOperation.USBPortCount <= 0)
            {
                return;
            }
            for (int i = 0; i < usbOperation.USBPortCount; i++)
            {
                // Each port has its own try/finally, so a failure on one port is logged, that port
                // is closed and the loop moves on to the next.
                try
                {
                    usbOperation.LinkUSB(i);
                    // Chinese mode is switched on before any ticket text.
                    SendData2USB(PrintCommand.Chinese);
                    PrintData();
                }
                catch (Exception ex)
                {
                    LogManager.Log4NetManager.WriteLog("扫码点餐小票免驱打印异常:" + ex.Message);
                }
                finally
                {
                    usbOperation?.CloseUSBPort();
                }
            }
        }

        private void NetworkPrint()
        {
            Log4NetManager.WriteLog("开始扫码点餐小票网络打印");
            // Both address and port must be non-empty. Malformed values make IPAddress.Parse or
            // Convert throw; that is caught and logged below.
            if (string.IsNullOrEmpty(printerInfo.print_ip)||string.IsNullOrEmpty(printerInfo.print_port))
            {
                MessageControlManager.Show("打印机配置不正确", GlobalData.MinorToken);
                return;
            }
            try
            {
                var point = new IPEndPoint(IPAddress.Parse(printerInfo.print_ip), Convert.ToInt32(printerInfo.print_port));
                socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                if (!Command.IsSocketConnected(socket))
                {
                    MessageControlManager.Show("检查参数及网络后重试", GlobalData.MinorToken);
                    return;
                }
                socket.Connect(point);
                PrintData();
            }
            catch (Exception ex)
            {
                LogManager.Log4NetManager.WriteLog("扫码点餐小票网络打印异常:" + ex.Message);
            }
            finally
            {
                // The socket is closed even when sending fails part way through.
                socket?.Close();
            }
        }

        private void PrintData()
        {
            // Sections go out in a fixed order: copy number, add-on mark, shop name, bill title,
            // table or pick-up number, order details, remark, goods, fees, totals, print time,
            // then the cut command.
            PrinterType printType = (PrinterType)printerInfo.print_type;
            // Every PrintCommand array holds only bytes below 0x80. Turning one into a string with
            // Encoding.Default and back in SendMsg therefore keeps the bytes unchanged under
            // ASCII-compatible encodings.
            SendMsg(Encoding.Default.GetString(PrintCommand.SmallFont));
            SendMsg(Encoding.Default.GetString(PrintCommand.Left));
            SendMsg(string.Format("NO.{0}/{1}", currentNum, info.print_times));
            LineFeed();
            AddOrder();
            SendMsg(Encoding.Default.GetString(PrintCommand.SmallFont));
            SendMsg(Encoding.Default.GetString(PrintCommand.Center));
            SendMsg(info.shop_name);
            // LineFeed sends nothing for LPT, so on that port a space follows the shop name
            // instead of two blank lines.
            if (printType == PrinterType.LPT)
            {
                SendMsg(" ");
            }
            else
            {
                LineFeed(2);
            }
            SendMsg(GetTitleName());
            LineFeed();
            SendMsg(Encoding.Default.GetString(PrintCommand.BigFont));
            SendMsg(GetTitle());
            LineFeed();      
            SendMsg(Encoding.Default.GetString(PrintCommand.SmallFont));
            LineFeed();
            SendMsg(Encoding.Default.GetString(PrintCommand.Left));
            SendMsg(GetDotLine());
            LineFeed();
            // Network printers get the left-align bytes a second time, written straight to the
            // socket.
            if (printType == PrinterType.NetWork)
            {
                socket.Send(PrintCommand.Left);
            }
            SendMsg(string.Format("人数：{0}", info.people_count));
            LineFeed();
            SendMsg("订单号：" + info.trace_no);
            LineFeed();
            SendMsg("下单时间："+info.bill_time);
            LineFeed();
            SendMsg(GetDotLine());
            LineFeed();
            SendMsg(Encoding.Default.GetString(PrintCommand.BigFont));
            SendMsg("备注：" + info.attach);
            LineFeed();
            SendMsg(Encoding.Default.GetString(PrintCommand.SmallFont));
            if (printType != PrinterType.LPT)
            {
                SendMsg(Encoding.Default.GetString(PrintCommand.Left));
            }
            SendMsg(GetDotLine());
            LineFeed();
            SendMsg(DishTitle());
            LineFeed();
            GoodListInfo();
            EatPack();
            // Network and serial printers get small font set again before the separator line.
            if (printType == PrinterType.NetWork ||printType==PrinterType.SeriapPort)
            {
                SendMsg(Encoding.Default.GetString(PrintCommand.SmallFont));
            }
            SendMsg(GetDotLine());
            LineFeed();
            // Driver-free printers get small font and an extra blank line before the amounts.
            if (printType == PrinterType.DriveFree)
            {
                SendMsg(Encoding.Default.GetString(PrintCommand.SmallFont));
                LineFeed();
            }
            PrintMoney();
            SendMsg(GetDotLine());
            LineFeed();
            SendMsg("打印时间："+Command.GetDate());
            // For LPT the ending is a CRLF written directly, since LineFeed emits nothing there.
            // The other types feed five lines before the cut.
            if (printType == PrinterType.LPT)
            {
                lpt.PrintLine("\r\n");
            }
            else
            {
                LineFeed(5);
            }
            SendMsg(Encoding.Default.GetString(PrintCommand.Cutting));
        }
        /// <summary>
        /// 打印金额
        /// </summary>
        private void PrintMoney()
        {
            // Amounts are stored in cents, so total_fee 1250 prints as ￥12.50. Kitchen bills print
            // only the item count.
            if (info.bill_type==0)
            {
                SendMsg(string.Format("总金额：￥{0:0.00}",((decimal)info.total_fee/100)));
                LineFeed();
                SendMsg(string.Format("优惠金额：￥{0:0.00}", ((decimal)info.discount / 100)));
                LineFeed();
                SendMsg(string.Format("实付金额：￥{0:0.00}", ((decimal)info.balance / 100)));
                LineFeed();
            }else
            {
                SendMsg(GetCount());
                LineFeed();
            }
        }

        private void AddOrder()
        {
            // Only kitchen bills for add-on orders get the extra 加单 line.
            if (info.bill_type==1&&info.add_order)
            {
                SendMsg("加单");
                LineFeed();
            }
        }

        private void EatPack()
        {
            // Checkout bills with a table or packing fee get one extra line laid out like a goods
            // line. GetOrderGood and GetMoney both choose the table fee whenever it is above 0, so
            // at most one of the two fees appears.
            if (info.bill_type==0&&(info.table_fee + info.pack_fee )>0)
            {
                SendMsg(DishInfo(GetOrderGood(), GetMoney()));
                LineFeed();
            }
        }

        private void GoodListInfo()
        {
            for (int i = 0; i < info.orderGoodsList.Count; i++)
            {
                if (info.bill_type == 0)
                {
                    SendMsg(DishInfo(info.orderGoodsList[i]));
                    LineFeed();
                }else
                {
                    SendMsg(DishInfoKitchen(info.orderGoodsList[i]));
                    LineFeed();
                    // On kitchen bills a non-empty practice follows the item on its own line,
                    // prefixed with a dash.
                    if (!string.IsNullOrEmpty(info.orderGoodsList[i].practice))
                    {
                        SendMsg("-" + info.orderGoodsList[i].practice);
                        LineFeed();
                    }
                }
            }
        }

        private void LineFeed(int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                // Only network, serial and driver-free printers receive a feed byte; the other
                // types send nothing here.
                switch ((PrinterType)printerInfo.print_type)
                {
                    case PrinterType.Default:
                        break;
                    case PrinterType.USB:
                        break;
                    case PrinterType.NetWork:
                        socket.Send(PrintCommand.LineFeed);
                        break;
                    case PrinterType.SeriapPort:
                        serialPort.Write(Encoding.Default.GetString(PrintCommand.LineFeed));
                        break;
                    case PrinterType.LPT:
                        break;
                    case PrinterType.DriveFree:
                        SendData2USB(PrintCommand.LineFeed);
                        break;
                    default:
                        break;
                }
            }
        }

        private string GetTitleName()
        {
            return info.bill_type == 0 ? "结账单" : "后厨单";
        }

        private void SendMsg(string str)
        {
            // Each transport encodes text its own way: the socket with Encoding.Default, the
            // serial port with its GB2312 Encoding, LPT with GlobalData.PRINT_ENCODING and
            // driver-free USB with code page 54936.
            switch ((PrinterType)printerInfo.print_type)
            {
                case PrinterType.Default:
                    break;
                case PrinterType.USB:
                    break;
                case PrinterType.NetWork:
                    socket.Send(Encoding.Default.GetBytes(str));
                    break;
                case PrinterType.SeriapPort:
                    serialPort.Write(str);
                    break;
                case PrinterType.LPT:
                    lpt.PrintLine(str);
                    break;
                case PrinterType.DriveFree:
                    SendData2USB(str);
                    break;
                default:
                    break;
            }
        }

        private void SendData2USB(byte[] str)
        {
            // usbOperation is null until UnDrive first runs; UnDrive links a port on it before any
            // sending starts.
            usbOperation.SendData2USB(str, str.Length);
        }

        private void SendData2USB(string str)
        {
            byte[] sendByte = Encoding.GetEncoding(54936).GetBytes(str);
            SendData2USB(sendByte);
        }

        private int GetCharCount(string msg)
        {
            // Display width of a string: characters that Command.IsChinese accepts count as 2
            // columns, all others as 1. Two Latin letters plus one accepted character therefore
            // give 4.
            int sum = 0;
            char[] allChar = msg.ToCharArray();
            for (int i = 0; i < allChar.Length; i++)
            {
                if (Command.IsChinese(allChar[i].ToString()))
                {
                    sum += 2;
                }
                else
                {
                    sum++;
                }
            }
            return sum;
        }
        private string GetDotLine()
        {
            return is_ticket80 ? dotLine80 : dotLine58;
        }
        /// <summary>
        /// 品名等标题信息
        /// </summary>
        /// <returns></returns>
        private string DishTitle()
        {
            if (is_ticket80)
            {
                // The header spacing is fixed to line up with the columns that DishInfo and
                // DishInfoKitchen pad to for each paper width.
                return info.bill_type == 0 ? "品名                       数量   单位   小计" : "品名                       数量          单位";
            }
            return info.bill_type == 0 ? "品名          数量  单位  小计" : "品名          数量        单位";
        }
        /// <summary>
        /// 获取菜品
        /// </summary>
        /// <returns></returns>
        private OrderGoods GetOrderGood()
        {
            OrderGoods og = new OrderGoods();
            if (info.table_fee>0)
            {
                og.name = "餐位费";
                og.unit = "人";
                og.num = info.people_count;
            }
            else
            {
                og.name = "打包费";
                og.unit = "份";
                og.num = 1;
            }
            return og;
        }

        private string GetTitle()
        {
            // A pick-up number, when present, is printed instead of the table name.
            return string.IsNullOrEmpty(info.take_no) ? "桌号：" + info.desk_name : "取餐号：" + info.take_no;
        }

        private string GetMoney()
        {
            string money = string.Empty;
            if (info.table_fee>0)
            {
                money = ((decimal)info.table_fee / 100).ToString("0.00");
            }
            else
            {
                money = ((decimal)info.pack_fee / 100).ToString("0.00");
            }
            return money;
        }
        /// <summary>
        /// 打印总数
        /// </summary>
        /// <returns></returns>
        private string GetCount()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("总计：");
            sb.Append(info.orderGoodsList.Sum(a => a.num));
            sb.Append("件");
            int charCount = GetCharCount(sb.ToString());
            int charLen = is_ticket80 ? char80 : char58;
            if (charCount<charLen)
            {
                for (int d = 0; d < charLen-charCount; d++)
                {
                    sb.Insert(0, hollow);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 打印单个菜品信息
        /// </summary>
        /// <param name="orderGoods"></param>
        /// <param name="total">餐位费或打包费</param>
        /// <returns></returns>
        private string DishInfo(OrderGoods orderGoods, string total = "")
        {
            StringBuilder sbName = new StringBuilder();
            StringBuilder sbNum = new StringBuilder();
            StringBuilder sbuni = new StringBuilder();
            StringBuilder sbMoney = new StringBuilder();

            string realTotal = string.Empty;
            sbNum.Append(orderGoods.num.ToString());
            sbuni.Append(orderGoods.unit);
            sbName.Append(orderGoods.name);
            if (!string.IsNullOrEmpty(total))
            {
                realTotal = total;
            }
            else
            {
                // Without a given total, the subtotal is price times num in cents: price 1250 and
                // num 2 give 25.00.
                realTotal = ((decimal)(orderGoods.price * orderGoods.num) / 100).ToString("0.00");
            }
            // The name is padded by display width to 14 columns, or 28 on 80 mm paper. Longer
            // names are not cut and push the later columns right.
            int nameLength = GetCharCount(orderGoods.name);
            int nameWidth = 14;
            int numWidth = 4;
            if (is_ticket80)
            {
                nameWidth = 28;
            }
            if (nameLength < nameWidth)
            {
                for (int i = 0; i < nameWidth-nameLength; i++)
                {
                    sbName.Append(hollow);
                }

            }
            if (sbNum.Length < numWidth)
            {
                for (int i = 0; i < numWidth - sbNum.Length; i++)
                {
                    sbNum.Append(hollow);
                }

            }
            // The unit is followed by three spaces but is not padded to a fixed width.
            for (int i = 0; i < 3; i++)
            {
                sbuni.Append(hollow);
            }
           
            // The amount is right-aligned within 7 characters, so 25.00 gets two leading spaces.
            // Longer amounts are appended unpadded.
            if (realTotal.Length<7)
            {
                for (int k = 0; k < 7-realTotal.Length; k++)
                {
                    sbMoney.Append(hollow);
                }
                sbMoney.Append(realTotal);
            }
            else
            {
                sbMoney.Append(realTotal);
            }
            
            return sbName.ToString() + " " +sbNum + "  " + sbuni +sbMoney;
        }

        private string DishInfoKitchen(OrderGoods orderGoods)
        {
            StringBuilder sbName = new StringBuilder();
            StringBuilder sbNum = new StringBuilder();
            sbNum.Append(orderGoods.num.ToString());
            sbName.Append(orderGoods.name);
            int nameLength = GetCharCount(orderGoods.name);
            int nameWidth = 14;
            // Kitchen lines carry no amount, so the number field is wider (16, or 19 on 80 mm) to
            // place the unit further right, as in the DishTitle header.
            int numWidth = is_ticket80 ? 19: 16;
            if (is_ticket80)
            {
                nameWidth = 28;

            }
            if (nameLength<nameWidth)
            {
                for (int i = 0; i < nameWidth- nameLength; i++)
                {
                    sbName.Append(hollow);
                }

            }
            for (int i = 0; i < numWidth - sbNum.Length; i++)
            {
                sbNum.Append(hollow);
            }
            return sbName.ToString() + " " + sbNum.ToString() + "  " + orderGoods.unit;
        }
    }
}
