/*
 * Drives a printer settings screen. It stacks one editable panel per configured printer inside a
 * container handed over by the Loaded command, fills the panels from stored printer records, and
 * on save reads them back, validates them and inserts them through PrinterConfigBLL. That
 * container must be set before any other command runs, because adding, removing, default toggling
 * and saving all search it for PrinterMode children. The selected mode index doubles as the print
 * type number, and it decides which input fields are visible, which fields are collected and which
 * test routine runs. Test printing goes to a USB print queue, a raw TCP socket, a serial port, a
 * parallel port or a driver-free USB link; the network path first turns an image into packed
 * raster bytes.
 */
using Cash.CashControls;
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.Win;
using Cash.ViewModel.Setting.Print;
using Cash.Views.Setting.Print;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Threading;
using HandyControl.Controls;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Cash.ViewModel.Setting
{
    /// <summary>
    /// Keeps printer state only in the visual tree of panels, and rebuilds the list it saves from
    /// those panels on every save.
    /// </summary>
    public class PrintViewModel : ViewModelBase
    {
        /// <summary>
        /// Static guard that is set while a network test runs, so a second test request returns at
        /// once instead of opening another socket; the test clears it in its finally block.
        /// </summary>
        private static bool testNetWork;
        /// <summary>
        /// Filled by Verification from the panels in visual order and read by SavePrintData, so it
        /// matches the screen only after Verification has run.
        /// </summary>
        private List<Cash.Model.PCModel.PrinterConfigModel> printerInfos = new List<Cash.Model.PCModel.PrinterConfigModel>();
        private USBPrintViewModel usbPrint = USBPrintViewModel.Instance;
        private NetWorkPrintViewModel NetPrint = NetWorkPrintViewModel.Instance;
        private SerialPortPrintViewModel serialPort = SerialPortPrintViewModel.Instance;
        private LptPortPrintViewModel lptPort = LptPortPrintViewModel.Instance;


        /// <summary>
        /// The container passed to LoadedCmd; every lookup of PrinterMode panels walks its visual
        /// children.
        /// </summary>
        private SimpleStackPanel mainWork;
        /// <summary>
        /// The panel last passed to printEnter.
        /// </summary>
        private Cash.Views.Setting.Print.PrinterMode model;


        private RelayCommand<Cash.Views.Setting.Print.PrinterMode> _printEnter;
        /// <summary>
        /// Each command property creates its RelayCommand on first read and caches it, so bindings
        /// keep getting the same instance unless the setter replaces it.
        /// </summary>
        public RelayCommand<Cash.Views.Setting.Print.PrinterMode> printEnter
        {
            get => _printEnter ?? (_printEnter = new RelayCommand<Cash.Views.Setting.Print.PrinterMode>((p) =>
            {
                PrintEnterMethod(p);
            }));
            set => _printEnter = value;
        }

        private RelayCommand<object> _loadedCmd;
        public RelayCommand<object> LoadedCmd
        {
            get => _loadedCmd ?? (_loadedCmd = new RelayCommand<object>((p) =>
            {
                LoadedMethod(p);
            }));
            set => _loadedCmd = value;
        }
        private RelayCommand<Cash.Views.Setting.Print.PrinterMode> _selectChangeCmd;
        public RelayCommand<Cash.Views.Setting.Print.PrinterMode> SelectChangeCmd
        {
            get => _selectChangeCmd ?? (_selectChangeCmd = new RelayCommand<Cash.Views.Setting.Print.PrinterMode>((P) =>
            {
                SelectChangeMethod(P);
            }));
            set => _selectChangeCmd = value;
        }

        private RelayCommand<Cash.Views.Setting.Print.PrinterMode> _printTestCmd;
        [Obsolete]
        public RelayCommand<Cash.Views.Setting.Print.PrinterMode> PrintTestCmd
        {
            get => _printTestCmd ?? (_printTestCmd = new RelayCommand<Cash.Views.Setting.Print.PrinterMode>((P) =>
            {
                 PrintTestMethod(P);
            }));
            set => _printTestCmd = value;
        }
        private RelayCommand _saveCmd;
        public RelayCommand SaveCmd
        {
            get => _saveCmd ?? (_saveCmd = new RelayCommand(() =>
            {
                SavePrintData();
            }));
            set => _saveCmd = value;
        }

        private RelayCommand<object> _addPrinterCmd;
        /// <summary>
        /// Bound with a non-null parameter, which is how AddPrinterMethod tells a user click apart
        /// from the null passed during loading.
        /// </summary>
        public RelayCommand<object> AddPrinter
        {
            get => _addPrinterCmd ?? (_addPrinterCmd = new RelayCommand<object>((p) =>
            {
                AddPrinterMethod(p);//添加打印机
            }));
            set => _addPrinterCmd = value;
        }

        public PrintViewModel()
        {
        }

        /// <summary>
        /// Expects the container to already hold one PrinterMode. Stored record i is written into
        /// the last panel, after a new panel is added for every i above 0. With three stored
        /// records, record 0 fills the existing panel, and records 1 and 2 each add a panel and
        /// fill it. A null record list leaves the single empty panel as it is.
        /// </summary>
        private void LoadedMethod(object obj)
        {
            this.mainWork = (SimpleStackPanel)obj;
                //加载数据库打印机里面的数据将打印设置界面的数据刷新
               
            var list = Command.FindVisualChildren<Cash.Views.Setting.Print.PrinterMode>(mainWork).ToList();
            // First throws if the container holds no PrinterMode, so the view must supply the
            // initial panel.
            var frist = list.First();
            // The first panel comes from the view, so it subscribes here; later panels subscribe
            // in AddPrinterMethod.
            frist.DefaultPrintClick += Print_DefaultPrintClick;

                List<PrinterConfigModel> PrinterInfos = new Cash.Core.Database.BLL.PrinterConfigBLL().GetPrinterAllInfo();
                if (PrinterInfos == null) { return; }
                for (int i = 0; i < PrinterInfos.Count(); i++)
                {
                    if (i != 0)//从第二个开始添加打印机
                    {
                        AddPrinterMethod(null);
                    }
                    // Looked up again on each pass because AddPrinterMethod has just appended a
                    // panel.
                    var UIList = Command.FindVisualChildren<Cash.Views.Setting.Print.PrinterMode>(mainWork).ToList(); ;
                    var current = UIList[UIList.Count - 1];//最后一个就是刚刚添加的打印机
                    SetPrinterInfo(current, PrinterInfos[i]);
                }

        }
        /// <summary>
        /// Uses the stored print_type as the combo index and calls SelectChangeMethod before
        /// filling fields, so the inputs for that type are visible. The stored id is kept on the
        /// panel so removal and saving can identify it.
        /// </summary>
        private void SetPrinterInfo(PrinterMode mode, PrinterConfigModel data)
        {
            mode.PrintSelectItem.SelectedIndex = data.print_type;
            SelectChangeMethod(mode);
            int print_type = data.print_type;//（0-前台界面，1-USB，2-网络，3-串口，4-并口）
            mode.PrinterNum = data.id;///用于删除打印机的时候传值
            mode.DefaultPrinter = data.is_default;
            mode.Kitchen = data.is_scancode_kitchen;
            mode.Settle = data.is_scancode_settle;
            switch (print_type)
            {
                case (int)PrinterType.USB://usb打印
                    if (!string.IsNullOrEmpty(data.print_name))//打印机型号
                    {
                        // A stored name that is not among the USB printers listed now falls back
                        // to the first entry rather than leaving nothing selected.
                        var index = mode.LoadPrinterInfo().FindIndex(a => a == data.print_name);
                        if (index != -1)
                        {
                            mode.usbPrintList.SelectedIndex = index;
                        }
                        else
                        {
                            mode.usbPrintList.SelectedIndex = 0;
                        }
                    }
                    break;
                case (int)PrinterType.NetWork://网络打印
                    if (!string.IsNullOrEmpty(data.print_ip))//打印机IP地址
                    {
                        mode.IP1.Text = data.print_ip.Split('.')[0];
                        mode.IP2.Text = data.print_ip.Split('.')[1];
                        mode.IP3.Text = data.print_ip.Split('.')[2];
                        mode.IP4.Text = data.print_ip.Split('.')[3];
                    }
                    // The port is written even when no address was stored.
                    mode.NetPort.Text = data.print_port;
                  
                    break;
                case (int)PrinterType.SeriapPort:
                    // The stored port is matched against the ports present now; when it is absent,
                    // FindIndex returns -1 and the list ends up with no selection.
                    int index2 = SerialPort.GetPortNames().ToList().FindIndex(a => a == data.print_serialport);
                    mode.SerialPortList.SelectedIndex = index2;
                    mode.Btl.Text = data.print_baudrate.ToString();
                    break;
                case (int)PrinterType.LPT://并口打印
                    mode.LptPortList.SelectedIndex = mode.lptList.FindIndex(a => a == data.print_lptport);
                    break;
                default:
                    break;

            }
        }

        //记住选项
        private void PrintEnterMethod(PrinterMode printerMode)
        {
            model = printerMode;
        }

        /// <summary>
        /// 添加一个打印机布局
        /// </summary>
        /// <param name="obj"></param>
        private void AddPrinterMethod(object obj)
        {
            Random random = new Random();
            Log4NetManager.WriteLog("进入AddPrinterMethod() 添加新的打印机" );
            // Non-null only when invoked from the AddPrinter button, and then every existing panel
            // is expanded; loading passes null, so restored panels keep their own expanded state.
            if (obj != null)
            {
                if (mainWork.Children.Count > 0)
                {
                    var UIList = Command.FindVisualChildren<Cash.Views.Setting.Print.PrinterMode>(mainWork).ToList(); ;
                    foreach (var item in UIList)
                    {
                        item.ExpanderHeader.IsExpanded = true;
                    }
                }
               
            }
            PrinterMode pm = new Cash.Views.Setting.Print.PrinterMode
            {
                Margin = new Thickness(0, 20, 0, 0),
                BtnRemoveVisual = Visibility.Visible,//有多个打印机的时候开放“删除”快捷按钮
            };

            // A new panel starts in mode 0 with the order options hidden, matching what
            // SelectChangeMethod does for index 0.
            pm.PrintSelectItem.SelectedIndex = 0;//初始化页面值传前台
            pm.order_param.Visibility = Visibility.Collapsed;
            // A random id from 0 to 99 serves as the panel's key for removal, and as the saved id
            // while no stored id exists.
            pm.PrinterNum = random.Next(0,100).ToString();
            pm.RemoveClick += Print_RemoveClick;
            pm.DefaultPrintClick += Print_DefaultPrintClick;
            // Numbered from the container's child count, so with two panels present the new one is
            // titled printer 3.
            pm.ExpanderHeaderName = $"打印机{mainWork.Children.Count + 1}";
            mainWork.Children.Add(pm);

        }

        /// <summary>
        /// 只允许出现一个默认打印机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Print_DefaultPrintClick(object sender, RoutedEventArgs e)
        {
            // Unchecking the current default is undone by re-checking the box, so a click can only
            // make this panel the default. Checking it clears the flag on every other panel; with
            // a single panel there is nothing else to clear.
            CheckBox btnCurrent = sender as CheckBox;
            var UIList = Command.FindVisualChildren<Cash.Views.Setting.Print.PrinterMode>(mainWork);
            if (!btnCurrent.IsChecked.Value)
            {
                btnCurrent.IsChecked = true;
                return;
            }
            if (UIList.Count() == 1) return;
            UIList = Command.FindVisualChildren<Cash.Views.Setting.Print.PrinterMode>(mainWork);
            foreach (var item in UIList)
            {
                if (!(item.default_printer==btnCurrent))
                {
                    item.DefaultPrinter = false;
                }
            }
        }
      
        /// <summary>
        /// 删除打印机
        /// </summary>
        private void Print_RemoveClick(string id)
        {
            // Finds the panel by the id its remove button passes, detaches both handlers before
            // removing it, then renames the remaining panels and moves the default flag if needed.
            Log4NetManager.WriteLog("进入Print_RemoveClick() 删除打印机");
            if (string.IsNullOrEmpty(id)) { return; }
            var UIList = Command.FindVisualChildren<Cash.Views.Setting.Print.PrinterMode>(mainWork);
            // First throws if no panel carries that id.
            var current = UIList.First(a => a.PrinterNum == id);
            current.DefaultPrintClick -= Print_DefaultPrintClick;
            current.RemoveClick -= Print_RemoveClick;
            mainWork.Children.Remove(current);

            // The first panel keeps its title and the rest are renamed from 2 upward in order;
            // removing the second of four panels turns titles 3 and 4 into 2 and 3.
            UIList = Command.FindVisualChildren<Cash.Views.Setting.Print.PrinterMode>(mainWork).Skip(1);
            int currentNum = 2;
            foreach (var item in UIList.ToList())
            {
                item.ExpanderHeaderName = $"打印机{currentNum}";//刷新UI
                currentNum++;
            }
            // If the removed panel was the default, the last remaining panel takes the flag.
            if (current.DefaultPrinter)
            {
                Command.FindVisualChildren<Cash.Views.Setting.Print.PrinterMode>(mainWork).Last().DefaultPrinter = true;
            }
        }
        /// <summary>
        /// 打印机选择
        /// </summary>
        /// <param name="SelectModel"></param>
        public void SelectChangeMethod(Cash.Views.Setting.Print.PrinterMode SelectModel)
        {
            // Index 0 hides the order options and the test button; every other mode shows the test
            // button.
            int printChecedIndex = SelectModel.PrintSelectItem.SelectedIndex;
            if (printChecedIndex == 0)
            {
                SelectModel.order_param.Visibility = Visibility.Collapsed;
                SelectModel.PrintTest.Visibility = Visibility.Collapsed;
            }
            else
            {
                SelectModel.PrintTest.Visibility = Visibility.Visible;
            }

            // All type-specific groups are collapsed first, so switching modes never leaves a
            // previous mode's inputs showing; the switch then reveals only the group for the
            // chosen mode.
            SelectModel.USBPrintName.Visibility = Visibility.Collapsed;
            SelectModel.NetWorkPrintIP.Visibility = Visibility.Collapsed;
            SelectModel.NetWorkPrintPort.Visibility = Visibility.Collapsed;
            SelectModel.SerialPortPrintInput.Visibility = Visibility.Collapsed;
            SelectModel.SerialPortPrintBaudRate.Visibility = Visibility.Collapsed;
            SelectModel.LptPrintOutPut.Visibility = Visibility.Collapsed;

            switch (printChecedIndex)
            {
                case (int)PrinterType.Default://前台
                    break;
                case (int)PrinterType.USB://usb打印
                    SelectModel.USBPrintName.Visibility = Visibility.Visible;
                    break;
                case (int)PrinterType.NetWork://网络打印
                    SelectModel.NetWorkPrintIP.Visibility = Visibility.Visible;
                    SelectModel.NetWorkPrintPort.Visibility = Visibility.Visible;
                    break;
                case (int)PrinterType.SeriapPort://串口打印
                    SelectModel.SerialPortPrintInput.Visibility = Visibility.Visible;
                    SelectModel.SerialPortPrintBaudRate.Visibility = Visibility.Visible;
                    break;
                case (int)PrinterType.LPT://并口打印
                    SelectModel.LptPrintOutPut.Visibility = Visibility.Visible;
                    break;
                case (int)PrinterType.DriveFree://驱动自由打印
                    // Hidden, unlike Collapsed, keeps the group's layout space while showing
                    // nothing.
                    SelectModel.LptPrintOutPut.Visibility = Visibility.Hidden;//驱动自由
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 打印测试
        /// </summary>
        /// <param name="printModel"></param>
        private void PrintTestMethod(PrinterMode printModel)
        {
            try
            {

                PrinterConfigModel printParam = new PrinterConfigModel();
                 
                // Validation, window creation and the chosen test all run through
                // CheckBeginInvokeOnUI, which runs the action at once when already on the UI
                // thread and otherwise queues it there.
                DispatcherHelper.CheckBeginInvokeOnUI(() =>
                {
                    // Dispatches on the type that CheckPrintData copied from the mode selector;
                    // printParam holds only the fields for that type.
                    bool isValid= CheckPrintData(printModel,out printParam);
                    if (isValid)
                    {
                        PrintTestWindow printtest = new PrintTestWindow();
                        if (printParam.print_type==(int)PrinterType.USB)//USB打印
                        {
                            USBPrintTest( printtest, printParam);
                        }
                        else if (printParam.print_type == (int)PrinterType.NetWork)
                        {
                            NetPrintTest(printParam);
                        }
                        else if (printParam.print_type == (int)PrinterType.SeriapPort)//串口
                        {
                            SerialPrintTest(printParam);
                        }
                        else if (printParam.print_type == (int)PrinterType.LPT)//并口
                        {
                            LptPrintTest(printParam);
                        }
                        else if (printParam.print_type == (int)PrinterType.DriveFree)//驱动自由打印
                        {
                            DriverFreePrintTest();
                        }
                        else
                        {
                            Log4NetManager.WriteLog("其他的打印方法");
                        }
                    }

                });

           
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog("打印测试", ex);
            }

        }

        /// <summary>
        /// 打印测试验证打印数据
        /// </summary>
        /// <param name="printModel"></param>
        /// <param name="printParam"></param>
        /// <returns></returns>
        private bool CheckPrintData(PrinterMode printModel,out PrinterConfigModel printParam)
        {
            // The out parameter is assigned before any check, so callers get an object holding at
            // least print_type even when false is returned. Type 0, or no selection (-1), shows a
            // prompt; types 1 to 4 need their own fields filled; 5 needs nothing; higher numbers
            // fail without a message.
            int printType = printModel.PrintSelectItem.SelectedIndex;//打印类型
            PrinterConfigModel printParams = new PrinterConfigModel();
            printParams.print_type = printType;
            printParam = printParams;
            if (printType <= 0)
            {
                MessageControlManager.Show($"请选择打印模式", GlobalData.MinorToken);
                return false;
            }
            else if (printType == 1)
            {
                // The selected value's text becomes print_name only when it is non-empty.
                if (string.IsNullOrEmpty(printModel.usbPrintList.SelectedValue?.ToString()))
                {
                    MessageControlManager.Show($"请选择USB打印机名称", GlobalData.MinorToken);
                    return false;
                }
                else
                {
                    printParams.print_name = printModel.usbPrintList.SelectedValue?.ToString();
                    printParam = printParams;
                }

            }
            else if (printType == 2)
            {
                if (!string.IsNullOrEmpty(printModel.NetPort.Text) && !string.IsNullOrEmpty(printModel.IP1.Text) && !string.IsNullOrEmpty(printModel.IP2.Text)
                    && !string.IsNullOrEmpty(printModel.IP3.Text) && !string.IsNullOrEmpty(printModel.IP4.Text))
                {
                    string ipStr = printModel.IP1.Text + "." + printModel.IP2.Text + "." + printModel.IP3.Text + "." + printModel.IP4.Text;
                    printParams.print_ip = ipStr;
                    printParams.print_port = printModel.NetPort.Text;
                    printParam = printParams;
                }
                else
                {
                    MessageControlManager.Show($"请先配置网络打印IP或端口", GlobalData.MinorToken);
                    return false;
                }
            }
            else if (printType == 3)
            {
                // Both a baud rate and a port must be selected in their lists; the stored values
                // are their texts, not the indices.
                if (printModel.Btl.SelectedIndex != -1 && printModel.SerialPortList.SelectedIndex != -1)
                {
                    printParams.print_serialport = printModel.SerialPortList.Text;
                    printParams.print_baudrate = printModel.Btl.Text;
                    printParam = printParams;
                    Log4NetManager.WriteLog($"串口打印,COM={printModel.SerialPortList.Text}");
                    Log4NetManager.WriteLog($"串口打印,COM2={printParams.print_serialport}");
                }
                else
                {
                    Log4NetManager.WriteLog($"串口打印,COM={printParams.print_serialport}");
                    MessageControlManager.Show($"配置串口失败,请检查串口或波特率后重试", GlobalData.MinorToken);
                    return false;
                }

            }
            else if (printType == 4)
            {
                if (!string.IsNullOrEmpty(printModel.LptPortList.Text))
                {
                    printParams.print_lptport = printModel.LptPortList.Text;
                    printParam = printParams;
                }
                else
                {
                    MessageControlManager.Show($"配置并口失败,请检查并口是否配置", GlobalData.MinorToken);
                    return false;
                }
            }
            else if (printType == 5)
            {
                // Driver-free mode needs no parameters because DriverFreePrintTest finds the
                // printer itself.
                return true;
            }
            else
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// USB打印控件调用预览
        /// </summary>
        /// <param name="window"></param>
        /// <param name="printerInfo"></param>
        private void UsbPrintWindow(System.Windows.Window window, PrinterConfigModel printerInfo)
        {
            // Scales the window eightfold and lays it out inside the dialog's printable area less
            // 20 units in width and height. It prints only if PrintHelper can point the dialog at
            // the named queue; any exception is logged and swallowed.
            try
            {
                var config = new PrintDialog();
                window.LayoutTransform = new ScaleTransform(8, 8);
                var size = new System.Windows.Size(config.PrintableAreaWidth - 20, config.PrintableAreaHeight - 20);
                window.Measure(size);
                window.Arrange(new Rect(0, 0, size.Width, size.Height));
               if( !PrintHelper.UsbSelectPrintQuere(config, printerInfo.print_name))
                {
                    return;
                }
                config.PrintVisual(window, "USB打印窗口");
                return;
            }
            catch (Exception ex)
            {
                Log4NetManager.WriteLog("USB打印窗口异常:" + ex.Message);
                return;
            }
        }

        /// <summary>
        /// USB打印机打印测试
        /// </summary>
        /// <param name="printtest"></param>
        /// <param name="printParam"></param>
        private static void USBPrintTest(PrintTestWindow printtest, PrinterConfigModel printParam)
        {
           
            // The window is shown first so its content is laid out before PrintVisual reads it; a
            // queue that cannot be selected by name ends the test before printing.
            var printDialog = new PrintDialog();
            printtest.Show();
            if (!PrintHelper.UsbSelectPrintQuere(printDialog, printParam.print_name))
            {
                return;
            }
            try
            {
                printDialog.PrintVisual(printtest.testPrintWindow, "USBPrintTest");
                return;
            }
            catch { return; }
            finally
            {
                // Runs after both a successful print and a swallowed print error.
                printtest?.Close();
                printtest.LayoutTransform = null;
            }

        }

        /// <summary>
        /// 网络打印机打印测试
        /// </summary>
        /// <param name="printParam"></param>
        private static void NetPrintTest( PrinterConfigModel printParam)
        {
            // An address that IPAddress.TryParse cannot read is rejected before the loading dialog
            // appears. The flag is raised only after that check, so an invalid address never
            // blocks later tests.
            if (testNetWork)
            {
                return;
            }
            IPAddress address = IPAddress.None;
            if (!IPAddress.TryParse(printParam.print_ip, out address))
            {
                MessageControlManager.Show("无效的IP地址", null);
                return;
            }
            testNetWork = true;
            DialogEx dialog = LoadingControlManager.Show(GlobalData.MinorToken);
            // Image conversion, connection and sending run on a background task; a non-numeric
            // port makes Convert.ToInt32 throw, which the outer catch logs.
            TaskExHelper.Run(() =>
            {
                try
                {
                    uint sendWidth;
                    uint sendHeight;
                    byte[] SendBmpData;
                    // An empty path makes GetImageParam use the configured test image.
                    if (!GetImageParam(out sendWidth, out sendHeight, out SendBmpData, ""))
                    {
                        Log4NetManager.WriteLog("NetPrintTest网络打印失败");
                        return;
                    }
               
                    byte[] Information_Data;
                    byte[] PrintDataCmd_Data;
                    byte[] LineFeed_Data;
                    byte[] QPosPrintCmd_CutterCommand_Data;
                    // The width and height passed here are already rounded up to multiples of 8,
                    // so the header's size matches SendBmpData's length of width / 8 times height
                    // bytes.
                    PrintCommand(sendWidth, sendHeight, out Information_Data, out PrintDataCmd_Data, out LineFeed_Data, out QPosPrintCmd_CutterCommand_Data);
                    IPEndPoint point = new IPEndPoint(IPAddress.Parse(printParam.print_ip), Convert.ToInt32(printParam.print_port));
                    var pt = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    if (!Command.IsSocketConnected(pt))
                    {
                        Log4NetManager.WriteLog("PrintTest网络打印机连接失败");
                        return;
                    }
                    try
                    {
                        // Send order matters. The raster header (Information_Data then
                        // PrintDataCmd_Data) must be followed immediately by the bitmap bytes, so
                        // the reset/centre block is sent before the header, and the header's own
                        // leading reset (ESC @, 2 bytes) is skipped so it does not undo the centring.
                        pt.Connect(point);
                        pt.Send(LineFeed_Data, LineFeed_Data.Length, SocketFlags.None);
                        pt.Send(Information_Data, 2, Information_Data.Length - 2, SocketFlags.None);
                        pt.Send(PrintDataCmd_Data, PrintDataCmd_Data.Length, SocketFlags.None);
                        pt.Send(SendBmpData, SendBmpData.Length, SocketFlags.None);
                        pt.Send(QPosPrintCmd_CutterCommand_Data, QPosPrintCmd_CutterCommand_Data.Length, SocketFlags.None);
                    }
                    catch (Exception ex2)
                    {
                        Log4NetManager.WriteLog("PrintTest网络打印机配置失败:" + ex2);
                    }
                    finally
                    {
                        pt.Close();
                    }
                }
                catch (Exception ex)
                {
                    Log4NetManager.ErrorLog("网络打印测试异常", ex);
                }
                finally
                {
                    // The flag is cleared and the loading dialog closed whatever happened; the
                    // close is marshalled to the UI thread because this runs on the task.
                    testNetWork = false;
                    DispatcherHelper.CheckBeginInvokeOnUI(() => { dialog.Close(); });
                }
            }, null);
        }
        /// <summary>
        /// 串口打印测试
        /// </summary>
        private static void SerialPrintTest(PrinterConfigModel printParam)
        {

            // Opens the configured port at the stored baud rate with 8 data bits, no parity and
            // one stop bit, then writes the two test lines followed by a command block. The port
            // is always closed and disposed, and failures are only logged.
            string text = "测试串口打印\r\n测试串口打印\r\n\r\n\r\n";
            byte[] buff = Encoding.Default.GetBytes(text); //used to Store ASCII chars
            byte[] byte_initPtr = new byte[] { 0x1b, 0x40, 0x1d, 0x56, 0x00 };
            byte[] byte_centPtr = new byte[] { 0x1b, 0x40, 0x1b, 0x61, 0x01 };
            SerialPort serialPort = new SerialPort();
            try
            {
                serialPort.PortName = printParam.print_serialport;
                // Baud rate text that is not a number throws here and is logged by the catch.
                serialPort.BaudRate = Convert.ToInt32(printParam.print_baudrate);
                serialPort.Parity = (Parity)Enum.Parse(typeof(Parity), "None");

                serialPort.DataBits = 8;
                serialPort.StopBits = (StopBits)Enum.Parse(typeof(StopBits), "One");

                // 1024 * 1024 * 100 is 104,857,600 bytes for each buffer; a write may block for up
                // to 10 seconds before timing out.
                serialPort.ReadBufferSize = 1024 * 1024 * 100;
                serialPort.WriteBufferSize = 1024 * 1024 * 100;
                serialPort.ReadTimeout = 100;
                serialPort.WriteTimeout = 10000;
                serialPort.Open();
                //开启串口
                serialPort.Write(buff, 0, buff.Length);
                serialPort.Write(byte_initPtr, 0, byte_initPtr.Length);

                return;
            }
            catch (Exception ex)
            {
                Log4NetManager.WriteLog("SerialPrintTest串口打印机配置失败" + ex);
            }
            finally
            {
                serialPort.Close(); // Close serial port
                serialPort.Dispose();
            }
        }

        /// <summary>
        /// The layout transform is removed while rendering, so the bitmap has the canvas's own
        /// Width and Height, and it is restored afterwards. At 96 DPI one device-independent unit
        /// is one pixel, so a 300 by 200 canvas gives a 300 by 200 PNG. The canvas needs explicit
        /// Width and Height values.
        /// </summary>
        public void ExportToPng(Uri path, Canvas surface)
        {
            if (path == null) return;

            // 备份transform
            Transform transform = surface.LayoutTransform;

            // 清除transform
            surface.LayoutTransform = null;

            // 获取size
            var size = new System.Windows.Size(surface.Width, surface.Height);

            // 调整大小至传入的size
            surface.Measure(size);
            surface.Arrange(new Rect(size));

            // 渲染
            RenderTargetBitmap renderBitmap = new RenderTargetBitmap((int)size.Width, (int)size.Height, 96d, 96d, PixelFormats.Pbgra32);
            renderBitmap.Render(surface);

            // Save
            using (FileStream outStream = new FileStream(path.LocalPath, FileMode.Create))
            {
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(renderBitmap));
                encoder.Save(outStream);
            }

            // 重新赋值Transform
            surface.LayoutTransform = transform;
        }


        /// <summary>
        /// Builds a raster print block: a header carrying the row width in bytes and the height in
        /// dots, each as two bytes, followed by the dots packed eight per byte, leftmost first,
        /// with every row padded to a whole byte.
        /// </summary>
        private static byte[] GetImageBytes( string imagePath)
        {
            BitmapData data = GetBitmapData(imagePath);
            BitArray dots = data.Dots;
            // Rounds the width up to whole bytes: 203 dots gives 25 + 1 = 26 bytes per row.
            byte[] width = BitConverter.GetBytes(data.Width / 8 + ((data.Width % 8 > 0) ? 1 : 0));
            byte[] height = BitConverter.GetBytes(data.Height);

            byte[] rasterCommand;
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    //写入图片打印需要用到的指令
                    writer.Write((char)0x1D);
                    writer.Write((char)'v');
                    writer.Write('0');
                    writer.Write((byte)0);
                    // Only the two low bytes of each Int32 are written, in the order BitConverter
                    // returns them, which is low byte first on little-endian machines.
                    writer.Write(width[0]);
                    writer.Write(width[1]);
                    writer.Write(height[0]);
                    writer.Write(height[1]);

                    byte b = 0;
                    byte i = 0;
                    int x = 0;
                    int y = 0;
                    for (int c = 0; c < dots.Count; c++)
                    {
                        // Bit 7 holds the first dot of each group of eight.
                        b |= (byte)((dots[c] ? 1 : 0) << (7 - i));
                        if (++i >= 8)
                        {
                            writer.Write(b);
                            i = 0;
                            b = 0;
                        }

                        if (++x >= data.Width)
                        {
                            // A row whose width is not a multiple of 8 ends with a partial byte,
                            // which is written here before the counters are reset so the next row
                            // starts on a fresh byte. With width 10, dots 1 to 8 fill one byte and
                            // dots 9 and 10 go out in the top two bits of a second.
                            if (i != 0)
                            {
                                writer.Write(b);
                            }
                            x = 0;
                            i = 0;
                            b = 0;
                        }
                        y++;
                    }
                }
                rasterCommand = stream.ToArray();
            }
            return rasterCommand;
        }
        public class BitmapData
        {
            public BitArray Dots { get; set; }
            public int Height { get; set; }
            public int Width { get; set; }
        }
        /// <summary>
        /// Reads the file and marks a dot for every pixel whose weighted brightness, 0.3 R + 0.59 G
        /// + 0.11 B truncated to an integer, is below 127. It scans rows top to bottom and each row
        /// left to right. A grey of 100, 100, 100 gives 100 and is marked; alpha is not considered.
        /// </summary>
        private static BitmapData GetBitmapData(string bmpFileName)
        {
            using (var bitmap = (Bitmap)System.Drawing.Image.FromFile(bmpFileName))
            {
                int threshold = 127;
                int index = 0;
                int dimensions = bitmap.Width * bitmap.Height;
                var dots = new BitArray(dimensions);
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

                return new BitmapData()
                {
                    Dots = dots,
                    Height = bitmap.Height,
                    Width = bitmap.Width
                };
            }
        }

        /// <summary>
        /// Prints blank lines, a test line and line breaks only when the port opens; errors are
        /// logged and rethrown to the caller.
        /// </summary>
        private static void LptPrintTest(PrinterConfigModel printParam)
        {

            try
            {
                LptPortPrint lpt_test = new LptPortPrint();
                //return true;并口打开成功
                if (lpt_test.PrintOpen(printParam.print_lptport))
                {
                    lpt_test.PrintLine(" ");
                    lpt_test.PrintLine(" ");
                    lpt_test.PrintLine("打印测试");
                    lpt_test.PrintLine("\r\n");
                    lpt_test.PrintLine("\r\n");
                    lpt_test.PrintLine("\r\n");
                    lpt_test.PrintClose();
                }
                else
                {
                    Log4NetManager.WriteLog("LptPrintTest并口打印失败");
                }
            }
            catch (Exception ex)
            {
                Log4NetManager.WriteLog("LptPrintTest并口打印" + ex);
                throw;
            }
        }


        /// <summary>
        /// Searches for USB printers, links only the first one found (index 0), sends the test
        /// lines and closes the port; a missing printer or a failed link only shows a message.
        /// </summary>
        private static void DriverFreePrintTest()
        {
            DriveFreePrint driveFreePrint = new DriveFreePrint();
            //usb打印
            driveFreePrint.NewUsb.FindUSBPrinter();
            if (driveFreePrint.NewUsb.USBPortCount > 0)//查出USB打印机
            {
                bool linked = driveFreePrint.NewUsb.LinkUSB(0);
                if (linked)
                {
                    driveFreePrint.SendData2USB(" ");
                    driveFreePrint.SendData2USB(" ");
                    driveFreePrint.SendData2USB("打印测试");
                    driveFreePrint.SendData2USB("\r\n");
                    driveFreePrint.SendData2USB("\r\n");
                    driveFreePrint.SendData2USB("\r\n");
                    driveFreePrint.NewUsb.CloseUSBPort();
                }
                else
                {
                    MessageControlManager.Show("打印机连接失败", null);
                }
            }
            else
            {
                MessageControlManager.Show("未找到可用打印机，请重新设置", null);
            }
        }

        /// <summary>
        /// Converts an image into packed one-bit rows for the network test. Both dimensions are
        /// rounded up to multiples of 8, so 380 by 101 becomes 384 by 104, and the buffer holds 384
        /// * 104 / 8 = 4992 bytes in rows 48 bytes wide. Any exception returns false, leaving the
        /// out values as far as they were set; the image and bitmap are disposed either way.
        /// </summary>
        public static bool GetImageParam(out uint sendWidth, out uint sendHeight, out byte[] SendBmpData, string imgPath = "")
        {
            sendWidth = 0;
            sendHeight = 0;
            SendBmpData = null;
            Bitmap bitmap = null;
            System.Drawing.Image image = null;
            if (string.IsNullOrEmpty(imgPath))
            {
                // An empty path falls back to GlobalData.PRINT_TEST.
                imgPath = GlobalData.PRINT_TEST;
            }
            byte[] byte_BMPHex = new byte[8] { 128, 64, 32, 16, 8, 4, 2, 1 };
            byte[] byte_signalBMPHexTo = new byte[8] { 127, 191, 223, 239, 247, 251, 253, 254 };
            try
            {
                image = System.Drawing.Image.FromFile(imgPath);
                sendWidth = (uint)image.Width;
                sendHeight = (uint)image.Height;
                if (image.Height % 8 != 0)
                {
                    sendHeight = sendHeight + 8 - (sendHeight % 8);
                }

                if (image.Width % 8 != 0)
                {
                    sendWidth = sendWidth + 8 - (sendWidth % 8);
                }
                bitmap = new Bitmap(image);
                SendBmpData = new byte[sendWidth * sendHeight / 8];
                double sumR = 0.0;
                double sumG = 0.0;
                double sumB = 0.0;
                // Colour sums cover only the real pixels but are divided by the padded area, so
                // padding counts as black in the average; a 380 by 101 image is averaged over
                // 39,936 positions rather than 38,380.
                double paddedArea = sendWidth * sendHeight;
                for (int i = 0; i < image.Width; i++)
                {
                    int a = 0;
                    int r = 0;
                    int g = 0;
                    int b = 0;
                    for (int j = 0; j < image.Height; j++)
                    {
                        System.Drawing.Color pixel = bitmap.GetPixel(i, j);
                        a = pixel.A;
                        r = pixel.R;
                        g = pixel.G;
                        b = pixel.B;
                        sumR += r;
                        sumG += g;
                        sumB += b;
                    }
                }

                // Each channel average is truncated to an integer.
                int averageR = (int)(sumR / paddedArea);
                int averageG = (int)(sumG / paddedArea);
                int averageB = (int)(sumB / paddedArea);
                for (int k = 0; k < image.Height; k++)
                {
                    for (int l = 0; l < image.Width; l++)
                    {
                        System.Drawing.Color pixel = bitmap.GetPixel(l, k);
                        // A pixel darker than the brightness of the average colour sets its bit;
                        // padding bits stay clear.
                        if (pixel.R * 0.299 + pixel.G * 0.587 + pixel.B * 0.114 < averageR * 0.299 + averageG * 0.587 + averageB * 0.114)
                        {
                            // Row k starts at byte k * sendWidth / 8, and column l lands in byte l
                            // / 8 under mask byte_BMPHex[l % 8], so column 0 takes the highest
                            // bit.
                            SendBmpData[k * sendWidth / 8 + l / 8] |= byte_BMPHex[l % 8];
                        }
                    }
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                if (image != null)
                {
                    image.Dispose();
                }
                if (bitmap != null)
                {
                    bitmap.Dispose();
                }
            }
            return true;
        }

        /// <summary>
        /// cmd2 carries a zero, then the row width in bytes and the height in dots, each as low
        /// byte then high byte; for 384 by 104 that is 0, 48, 0, 104, 0.
        /// </summary>
        private static void PrintCommand(uint sendWidth, uint sendHeight, out byte[] cmd1, out byte[] cmd2, out byte[] cmd3, out byte[] cmd4)
        {
            cmd1 = new byte[5] { 27, 64, 29, 118, 48 };
            cmd2 = new byte[5];
            cmd2[0] = 0;
            cmd2[1] = (byte)((sendWidth / 8) % 256);
            cmd2[2] = (byte)((sendWidth / 8) / 256);
            cmd2[3] = (byte)(sendHeight % 256);
            cmd2[4] = (byte)(sendHeight / 256);
            cmd3 = new byte[5] { 27, 64, 27, 97, 1 };
            cmd4 = new byte[5] { 27, 64, 29, 86, 0 };
        }
        /// <summary>
        /// 获取保存的内容
        /// </summary>
        /// <param name="getModel"></param>
        /// <returns></returns>
        public PrinterConfigModel GetPrinterInfo(PrinterMode getModel)
        {
            // A panel with no mode selected yields null.
            if (getModel.PrintSelectItem.SelectedIndex==-1)
            {
                return null;
            }
            Random random= new Random();
            PrinterConfigModel printerInfo = new PrinterConfigModel()//打印机配置界面
            {
                id = string.IsNullOrEmpty(getModel.PrinterNum) ? random.Next(0, 100).ToString(): getModel.PrinterNum,
                print_type = getModel.PrintSelectItem.SelectedIndex//打印模式选择
            };
            // Only the fields of the selected type are copied. The address is set only when all
            // four parts are filled, and serial values only when their lists have a selection, so
            // Verification can report what is missing.
            switch (printerInfo.print_type)
            {
                case (int)PrinterType.Default:
                    break;
                case (int)PrinterType.USB://USB打印机绑定并保存
                    printerInfo.print_name = getModel.usbPrintList.SelectedValue?.ToString();
                    break;
                case (int)PrinterType.NetWork://网络打印机绑定参数
                    if (!string.IsNullOrEmpty(getModel.IP1.Text) && !string.IsNullOrEmpty(getModel.IP2.Text) && !string.IsNullOrEmpty(getModel.IP3.Text) && !string.IsNullOrEmpty(getModel.IP4.Text))
                    {
                        printerInfo.print_ip = getModel.IP1.Text + "." + getModel.IP2.Text + "." + getModel.IP3.Text + "." + getModel.IP4.Text;
                    }
                    printerInfo.print_port = getModel.NetPort.Text;
                    break;
                case (int)PrinterType.SeriapPort://串口打印绑定
                    if (getModel.Btl.SelectedIndex != -1)
                    {
                        printerInfo.print_baudrate = getModel.Btl.Text;
                    }
                    if (getModel.SerialPortList.SelectedIndex != -1)
                    {
                        printerInfo.print_serialport = getModel.SerialPortList.Text;
                    }
                    break;
                case (int)PrinterType.LPT:
                    printerInfo.print_lptport = getModel.LptPortList.Text;
                    break;
                case (int)PrinterType.DriveFree:
                    break;
                default:
                    break;
            }
            // IsChecked.Value assumes the three check boxes are never in the indeterminate state.
            printerInfo.is_default = getModel.default_printer.IsChecked.Value;
            printerInfo.is_scancode_kitchen = getModel.kitchen.IsChecked.Value;
            printerInfo.is_scancode_settle = getModel.settle.IsChecked.Value;
            return printerInfo;

        }

        /// <summary>
        /// 保存之前验证
        /// </summary>
        private bool Verification()
        {
            // Every panel is collected and checked, and all of printerInfos is saved.
            printerInfos.Clear();
            // Stops at the first invalid panel after showing its message, so printerInfos then
            // holds only the panels up to and including that one.
            List<PrinterMode> ListUI = Command.FindVisualChildren<PrinterMode>(mainWork).ToList();
            int orderby = 1; //存在首位
            foreach (var ui in ListUI)
            {
            PrinterConfigModel printerInfo = GetPrinterInfo(ui);//Num=0前台打印界面模式下的打印参数
            int objIndex = printerInfo.print_type;
            // Panels are sorted in visual order, starting from 1.
            printerInfo.sort = orderby++;
            printerInfos.Add(printerInfo);

            // Type 0 and driver-free need no fields; each other type requires the fields that its
            // test and print paths read.
            switch (objIndex)
            {
                case (int)PrinterType.Default:
                    break;
                case (int)PrinterType.USB://USB打印机绑定并保存
                    if (string.IsNullOrEmpty(printerInfo.print_name))//打印机型号
                    {
                        MessageControlManager.Show($"USB打印机型号不能为空", GlobalData.MinorToken);
                        return false;
                    }
                    break;
                case (int)PrinterType.NetWork://网络打印机绑定参数
                    if (string.IsNullOrEmpty(printerInfo.print_ip))
                    {
                        MessageControlManager.Show("网络打印机IP不能为空", GlobalData.MinorToken);
                        return false;
                    }
                    else if (string.IsNullOrEmpty(printerInfo.print_port))//打印机端口
                    {
                        MessageControlManager.Show($"网络打印机端口不能为空", GlobalData.MinorToken);
                        return false;
                    }
                    break;
                case (int)PrinterType.SeriapPort:
                    if (string.IsNullOrEmpty(printerInfo.print_serialport))//串口
                    {
                        MessageControlManager.Show($"串口输入端口不能为空", GlobalData.MinorToken);
                        return false;
                    }
                    else if (string.IsNullOrEmpty(printerInfo.print_baudrate))//波特率
                    {
                        MessageControlManager.Show("串口波特率不能为空", GlobalData.MinorToken);

                        return false;
                    }
                    break;
                case (int)PrinterType.LPT://并口绑定
                    if (string.IsNullOrEmpty(printerInfo.print_lptport))//打印机端口
                    {
                        MessageControlManager.Show("并口不能为空", GlobalData.MinorToken);

                        return false;
                    }
                    break;
                case (int)PrinterType.DriveFree://驱动自由
                    break;
                default:
                    break;
            }
            }

            return true;

        }

        /// <summary>
        /// 保存服务端设置的打印设备
        /// </summary>
        private void SavePrintData()
        {
            // Verification refills printerInfos, so it must run before the list is read.
            if (!Verification()) { return; }
            // A single BLL instance serves every insert in this save.
            var blls = new Cash.Core.Database.BLL.PrinterConfigBLL();
            bool isSuccess = true;
            foreach (var info in printerInfos)
            {
                // InsertPrinter is evaluated before the flag, so every record is inserted even
                // after an earlier failure, and any single failure turns the result into the
                // failure message.
                isSuccess = blls.InsertPrinter(info) && isSuccess;
            }

            if (isSuccess)
            {
                MessageControlManager.Show("保存成功！", GlobalData.MinorToken);
                return;
            }
            MessageControlManager.Show("保存失败！", GlobalData.MinorToken);
        }
    }
}
