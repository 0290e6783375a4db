/*
 * Settings panel for a virtual serial port pair. On load it lists the current ports for input, the
 * same ports plus a leading 无 entry for output, and a fixed list of baud rates, then Read
 * preselects any stored values. Check and Save validate the input port, output port and baud rate
 * and write them through DiscernBLL. A link starts the bundled VSPD.exe from the Resources\Packs
 * folder.
 */
using Cash.Common.Global;
using Cash.Core.Database.BLL;
using Cash.Interfaces;
using Cash.Model.PCModel;
using Cash.Win;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cash.CashControls.Setting
{
    /// <summary>
    /// VirtualSerialPortModel.xaml 的交互逻辑
    /// </summary>
    public partial class VirtualSerialPortModel : UserControl, IDiscern
    {
        private DiscernModel discernModel;
        /// <summary>
        /// Nine fixed rates, from 1200 to 57600, offered in BaudrateCb.
        /// </summary>
        private readonly List<int> baudrateList = new List<int>() { 1200, 2400, 4800, 9600, 14400, 19200, 38400, 56000, 57600 };


        public VirtualSerialPortModel()
        {
            InitializeComponent();
        }

        public string Msg { get; set; }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            discernModel = new DiscernBLL().QueryDiscernInfo();
            List<string> list = SerialPort.GetPortNames().ToList();
            inputCb.ItemsSource = list;
            // 加个空
            List<string> outList = SerialPort.GetPortNames().ToList();
            outList.Insert(0, "无");

            outCb.ItemsSource = outList;
            BaudrateCb.ItemsSource = baudrateList;
            Read();
        }

        public bool Check()
        {
            if (string.IsNullOrEmpty(inputCb.Text))
            {
                Msg = "请选择输入虚拟串口";
                return false;
            }

            if (string.IsNullOrEmpty(outCb.Text))
            {
                Msg = "请选择输出虚拟串口";
                return false;
            }

            if (string.IsNullOrEmpty(BaudrateCb.Text))
            {
                Msg = "请选择波特率";
                return false;
            }

            // Runs after the emptiness checks, so it only compares two chosen ports; the
            // comparison is ordinal and case-sensitive, so COM3 and com3 count as different.
            if (inputCb.Text.Equals(outCb.Text))
            {
                Msg = "输入输出串口不能一致";
                return false;
            }

            return true;
        }

        public void Read()
        {
            if (!discernModel.is_discern)
                return;

            if (discernModel.SerialPortInfo == null)
                return;

            if (!string.IsNullOrWhiteSpace(discernModel.SerialPortInfo.input_port))
                inputCb.Text = discernModel.SerialPortInfo.input_port;
            if (!string.IsNullOrWhiteSpace(discernModel.SerialPortInfo.output_port))
                outCb.Text = discernModel.SerialPortInfo.output_port;
            // A stored baud rate of zero or less leaves the box unchanged; a stored 9600 is shown
            // as the text 9600.
            if (discernModel.SerialPortInfo.baudrate > 0)
                BaudrateCb.Text = discernModel.SerialPortInfo.baudrate.ToString();
        }

        public void Save()
        {
            new DiscernBLL().UpdateSerialPort(new SerialPortInfo
            {
                input_port = inputCb.Text,
                output_port = outCb.Text,
                baudrate = int.Parse(BaudrateCb.Text)
            });
        }

        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The path is built from the application base directory, so the tool is looked up next
            // to the running program rather than in the working directory.
            string url = $"{AppDomain.CurrentDomain.BaseDirectory}Resources\\Packs\\VSPD.exe";
            if (File.Exists(url))
            {
                Process.Start(url);
                return;
            }
            MessageControlManager.Show("文件不存在", GlobalData.MinorToken);
        
        }
    }
}
