/*
 * A movable, resizable, topmost window used as a region frame, resized through child elements
 * named "Resize" plus a direction. Hovering one sets the matching cursor and pressing it sends a
 * system command message to the handle captured at SourceInitialized, letting Windows perform the
 * resize. The native handle is passed to UnActivationWin once the window exists, stored at Loaded
 * and exposed through Hwnd.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Collections.Generic;
using System;
using System.Windows.Media;
using Cash.Common.Win32;
using Cash.Core.Tool;

namespace Cash.CashControls.Setting
{
    /// <summary>
    /// OCRArea.xaml 的交互逻辑
    /// </summary>
    public partial class OCRArea : Window
    {
        /// <summary>
        /// The value of each member is added to 61440 in ResizeWindow, and each name must match an
        /// element name after "Resize" is stripped.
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
        /// IntPtr.Zero until Window_Loaded sets it; the handler below uses its own local and leaves
        /// it untouched.
        /// </summary>
        public IntPtr Hwnd => hwnd;
        private IntPtr hwnd = IntPtr.Zero;
        private Dictionary<ResizeDirection, Cursor> cursors;
        /// <summary>
        /// ResizeWindow reads its Handle, so resizing requires the SourceInitialized lambda to have
        /// run.
        /// </summary>
        private HwndSource _HwndSource;
        public OCRArea()
        {
            InitializeComponent();

            SourceInitialized += (sender, e) =>
            {
                _HwndSource = PresentationSource.FromVisual((Visual)sender) as HwndSource;
            };

            this.MouseLeftButtonDown += (sender, e) =>
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    // Checked first because DragMove works only while the left button is held.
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

        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OCRArea_SourceInitialized(object sender, EventArgs e)
        {
            var hwnd = new WindowInteropHelper(this).Handle;
            UnActivationWin.WindowStyle(hwnd);
        }

        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            // Skipped during a drag so the resize cursor stays until the button is released.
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
            // "ResizeBottomRight" parses to BottomRight (8), shows SizeNWSE and, when pressed,
            // sends 61448.
            var direction = (ResizeDirection)Enum.Parse(typeof(ResizeDirection), element.Name.Replace("Resize", ""));
            this.Cursor = cursors[direction];

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                ResizeWindow(direction);
            }
        }
        private void ResizeWindow(ResizeDirection direction)
        {
            // Left (1), for example, sends 61441 and Windows then resizes from the left edge while
            // the mouse moves.
            Win32Func.SendMessage(_HwndSource.Handle, 0x0112/*WM_SYSCOMMAND*/, (IntPtr)(61440 + (int)direction), IntPtr.Zero);
        }

        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Stores the handle for Hwnd, then sets the window topmost.
            hwnd = new WindowInteropHelper(this).Handle;
            Common.Win32.Win32Utils.SetTopmost(new WindowInteropHelper(this).Handle, true);
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Exceptions raised by DragMove are swallowed so this handler never throws.
                this.DragMove();
            }
            catch
            {
            }
        }
    }
}
