/*
 * Confirmation dialog answered through a global keyboard monitor. Once the native handle exists,
 * it is styled through UnActivationWin, the window subscribes to ClearPlatMonitor, and the monitor
 * is switched on. Key code 32 sets DialogResult true and 27 sets it false, both on the UI thread.
 */
using Cash.Core.Scan;
using Cash.Core.Tool;
using GalaSoft.MvvmLight.Threading;
using System;
using System.Windows;
using System.Windows.Interop;

namespace Cash.Views.Main.Cashier
{
    /// <summary>
    /// InterceptBigMoney.xaml 的交互逻辑
    /// </summary>
    public partial class InterceptBigMoney : Window
    {
        public InterceptBigMoney()
        {
            InitializeComponent();
            // Handle-based setup waits for SourceInitialized because the window handle does not
            // exist before then.
            SourceInitialized += InterceptBigMoney_SourceInitialized;
        }

        private void InterceptBigMoney_SourceInitialized(object sender, EventArgs e)
        {
            IntPtr ptr = new WindowInteropHelper(this).Handle;
            UnActivationWin.WindowStyle(ptr);
            ClearPlatMonitor.Key_BoardData += new ClearPlatMonitor.KeyBoardDataEventHandler(ClearPlatMonitor_Key_BoardData);
            ClearPlatMonitor.IsOpen = true;
        }

        private void ClearPlatMonitor_Key_BoardData(object data)
        {
            KeyboardData kb = (KeyboardData)data;
            if (kb.VirtualKeyCode == 32 || kb.VirtualKeyCode == 27)
            {
                // Detaching before dispatching keeps a second press from queueing another close.
                ClearPlatMonitor.Key_BoardData -= new ClearPlatMonitor.KeyBoardDataEventHandler(ClearPlatMonitor_Key_BoardData);
            }
            
            // The close is marshalled to the UI thread, and any other key code dispatches an
            // action that does nothing.
            DispatcherHelper.CheckBeginInvokeOnUI(new Action(() =>
            {
                if (kb.VirtualKeyCode == 32)
                {
                    Button_Click(null, null);
                }
                else if (kb.VirtualKeyCode == 27)
                {
                    Button_Click_1(null, null);
                }
            }));
           
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult requires the window to have been opened with ShowDialog.
            this.DialogResult = true;
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if(this.Owner!=null)
            this.Left = (this.Owner.Left + (this.Owner.Width - this.Width + 90) / 2);
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // A new delegate instance still removes the handler because delegates compare by
            // target and method, and removal is a no-op if it is already gone.
            ClearPlatMonitor.Key_BoardData -= new ClearPlatMonitor.KeyBoardDataEventHandler(ClearPlatMonitor_Key_BoardData);
        }
    }
}
