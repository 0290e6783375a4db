/*
 * A movable, resizable, topmost window whose edges are resized through child elements named
 * "Resize" plus a direction. Hovering such an element sets the matching cursor, and pressing it
 * hands the drag to Windows through a system command message sent to the handle captured at
 * SourceInitialized. Moving over any other element with the button up restores the arrow. The
 * native handle is also stored at Loaded and exposed through Hwnd.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System;
using System.Windows.Media;
using Cash.Common.Win32;

namespace Cash.CashControls.Setting
{
    /// <summary>
    /// MoneyArea.xaml 的交互逻辑
    /// </summary>
    public partial class MoneyArea : Window
    {
        /// <summary>
        /// Each value is added to 61440 in ResizeWindow, so the numbers select the edge being
        /// dragged; member names must equal the element names once "Resize" is removed.
        /// </summary>
        private enum ResizeDirection
        {
            Left = 1,
            Right = 2,
            Top = 3,
            TopLeft = 4,
            TopRight = 5,
            Bottom = 6,
            BottomLeft = 7,
            BottomRight = 8,
        }

        /// <summary>
        /// Reads IntPtr.Zero until Window_Loaded has run.
        /// </summary>
        public IntPtr Hwnd => hwnd;
        private IntPtr hwnd = IntPtr.Zero;
        private Dictionary<ResizeDirection, Cursor> cursors;
        /// <summary>
        /// Set when the native window is created; ResizeWindow reads its Handle, so resizing needs
        /// SourceInitialized to have fired first.
        /// </summary>
        private HwndSource _HwndSource;
        public MoneyArea()
        {
            InitializeComponent();

            SourceInitialized += (sender, e) =>
            {
                _HwndSource = PresentationSource.FromVisual((Visual)sender) as HwndSource;
            };

            this.MouseLeftButtonDown += (sender, e) =>
            {
                // DragMove only works while the left button is down, so the state is checked
                // before calling it.
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    this.DragMove();
                }
            };
            this.MouseMove += Window_MouseMove;

            cursors = new Dictionary<ResizeDirection, Cursor>
            {
                {ResizeDirection.Top, Cursors.SizeNS },
                {ResizeDirection.Bottom, Cursors.SizeNS },
                {ResizeDirection.Left, Cursors.SizeWE },
                {ResizeDirection.Right, Cursors.SizeWE },
                {ResizeDirection.TopLeft, Cursors.SizeNWSE },
                {ResizeDirection.BottomRight, Cursors.SizeNWSE },
                {ResizeDirection.TopRight, Cursors.SizeNESW },
                {ResizeDirection.BottomLeft, Cursors.SizeNESW }
            };
        }

        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            // Runs only with the button up, so a cursor chosen by ResizePressed stays for the
            // whole drag and is reset once the pointer leaves the resize elements.
            if (Mouse.LeftButton != MouseButtonState.Pressed)
            {
                if (!(e.OriginalSource is FrameworkElement mouseDownElement))
                {
                    return;
                }

                if (!mouseDownElement.Name.Contains("Resize"))
                {
                    this.Cursor = Cursors.Arrow;
                }
            }
        }

        /// <summary>
        /// 调用系统方法，修改窗口大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ResizePressed(object sender, MouseEventArgs e)
        {
            var element = sender as FrameworkElement;
            // The sender's Name must be "Resize" plus a member name: "ResizeTopLeft" gives TopLeft
            // (4), the SizeNWSE cursor and, when pressed, a command value of 61444.
            var direction = (ResizeDirection)Enum.Parse(typeof(ResizeDirection), element.Name.Replace("Resize", ""));
            this.Cursor = cursors[direction];

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                ResizeWindow(direction);
            }
        }
        private void ResizeWindow(ResizeDirection direction)
        {
            // Bottom (6), for example, sends 61446, and Windows then tracks the mouse to resize
            // from that edge.
            Win32Func.SendMessage(_HwndSource.Handle, 0x0112/*WM_SYSCOMMAND*/, (IntPtr)(61440 + (int)direction), IntPtr.Zero);
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Any exception from DragMove is caught and dropped here.
                this.DragMove();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Records the handle returned by Hwnd, then keeps the window above other windows.
            hwnd = new WindowInteropHelper(this).Handle;
            Common.Win32.Win32Utils.SetTopmost(new WindowInteropHelper(this).Handle, true);
        }
    }
}
