/*
 * Builds the list of printers offered for USB printing and preselects the printer saved in the
 * configuration. The system default printer, read from a shared PrintDocument, comes first,
 * followed by each other installed printer once. Any failure while reading printers or the
 * configuration is logged, and the list keeps whatever entries it already holds.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Controls;
using Cash.Core.Database.BLL;
using Cash.LogManager;
using GalaSoft.MvvmLight;

namespace Cash.ViewModel.Setting.Print
{
    /// <summary>
    /// USBprint可操作性的类
    /// </summary>
    public class USBPrintViewModel : ViewModelBase
    {
        /// <summary>
        /// Instance gives one lazily created view model, but the public constructor also allows
        /// other instances to be made.
        /// </summary>
        private readonly static Lazy<USBPrintViewModel> _instance = new Lazy<USBPrintViewModel>(() => new USBPrintViewModel());
        public static USBPrintViewModel Instance { get { return _instance.Value; } }

        private readonly static PrintDocument FPrintDocument = new PrintDocument();
        /// <summary>
        /// A new PrintDocument's settings name the system default printer, so this property yields
        /// that name.
        /// </summary>
        private string _defaultPrinter { get { return FPrintDocument.PrinterSettings.PrinterName; } }



        private List<string> _usbPrintList;
        public List<string> USBPrintList
        {
            get { return _usbPrintList; }
            set
            {
                _usbPrintList = value;
                RaisePropertyChanged("USBPrintList");
            }
        }


        private string _usbPrintName;
        public string USBPrintName
        {
            get { return _usbPrintName; }
            set
            {
                _usbPrintName = value;
                RaisePropertyChanged("USBPrintName");
            }
        }

        private string _usbPrintItem;
        public string USBPrintItem
        {
            get { return _usbPrintItem; }
            set
            {
                _usbPrintItem = value;
                RaisePropertyChanged("USBPrintItem");
            }
        }

        
        public USBPrintViewModel()
        {
            InitGetPrinter();
        }

        private void InitGetPrinter()
        {
            try
            {
                _usbPrintList = new List<string>
                {
                    _defaultPrinter
                };
                foreach (string str in PrinterSettings.InstalledPrinters)
                {
                    // The default printer is already first in the list, so the Contains check
                    // keeps it from appearing twice.
                    if (!_usbPrintList.Contains(str))
                    {
                        _usbPrintList.Add(str);
                    }
                }
                var printName = new PrinterConfigBLL().Query().print_name;
                // Setting USBPrintItem raises its change notification, so a bound selection shows
                // the saved printer.
                USBPrintItem = printName;
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog("初始化USB打印机", ex);
            }
        }
    }
}
