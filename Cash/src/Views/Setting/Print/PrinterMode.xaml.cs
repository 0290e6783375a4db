using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Setting.Print
{
    /// <summary>
    /// One printer of the print settings (PrintViewModel): its kind (none, USB, network, serial, parallel, driver-free)
    /// and the fields of that kind, the default-printer switch and the scan-order slips; "删除" removes it.
    /// </summary>
    public partial class PrinterMode : UserControl
    {
        public static readonly DependencyProperty ExpanderHeaderNameProperty =
            DependencyProperty.Register("ExpanderHeaderName", typeof(string), typeof(PrinterMode), new PropertyMetadata("打印机1"));
        public static readonly DependencyProperty BtnRemoveVisualProperty =
            DependencyProperty.Register("BtnRemoveVisual", typeof(Visibility), typeof(PrinterMode), new PropertyMetadata(Visibility.Collapsed));

        /// <summary>The parallel ports offered.</summary>
        public List<string> lptList { get; } = new List<string> { "LPT1", "LPT2", "LPT3" };

        /// <summary>Removal asked, with this printer's PrinterNum.</summary>
        public event Action<string> RemoveClick;

        /// <summary>The default-printer box was clicked (sender: the box).</summary>
        public event RoutedEventHandler DefaultPrintClick;

        public PrinterMode()
        {
            InitializeComponent();
            usbPrintList.ItemsSource = LoadPrinterInfo();
            SerialPortList.ItemsSource = SerialPort.GetPortNames();
            LptPortList.ItemsSource = lptList;
        }

        public string ExpanderHeaderName
        {
            get => (string)GetValue(ExpanderHeaderNameProperty);
            set => SetValue(ExpanderHeaderNameProperty, value);
        }

        public Visibility BtnRemoveVisual
        {
            get => (Visibility)GetValue(BtnRemoveVisualProperty);
            set => SetValue(BtnRemoveVisualProperty, value);
        }

        /// <summary>Identifies the printer (its record id once saved).</summary>
        public string PrinterNum { get; set; }

        public bool DefaultPrinter
        {
            get => default_printer.IsChecked == true;
            set => default_printer.IsChecked = value;
        }

        public bool Kitchen
        {
            get => kitchen.IsChecked == true;
            set => kitchen.IsChecked = value;
        }

        public bool Settle
        {
            get => settle.IsChecked == true;
            set => settle.IsChecked = value;
        }

        /// <summary>The names of the printers installed on this computer.</summary>
        public List<string> LoadPrinterInfo()
        {
            try
            {
                return System.Drawing.Printing.PrinterSettings.InstalledPrinters.Cast<string>().ToList();
            }
            catch (Exception)
            {
                return new List<string>();
            }
        }

        private void Remove_Click(object sender, RoutedEventArgs e) => RemoveClick?.Invoke(PrinterNum);

        private void Default_Click(object sender, RoutedEventArgs e) => DefaultPrintClick?.Invoke(sender, e);
    }
}
