/*
 * Settings page that finds the window showing a known amount. It enumerates every top-level window
 * and each of its children and reads a text from each child with SendMessageTimeout. It keeps the
 * children whose text, with commas removed, contains the entered amount. Each match with a usable
 * rectangle gets a WinArea overlay on screen. Double-clicking an overlay saves that choice and
 * calls back CloseAllWinArea, which closes every overlay and marks recognition as done so that
 * Check passes. Unloading the page also closes any open overlays.
 */
using Cash.Common;
using Cash.Common.Global;
using Cash.Interfaces;
using Cash.Win;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Cash.Common.Win32;
using Cash.Model.PCModel.Discern;

namespace Cash.CashControls.Setting
{
    public partial class WinModel : UserControl, IDiscern
    {
        /// <summary>
        /// Set only by CloseAllWinArea, and Check fails until it is true.
        /// </summary>
        private bool isSuccess;
        public WinModel()
        {
            InitializeComponent();
        }
        public string Msg { get; set; }
        /// <summary>
        /// On failure, Msg holds the text for the caller to show.
        /// </summary>
        public bool Check()
        {
            if (!isSuccess)
            {
                Msg = "请先完成识别";
                return false;
            }
            return true;
        }
        public void Read()
        {
            
        }
        public void Save()
        {
        }
        //---------------------------------算法
        List<WinArea> winMuster = new List<WinArea>();
        /// <summary>
        /// Requires an amount first. Matches whose rectangle has zero size, or whose top or left is
        /// at or below 0, are skipped, so they get no overlay.
        /// </summary>
        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (string.IsNullOrEmpty(txtWinFindMoney.Text)) { 
                MessageControlManager.Show("请先输入识别金额", GlobalData.MinorToken);
                return;
            }
            var muster = QueryFitIntPtr();
            if (muster.Count > 0)
            {
                foreach (var item in muster)
                {
                    var info = Win32Utils.GetWindowInfo(item.intPtr);
                    item.Info = info;
                    var rect = info.WndInfo.rcClient.ToRectangle();
                    if (rect.Width == 0 || rect.Height == 0 || rect.Top <= 0 || rect.Left <= 0) continue;
                    WinArea winArea = new WinArea(item);
                    winArea.BasicData = muster;
                    // Every overlay gets the full match list as BasicData, so a double-click can
                    // rank that overlay's window against the others.
                    winArea.CloseAllWinArea = CloseAllWinArea;
                    winArea.WindowStartupLocation = WindowStartupLocation.Manual;
                    winMuster.Add(winArea);
                    winArea.Show();
                }
            }
            else
            {
                MessageControlManager.Show("没有查找到符合金额", GlobalData.MinorToken);
            }
        }
        /// <summary>
        /// Runs as each overlay's callback and when the page unloads. Clearing the list stops a
        /// later call from closing the same windows again.
        /// </summary>
        public void CloseAllWinArea() {
            if (winMuster != null && winMuster.Count > 0) {
                foreach (var win in winMuster) {
                    win.Close();
                }
                winMuster.Clear();
            }
            isSuccess = true;
        }
        private List<WinQuery> QueryFitIntPtr()
        {
            List<WinQuery> intptrs = new List<WinQuery>();
            // number counts child windows across consecutive top-level windows that share a class
            // name, and resets to 0 when the class name changes. If the first window has 3
            // children, the first child of the next window with the same class gets number 4.
            int number = 0;
            string name = string.Empty;
            // One buffer is reused for every child and cleared before each read.
            var sb = new StringBuilder(256);
            Win32Func.EnumWindows((hWnd, lParam) =>
            {
                string currName = Win32Utils.GetWindowInfo(hWnd).ClassName;
                if(string.IsNullOrEmpty(name)) name = currName;
                if (name != currName)
                {
                    name = currName;
                    number = 0;
                }
                Win32Func.EnumChildWindows(hWnd, (hWnd1, lParam1) =>
                {
                    if (hWnd1 != IntPtr.Zero)
                    {
                        string txt = string.Empty;
                        sb.Clear();
                        // The 500 ms timeout stops a hung window from stalling the enumeration.
                        // The buffer is cleared beforehand, so a call that fails leaves it empty
                        // and the child is not matched.
                        Win32Func.SendMessageTimeout(hWnd1, 0x000D, new IntPtr(255), sb, 2, 500, IntPtr.Zero);
                        txt = sb.ToString();
                        if (name == currName) number++;
                        // Removing commas lets "1,234.50" match an entered 1234.50. The test is a
                        // substring match, so an entered 34 also matches that text.
                        if (!string.IsNullOrEmpty(txt) && txt.Replace(",","").Contains(txtWinFindMoney.Text))
                        {
                             intptrs.Add(new WinQuery() { intPtr = hWnd1,number = number});
                        }
                    }
                    return true;
                }, IntPtr.Zero);
                // Returning true keeps EnumWindows going through all top-level windows.
                return true;
            }, 0);

            return intptrs;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            CloseAllWinArea();
        }
    }
}
