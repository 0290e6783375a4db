/*
 * Singleton background thread that keeps the floating window topmost. About once a second it
 * checks, in order, whether it was stopped, whether it is suspended, whether the floating window
 * is visible, and whether that window is already in the foreground. If none of these holds, it
 * re-applies topmost through Win32Utils. Stop and Suspend are volatile flags that the loop reads
 * on each pass, so they take effect within about a second. Stop ends the thread, while Suspend
 * only pauses the checks.
 */
using Cash.Common.Win32;
using Cash.Model.Struct;
using Cash.Views.FloatingWin;
using Cash.Views.Main;
using System;
using System.Threading;

namespace Cash.Assist
{
    /// <summary>
    /// 悬浮窗置顶守护线程
    /// </summary>
    public class TopProtectThread
    {
        /// <summary>
        /// The private constructor leaves Instance as the only way to reach the object.
        /// </summary>
        private TopProtectThread() { }
        private volatile bool stopRequested = false;
        private static readonly TopProtectThread singleInstance = new TopProtectThread();
        public static TopProtectThread Instance { get { return singleInstance; } }
        /// <summary>
        /// Each call starts a new thread, and IsBackground lets the process exit without Stop being
        /// called.
        /// </summary>
        public void Start()
        {
            var thread = new Thread(() =>
            {
                while (true)
                {
                    if (stopRequested) break;
                    if (suspend) { Thread.Sleep(1000); continue; }
                    // Reads WPF Visibility through the window's dispatcher; FloatWindow must be set before
                    // Start.
                    if (floatWindow.Dispatcher.Invoke(() => floatWindow.Visibility) != System.Windows.Visibility.Visible) { Thread.Sleep(1000); continue; }
                    // The foreground handle is kept in a field but is only compared here, to skip
                    // windows that are already in front.
                    currentHwnd = Win32Func.GetForegroundWindow();
                    if (currentHwnd == floatWindow.IntPtr)
                    {
                        Thread.Sleep(1000);
                        continue;
                    }
                    Win32Utils.SetTopmost(floatWindow.IntPtr, true);
                    Thread.Sleep(1000);
                }
            })
            {
                IsBackground = true
            };
            thread.Start();
        }
        /// <summary>
        /// The flag is never cleared, so a later Start creates a thread that exits on its first
        /// check.
        /// </summary>
        public void Stop() => stopRequested = true;
        private IntPtr currentHwnd;
        private MainWindow mainWindow;
        private SuspensionWindow floatWindow;
        /// <summary>
        /// Volatile, so the worker thread sees writes made from the UI thread.
        /// </summary>
        private volatile bool suspend;
        public bool Suspend
        {
            get { return suspend; }
            set
            {
                suspend = value;
            }
        }
        public MainWindow MainWindow { get { return mainWindow; } set { mainWindow = value; } }
        public SuspensionWindow FloatWindow { get { return floatWindow; } set { floatWindow = value; } }
    }
}
