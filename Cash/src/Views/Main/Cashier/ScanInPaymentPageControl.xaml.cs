/*
 * Code-behind for the scan-in payment page that only loads its XAML-defined content.
 */
using Cash.Common.Global;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Main.Cashier
{
    /// <summary>
    /// ScanInPaymentPageControl.xaml 的交互逻辑
    /// </summary>
    public partial class ScanInPaymentPageControl : Page
    {
        public ScanInPaymentPageControl()
        {
            InitializeComponent();
        }
    }
}
