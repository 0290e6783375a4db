/*
 * Settings panel for picking one input serial port. On load it reads the stored discern settings
 * and lists the ports present at that moment, and Read preselects the stored port. Check requires
 * a non-empty choice, and Save writes it through DiscernBLL.
 */
using Cash.Interfaces;
using System.Windows;
using System.Windows.Controls;
using Cash.Model.PCModel;
using System.Collections.Generic;
using Cash.Core.Database.BLL;
using System.Linq;
using System.IO.Ports;

namespace Cash.CashControls.Setting
{
    /// <summary>
    /// SerialPortModel.xaml 的交互逻辑
    /// </summary>
    public partial class SerialPortModel : UserControl, IDiscern
    {
        private DiscernModel discernModel;

        public string Msg { get; set; }

        public SerialPortModel()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            discernModel = new DiscernBLL().QueryDiscernInfo();
            List<string> list = SerialPort.GetPortNames().ToList();
            serialPort.ItemsSource = list;
            Read();
        }

        public bool Check()
        {
            if (string.IsNullOrEmpty(serialPort.Text))
            {
                Msg = "请选择串口";
                return false;
            }
            return true;
        }

        public void Read()
        {
            // Nothing is preselected unless the stored settings mark recognition as enabled and
            // hold a non-blank input port.
            if (!discernModel.is_discern)
                return;
            if (!string.IsNullOrWhiteSpace(discernModel.SerialPortInfo.input_port))
                serialPort.Text = discernModel.SerialPortInfo.input_port;
        }

        public void Save()
        {
            // Only input_port is filled; the other SerialPortInfo members keep their defaults in
            // the object passed to UpdateSerialPort.
            new DiscernBLL().UpdateSerialPort(new SerialPortInfo() { input_port = serialPort.Text });
        }
    }
}
