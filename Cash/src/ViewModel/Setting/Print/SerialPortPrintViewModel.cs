/*
 * Supplies the serial port settings view with the system's port names, the index of the saved port
 * and the saved baud rate. One lazily created instance, reached through Instance, loads these
 * values once in its private constructor from the stored printer configuration. Later changes go
 * through the properties, which raise change notifications for data binding.
 */
using Cash.LogManager;
using Cash.Model.PCModel;
using Cash.Core.Database.BLL;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using GalaSoft.MvvmLight;

namespace Cash.ViewModel.Setting.Print
{
    public class SerialPortPrintViewModel : ViewModelBase
    {
        /// <summary>
        /// Lazy builds the single instance on the first access to Instance and never again.
        /// </summary>
        private readonly static Lazy<SerialPortPrintViewModel> _instance = new Lazy<SerialPortPrintViewModel>(() => new SerialPortPrintViewModel());
        public static SerialPortPrintViewModel Instance { get { return _instance.Value; } }

        private List<string> _serialPortList;


        private string _serialPortInput;
        public string SerialPortInput
        {
            get { return _serialPortInput; }
            set
            {
                _serialPortInput = value;
                RaisePropertyChanged("SerialPortInput");
            }
        }


        private int _serialIndex;
        public int SerialIndex
        {
            get { return _serialIndex; }
            set
            {
                _serialIndex = value;
                RaisePropertyChanged("SerialIndex");
            }
        }
        public List<string> SerialPortList
        {
            get
            {
                return _serialPortList;
            }
            set
            {
                _serialPortList = value;
                RaisePropertyChanged("SerialPortList");
            }
        }

        private string _btl;
        public string Btl
        {
            get { return _btl; }
            set
            {
                _btl = value;
                RaisePropertyChanged("Btl");
            }
        }

        private SerialPortPrintViewModel()
        {
            InitSerialPort();
        }

        private void InitSerialPort()
        {
            var localData = new PrinterConfigBLL().Query();
            List<string> portList = SerialPort.GetPortNames().ToList();
            try
            {
                // The saved port is matched by exact string comparison. If it is not among the
                // current ports, index 0 is selected, even when no ports exist.
                int index = portList.FindIndex(item => item.Equals(localData.print_serialport));

                if (index != -1)
                {
                    SerialIndex = index;
                }
                else
                {
                    SerialIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog("初始化串口打印：", ex);
            }

            // The baud rate is kept as the stored string, not converted to a number.
            Btl = localData.print_baudrate;
            // The port names are read again and stored in the field directly, so no change
            // notification is raised for the list.
            _serialPortList = SerialPort.GetPortNames().ToList();
        }
    }
}
