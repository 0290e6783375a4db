using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Cash.Core.Database;
using Cash.Core.Database.BLL;
using Cash.Discern;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.ViewModel.Setting.Print;
using MELVANOR.Tesseract;
using Xunit;

namespace Enterprise.Tests.Settings
{
    /// <summary>The cashier's settings as its settings screens save them and its printing and screen reading use them.</summary>
    [Collection("Cash.Core")]
    public class SettingsTests
    {
        public SettingsTests()
        {
            DBHelper.DbPath = Path.Combine(Path.GetTempPath(), "settings-" + System.Guid.NewGuid().ToString("N"), "CashDB.ini");
            new DBHelper().InitDB();
        }

        [Fact]
        public void Ticket_settings_are_kept_per_ticket_type_as_the_ticket_screen_saves_them()
        {
            // the ticket screen saves the refund ticket (index 1) alone: type index + 1; with sync on, both
            new TicketConfigBLL().Update(new TicketInfoModel { ticket_count = 2, ticket_print_width = 1 }, new List<int> { 2 });
            Assert.Equal(2, new TicketConfigBLL().Query(PreStyle.Refund).ticket_count);
            Assert.Equal(1, new TicketConfigBLL().Query(PreStyle.Pay).ticket_count);

            new TicketConfigBLL().Update(new TicketInfoModel { ticket_count = 3 }, new List<int> { 1, 2 });
            Assert.Equal(3, new TicketConfigBLL().Query(PreStyle.Pay).ticket_count);
            Assert.Equal((int)PreStyle.Refund, new TicketConfigBLL().Query(PreStyle.Refund).ticket_type);
        }

        [Fact]
        public void Amount_reading_settings_are_read_back_under_the_names_they_are_saved_with()
        {
            var discern = new DiscernBLL();
            Assert.NotNull(discern.QueryDiscernInfo().SuperOcrInfo);   // the super OCR page reads it before any save
            discern.UpdateDisCernInfo<int>(DisCernInfo.DiscernType, (int)DiscernType.SuperOCR);   // pay speed page
            discern.UpdateDisCernInfo<bool>(DisCernInfo.IsDiscern, true);
            discern.UpdateWinInfo(DisCernInfo.Horizontalindex, 4);                                 // window area
            discern.UpdateSerialPort(new SerialPortInfo { input_port = "COM3", baudrate = 9600 }); // serial port model
            discern.UpdateSerialPort(new SerialPortInfo { output_port = "COM4" });

            DiscernModel read = discern.QueryDiscernInfo();
            Assert.True(read.is_discern);
            Assert.Equal(DiscernType.SuperOCR, read.discern_type);
            Assert.Equal(4, read.WinInfo.horizontal_index);
            Assert.Equal("COM3", read.SerialPortInfo.input_port);
            Assert.Equal("COM4", read.SerialPortInfo.output_port);
            Assert.Equal(9600, read.SerialPortInfo.baudrate);
        }

        [Fact]
        public void A_saved_printer_panel_stays_one_printer_and_is_the_default()
        {
            // the print page saves its first panel under the panel's number, again on each save
            var printers = new PrinterConfigBLL();
            printers.InsertPrinter(new PrinterConfigModel { id = "42", is_default = true, print_type = (int)PrinterType.USB, print_name = "A" });
            printers.InsertPrinter(new PrinterConfigModel { id = "42", is_default = true, print_type = (int)PrinterType.NetWork, print_ip = "127.0.0.1", print_port = "9100" });

            Assert.Single(printers.GetPrinterAllInfo());
            Assert.Equal((int)PrinterType.NetWork, printers.GetDefaultPrinter().print_type);
        }

        [Fact]
        public void Text_tickets_reach_a_network_printer_with_the_cut_command()
        {
            // the shift handover ticket's text, as ChangeShiftsViewModel prints it
            byte[] received = ReceivedByNetworkPrinter(() => new PrintProvider().PrintText("交班 合计 12.50\n", null));

            Assert.Contains("交班 合计 12.50", Encoding.GetEncoding("GBK").GetString(received));
            Assert.Equal(new byte[] { 0x1B, 0x40, 0x1D, 0x56, 0x00 }, received.Skip(received.Length - 5).ToArray());
        }

        [Fact]
        public void A_scanned_order_prints_its_settle_ticket_text_on_a_network_printer()
        {
            var order = new ScanOrderPrintInfo
            {
                shop_name = "S1001", print_times = 1, bill_type = 0, people_count = 2, trace_no = "T42", attach = "",
                total_fee = 3300, discount = 300, balance = 3000, table_fee = 0, pack_fee = 300,
                orderGoodsList = new List<OrderGoods> { new OrderGoods { name = "Noodles", unit = "bowl", num = 2, price = 1500 } }
            };
            // Print -> StartPrint -> NetworkPrint also hold the USB template and the error dialog (WPF, which Mono can't load):
            // the ticket text that NetworkPrint sends on its connected socket (PrintData, built with PrintCommand) is run directly
            var printJob = new ScanOrderPrint();
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            byte[] received = ReceivedByNetworkPrinter(() =>
            {
                typeof(ScanOrderPrint).GetField("info", flags).SetValue(printJob, order);
                PrinterConfigModel printer = new PrinterConfigBLL().GetDefaultPrinter();
                typeof(ScanOrderPrint).GetField("printerInfo", flags).SetValue(printJob, printer);
                typeof(ScanOrderPrint).GetField("currentNum", flags).SetValue(printJob, 1);
                using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    socket.Connect(IPAddress.Loopback, int.Parse(printer.print_port));
                    typeof(ScanOrderPrint).GetField("socket", flags).SetValue(printJob, socket);
                    typeof(ScanOrderPrint).GetMethod("PrintData", flags).Invoke(printJob, null);
                }
            });

            string text = Encoding.Default.GetString(received);
            Assert.Contains("订单号：T42", text);
            Assert.Matches(@"Noodles\s+2\s+bowl\s+30\.00", text);
            Assert.Contains("实付金额：￥30.00", text);
            Assert.Equal(PrintCommand.Cutting, received.Skip(received.Length - PrintCommand.Cutting.Length).ToArray());
        }

        /// <summary>The bytes a network printer (a listener on 127.0.0.1, the default printer) receives from one print.</summary>
        private static byte[] ReceivedByNetworkPrinter(System.Action print)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                new PrinterConfigBLL().InsertPrinter(new PrinterConfigModel { is_default = true, print_type = (int)PrinterType.NetWork, print_ip = "127.0.0.1", print_port = port.ToString() });
                print();
                var accept = listener.AcceptTcpClientAsync();
                Assert.True(accept.Wait(10000), "the printer was never reached");
                using (var client = accept.Result)
                using (var ms = new MemoryStream())
                {
                    client.ReceiveTimeout = 10000;
                    client.GetStream().CopyTo(ms);
                    return ms.ToArray();
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void The_amount_is_read_off_a_captured_image()
        {
            string path = Path.Combine(Path.GetDirectoryName(DBHelper.DbPath), "ocr.png");
            using (var bmp = new Bitmap(360, 110))
            using (var g = Graphics.FromImage(bmp))
            using (var font = new Font(FontFamily.GenericSansSerif, 44))
            {
                g.Clear(Color.White);
                g.DrawString("¥ 25.80", font, Brushes.Black, 10, 15);
                bmp.Save(path, ImageFormat.Png);
            }

            // ImageDiscern.ImageToTxt reads through XPTesseract.GetText with the program's folder (Application.StartupPath,
            // which holds eng.traineddata beside Cashier.exe); under the test host that is the SDK's, so Debian's tessdata here.
            string text = XPTesseract.GetText("/usr/share/tesseract-ocr/5/tessdata", path);
            Assert.Equal("25.80", new ImageDiscern(new Rectangle(0, 0, 360, 110)).DataPurify(text));
        }
    }
}
