/*
 * Code-behind for a borderless window with its own restore, maximize and close buttons and a
 * draggable border. The restore and maximize handlers change WindowState and then swap which of
 * the two buttons the shared market view model shows, so only the one that makes sense is visible.
 * Closing also clears the main view model's reference to this window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cash.ViewModel;

namespace Cash.Views.ServiceMarket
{
    /// <summary>
    /// MarketWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MarketWindow : Window
    {
        public MarketWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 还原
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Normal_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Normal;
            // After restoring, hide the restore button and show maximize; the maximize handler
            // does the mirror image.
            ViewModelLocator.Instance.MarketVM.BtnNormalVisual = Visibility.Collapsed;
            ViewModelLocator.Instance.MarketVM.BtnMaxVisual = Visibility.Visible;
        }

        /// <summary>
        /// 最大化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Max_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Maximized;
            ViewModelLocator.Instance.MarketVM.BtnNormalVisual = Visibility.Visible;
            ViewModelLocator.Instance.MarketVM.BtnMaxVisual = Visibility.Collapsed;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
            // The reference is cleared after Close so the main view model no longer holds this
            // closed window.
            ViewModelLocator.Instance.MainVM.CurrentMarketWin = null;
        }

        /// <summary>
        /// 拖拽移动win
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, hence the check before calling it.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }
    }
}
