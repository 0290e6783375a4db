/*
 * Builds the print test window, stamping the current local time as "yyyy-MM-dd HH:mm:ss" and
 * binding a new PrintTestWindowViewModel.
 */
using Cash.ViewModel.Setting.Print;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Cash.Views.Setting.Print
{
    /// <summary>
    /// PrintTestWindow.xaml 的交互逻辑
    /// </summary>
    public partial class PrintTestWindow : Window
    {
        public PrintTestWindow()
        {
            InitializeComponent();
            this.printTime.Text = "打印时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            this.DataContext = new PrintTestWindowViewModel();
        }
    }
}
