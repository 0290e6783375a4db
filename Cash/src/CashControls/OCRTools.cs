/*
 * Sets up the OCR capture area and its host environment. One method moves the OCR area window to
 * its saved screen rectangle, or to a default one. Another starts a bundled runtime installer if
 * it is present. A third scans running processes for known cashier programs and stores the
 * matching cash style.
 */
using Cash.Common.Win32;
using Cash.Core.Database.BLL;
using Cash.LogManager;
using Cash.Model.PCModel;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using CashStyle = Cash.Model.Enum.CashStyle;
using Cash.CashControls.Setting;

namespace Cash.CashControls
{
    public class OCRTools
    {

        public static void InitOcrLocation(OCRArea ocrArea)
        {
            // The default left edge is 80% of the primary screen width, for example 1536 on a
            // 1920-pixel screen, with a 170 by 80 box at top 150.
            var left = Convert.ToInt32(SystemParameters.PrimaryScreenWidth * 0.8);
            var top = 150;
            var width = 170;
            var height = 80;
            var location = new DiscernBLL().QueryDiscernInfo();
            // A saved rectangle replaces the defaults only when its width is positive.
            if (location != null && location.OcrInfo.Width > 0)
            {
                left = location.OcrInfo.Left;
                top = location.OcrInfo.Top;
                width = location.OcrInfo.Width;
                height = location.OcrInfo.Height;
            }
            // Moves and resizes the OCR area window to the chosen rectangle and repaints it.
            Win32Func.MoveWindow(ocrArea.Hwnd, left, top, width, height, true);
        }

        public static void InstallRuntimeEnvironment()
        {
            var installPath = AppDomain.CurrentDomain.BaseDirectory + "Resources\\Packs\\MSVBCRT.exe";
            // If the installer is absent, nothing happens; Process.Start does not wait for the
            // installer to finish.
            if (File.Exists(installPath))
            {
                Process.Start(installPath);
            }
        }

        public static void SetCashType()
        {
            try
            {
                var processes = Process.GetProcesses();
                var cashType = CashStyle.Default;
                foreach (var item in processes)
                {
                    // Names are lowercased, so every pattern below is compared in lower case.
                    var processName = item.ProcessName?.ToLower();
                    if (!string.IsNullOrEmpty(processName))
                    {
                        // The first matching process sets the style and ends the scan, so the
                        // order of these checks decides which style wins.
                        if (processName.Contains("sixuncloud.client.pro.pos") ||
                            processName.Contains("sisscloud.client.browser") ||
                            processName.Contains("sisscloud.client.pos"))
                        {
                            cashType = CashStyle.颂大师;
                            break;
                        }

                        if (processName.Contains("Cy7Browser".ToLower()))
                        {
                            cashType = CashStyle.TianCai;
                            break;
                        }

                        if (processName.Contains("CaiMomoClient".ToLower()))
                        {
                            cashType = CashStyle.美哒收银;
                            break;
                        }
                    }
                }

                // When no process matches, Default is stored; if listing or saving throws, the
                // error is logged and no new style is stored.
                new DiscernBLL().UpdateDisCernInfo(Model.Enum.DisCernInfo.CashStyle, (int) cashType);
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog("获取进程列表异常", ex);
            }
        }
    }
}
