/*
 * Provides a topmost window that serves as a movable, resizable selection rectangle. Dragging the
 * window moves it through DragMove. Pressing an edge element whose name is "Resize" plus a
 * direction sets the matching cursor and hands the resize to Windows with a WM_SYSCOMMAND size
 * command. The native handle is captured on Loaded and exposed through Hwnd so callers can read or
 * move the window.
 */
using Cash.Common.Win32;
using Cash.Core.Database.BLL;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;

namespace Cash.CashControls.Setting
{
    /// <summary>
    /// FeaturesArea.xaml 的交互逻辑
    /// </summary>
    public partial class FeaturesArea : Window
    {
        /// <summary>
        /// The values match the Windows sizing-edge codes, from left 1 to bottom-right 8, and are
        /// added to SC_SIZE to choose the edge being dragged.
        /// </summary>
        enum ResizeDirection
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

        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_SIZE = 0xF000;

        private HwndSource _HwndSource;
        /// <summary>
        /// Stays IntPtr.Zero until Window_Loaded runs, so Hwnd is only usable once the window has
        /// loaded.
        /// </summary>
        private IntPtr hwnd = IntPtr.Zero;
        private Dictionary<ResizeDirection, Cursor> cursors = new Dictionary<ResizeDirection, Cursor>
        {
            {ResizeDirection.Top, Cursors.SizeNS},
            {ResizeDirection.Bottom, Cursors.SizeNS},
            {ResizeDirection.Left, Cursors.SizeWE},
            {ResizeDirection.Right, Cursors.SizeWE},
            {ResizeDirection.TopLeft, Cursors.SizeNWSE},
            {ResizeDirection.BottomRight, Cursors.SizeNWSE},
            {ResizeDirection.TopRight, Cursors.SizeNESW},
            {ResizeDirection.BottomLeft, Cursors.SizeNESW},
        };
        public IntPtr Hwnd
        {
            get { return hwnd; }
        }
        public FeaturesArea()
        {
            this.InitializeComponent();
            this.SourceInitialized += (sender, e) =>
            {
                _HwndSource = PresentationSource.FromVisual(sender as Visual) as HwndSource;
            };

            this.MouseLeftButtonDown += (sender, e) =>
            {
                //拖动窗口
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            };
            this.MouseMove += new MouseEventHandler(Window_MouseMove);
        }


        /// <summary>
        /// Once the button is released and the pointer is over an element whose name lacks
        /// "Resize", the cursor goes back to an arrow, undoing the edge cursor set by
        /// ResizePressed.
        /// </summary>
        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            if (Mouse.LeftButton != MouseButtonState.Pressed)
            {
                var source = e.OriginalSource as FrameworkElement;
                if (source != null && !source.Name.Contains("Resize"))
                {
                    this.Cursor = Cursors.Arrow;
                }
            }
        }


        /// <summary>
        /// The edge comes from the sender's name: "ResizeTopLeft" becomes "TopLeft". A name that is
        /// not a ResizeDirection member makes Enum.Parse throw.
        /// </summary>
        private void ResizePressed(object sender, MouseEventArgs e)
        {
            //调整窗口大小
            var rect = sender as FrameworkElement;
            var direction = (ResizeDirection)(Enum.Parse(typeof(ResizeDirection), rect.Name.Replace("Resize", "")));
            this.Cursor = cursors[direction];
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                ResizeWindow(direction);
            }
        }


        private void ResizeWindow(ResizeDirection direction)
        {
            // For BottomRight this sends 0xF000 + 8, which starts the system sizing loop from that
            // corner.
            Win32Func.SendMessage(_HwndSource.Handle, WM_SYSCOMMAND, (IntPtr)(SC_SIZE + (int)direction), IntPtr.Zero);
        }

        /// <summary>
        /// DragMove throws when the left button is not down, so the exception is swallowed here.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                DragMove();
            }
            catch
            {

            }

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            hwnd = new WindowInteropHelper(this).Handle;
            Win32Utils.SetTopmost(new WindowInteropHelper(this).Handle, true);
        }
    }
}
