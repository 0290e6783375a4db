/*
 * Builds and sends receipt printer output in two ways. One way renders a WPF window as a visual
 * through a Windows print queue; the other writes raw command bytes to a TCP socket. PrintTest
 * picks the path from the configured printer type and runs on a thread-pool thread, handing the
 * WPF path back to the UI dispatcher. The byte builders return arrays or strings that can be
 * joined with byteMerger, and every text conversion goes through Encoding.Default. GetImageParam
 * turns an image file into a packed one-bit-per-pixel buffer, and the static option fields are the
 * values the alignment, size and bold builders compare against.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cash.LogManager;
using System.Printing;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using System.Net.Sockets;
using System.Net;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;

namespace Cash.Helper
{
    /// <summary>
    /// 打印工具类
    /// </summary>
    public static class PrintHelper
    {
        /// <summary>
        /// Treats printName as the name of a print server and returns the first local or connected
        /// queue it lists. It returns null both when the server lists none and when contacting it
        /// throws, logging the latter, so callers only need a null check.
        /// </summary>
        private static PrintQueue GetSharePrintQueue(string printName)
        {
            PrintQueue printQueue = null;
            try
            {
                //远程计算机的共享打印队列名称
                PrintServer printServer = new PrintServer(printName);
                printQueue = printServer.GetPrintQueues(new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections }).FirstOrDefault();
            }
            catch (Exception e)
            {
                Log4NetManager.ErrorLog("获取共享打印机队列失败", e);
            }

            return printQueue;
        }

        /// <summary>
        /// Returns true once printDialog.PrintQueue is set, either from printName or from the
        /// user's choice. It returns false only when no queue was found and the user does not
        /// confirm the dialog; because ShowDialog is modal UI, this must run on the UI thread.
        /// </summary>
        public static bool UsbSelectPrintQuere(PrintDialog printDialog, string printName)
        {
            #region 选择打印机

            // Exact, case-sensitive name match against queues on this machine; a null here is
            // taken to mean a shared printer, so the same name is retried as a server name.
            PrintQueue printQueue = new LocalPrintServer().GetPrintQueues().FirstOrDefault(p => p.Name == printName);

            if (printQueue == null)//共享打印机特殊处理
            {
                printDialog.PrintQueue = GetSharePrintQueue(printName);
            }
            else
            {
                printDialog.PrintQueue = printQueue;
            }

            // The user is asked to pick a printer only when both lookups came back null.
            if (printDialog.PrintQueue == null)
            {
                var result = printDialog.ShowDialog();
                if (result != true)
                {
                    return false;
                }
            }

            #endregion 选择打印机

            return true;
        }


        /// <summary>
        /// Sends a fixed test print without blocking the caller: all work is queued to the thread
        /// pool, so the method returns at once and failures are only logged, never thrown back.
        /// </summary>
        public static void PrintTest(Window printTestWin, PrinterConfigModel param)
        {
            var str = "ceshi测试打印";
            // Encoding.Default depends on the runtime and system settings, so the bytes for the
            // non-ASCII part of the text can vary by machine.
            byte[] textData = System.Text.Encoding.Default.GetBytes(str);
            byte[] initCmd = new byte[] { 0x1B, 0x40 };
            // centerCmd and cutCmd each begin with the same two bytes as initCmd, so that prefix
            // is sent again before the alignment and before the cut.
            byte[] centerCmd = new byte[] { 0x1B, 0x40, 0x1B, 0x61, 0x01 };
            byte[] cutCmd = { 0x1B, 0x40, 0x1D, 0x56, 0x00 };


            ThreadPool.QueueUserWorkItem(thread =>
            {
                try
                {

                    if (param.print_type == (int)PrinterType.USB)
                    {
                        LogManager.Log4NetManager.WriteLog("PrintTest进入USB打印");
                        // The window and PrintDialog are WPF objects, so DrivePrint is marshalled
                        // to the UI thread; Invoke blocks this worker until it finishes, and an
                        // exception it throws reaches the outer catch.
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            DrivePrint(printTestWin, "打印测试", param.print_name);
                        }));
                        LogManager.Log4NetManager.WriteLog("PrintTest打印机USB配置成功");

                    }
                    else if (param.print_type == (int)PrinterType.NetWork)
                    {
                        LogManager.Log4NetManager.WriteLog("PrintTest进入网络打印");
                        // IPAddress.Parse and Convert.ToInt32 throw on a malformed address or
                        // port; the outer catch logs that.
                        var remote = new IPEndPoint(IPAddress.Parse(param.print_ip), Convert.ToInt32(param.print_port));
                        var sock =new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                        if (!Command.IsSocketConnected(sock))
                        {
                            LogManager.Log4NetManager.WriteLog("PrintTest网络打印机连接失败");
                            return;
                        }
                        try
                        {
                            sock.Connect(remote);
                            sock.SendTimeout = 10000;
                            // The sends are ordered: reset, centre alignment, text, then the cut,
                            // so the text is printed centred before the paper is cut.
                            sock.Send(initCmd, initCmd.Length, SocketFlags.None);
                            sock.Send(centerCmd, centerCmd.Length, SocketFlags.None);
                            sock.Send(textData, textData.Length, SocketFlags.None);
                            sock.Send(cutCmd, cutCmd.Length, SocketFlags.None);
                            LogManager.Log4NetManager.WriteLog("PrintTest网络打印配置成功");
                        }
                        catch (Exception ex)
                        {
                            LogManager.Log4NetManager.WriteLog("PrintTest网络打印机配置失败:" + ex);
                        }
                        finally
                        {
                            // Closing in finally releases the socket whether the sends succeeded
                            // or threw.
                            sock.Close();
                        }

                    }
                    else if (param.print_type == (int)PrinterType.SeriapPort)
                    {
                        LogManager.Log4NetManager.WriteLog("PrintTest进入网络打印");
                    }

                }
                catch (Exception ex)
                {
                    LogManager.Log4NetManager.WriteLog("PrintTest打印机配置失败:" + ex);
                }
            });

        }

        /// <summary>
        /// USB 驱动方式打印字符
        /// </summary>
        public static void DrivePrint(Window window, string title, string PrintName)
        {
            PrintDialog dialog = new PrintDialog();


            // The scale is applied before Measure and Arrange so that layout is computed at the
            // enlarged size.
            window.LayoutTransform = new ScaleTransform(8, 8);//放大8倍
            // Printable area is in device-independent units; for example a printable width of 280
            // gives a layout width of 272, and 20 is taken off the height.
            var pageSize = new  System.Windows.Size(dialog.PrintableAreaWidth - 8, dialog.PrintableAreaHeight - 20);//设置页边距
            window.Measure(pageSize);
            window.Arrange(new Rect(0, 0, pageSize.Width, pageSize.Height));

            // If no queue is found and the user cancels the dialog, nothing is printed and nothing
            // is logged.
            if (!UsbSelectPrintQuere(dialog, PrintName))
            {
                return;
            }
            try
            {
                dialog.PrintVisual(window, "打印测试");
            }
            catch (Exception ex)
            {
                // After a failed print, registry font entries are repaired and the print is tried
                // once more; an exception from this second attempt is not caught here and goes to
                // the caller.
                Log4NetManager.ErrorLog("打印失败", ex);
                Log4NetManager.ErrorLog("打印执行修复", null);
                FontsClearupHelper.FixRegistryFonts();
                Log4NetManager.ErrorLog("修复完成，再次执行打印", null);
                dialog.PrintVisual(window, "打印测试");
            }
        }


        #region 打印指令
        #region cmd

        public static byte[] cmd4 = new byte[] { 0x1B, 0x40, 0x1D, 0x56, 0 };
        public static byte[] cmd5 = new byte[] { 0x1B, 0x40, 0x1B, 0x61, 0x01 }; //选择靠中对齐
        public static byte[] cmdleft = new byte[] { 0x1B, 0x40, 0x1B, 0x61, 0x20 };

        public static byte[] marginleft = { 0x1B, 0x40, 0x1D, 0x4C, 16, 0 };//距离左侧16个字符 控制在52个字符
        //条码指令
        public static byte[] cmd6 = new byte[] { 0x1D, 0x28, 0x6B, 0x03, 0x00, 0x31, 0x43, 0x05 };
        /// <summary>
        /// As in getQrCodeCmd's store header, the two bytes after 0x6B give the count of bytes that
        /// follow: 0x0B, 0x00 here, with eleven bytes after them.
        /// </summary>
        public static byte[] cmd7 = new byte[] { 0x1D, 0x28, 0x6B, 0x0B, 0x00, 0x31, 0x50, 0x30, 0x47, 0x70, 0x72, 0x69, 0x6E, 0x74, 0x65, 0x72 };

        public static byte[] cmd8 = new byte[] { 0x1D, 0x28, 0x6B, 0x03, 0x00, 0x31, 0x51, 0x30 };
        #endregion

        #region 配置选项


        /**
         * 对齐方式
         */
        public static int ALIGN_LEFT = 0;

        public static int ALIGN_CENTER = 1;

        public static int ALIGN_RIGHT = 2;

        /**
         * 字体大小
         */
        public static int FONT_NORMAL = 0;

        public static int FONT_MIDDLE = 1;

        public static int FONT_BIG = 2;

        /**
         * 字体加粗
         */
        public static int FONT_BOLD = 0;

        public static int FONT_BOLD_CANCEL = 1;

        #endregion
        /// <summary>
        /// 图片打印设置参数,默认黑白图片，宽度高度都要为8的倍数
        /// </summary>
        /// <param name="sendWidth">图片宽度</param>
        /// <param name="sendHeight">图片高度</param>
        /// <param name="SendBmpData">图片数据流</param>
        /// <param name="imgPath">图片路径，可传也可不传（传的情况可FTP路径，本地路径）</param>
        /// <returns></returns>
        public static bool GetImageParam(out uint sendWidth, out uint sendHeight, out byte[] SendBmpData, string imgPath = "")
        {
            // On a false return the out values hold whatever was set before the failure: zeros and
            // null if the file could not be loaded, or the padded sizes and a partly filled buffer
            // if a later step threw.
            sendWidth = 0;
            sendHeight = 0;
            SendBmpData = null;
            System.Drawing.Bitmap pic = null;

            System.Drawing.Image image = null;

            if (string.IsNullOrEmpty(imgPath))
            {
                // With no path given, a fixed printer.png under the user's Personal folder is
                // used.
                imgPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Cash File\\ImageTemp\\printer.png";
            }
            // One mask per bit position, most significant first, so the leftmost pixel of each
            // group of eight lands in the high bit.
            byte[] SendCmdBmp_Head = new byte[8] { 0x80, 0x40, 0x20, 0x10, 0x08, 0x04, 0x02, 0x01 }; /* 128 64 32 16 8 4 2 1 */


            try
            {

                image = System.Drawing.Image.FromFile(imgPath);
                sendWidth = (uint)image.Width;
                sendHeight = (uint)image.Height;
                // Both sizes are rounded up to the next multiple of 8 so each row fills whole
                // bytes: a 30 x 20 image becomes 32 x 24, giving a 32 * 24 / 8 = 96-byte buffer.
                // Padded pixels are never visited and stay 0.
                if (image.Height % 8 != 0)
                {
                    sendHeight += 8 - (sendHeight % 8);
                }
                if (image.Width % 8 != 0)
                {
                    sendWidth += 8 - (sendWidth % 8);
                }
                pic = new System.Drawing.Bitmap(image);

                SendBmpData = new byte[sendWidth * sendHeight / 8];
                #region  黑白图片转换
                //计算平均值
                double sum_R = 0, sum_G = 0, sum_B = 0;
                //求出总红色量 、 总绿色量 、 总蓝色量
                for (int j = 0; j < image.Width; j++)
                {
                    int R = 0, G = 0, B = 0;
                    for (int i = 0; i < image.Height; i++)
                    {
                        System.Drawing.Color c = pic.GetPixel(j, i);
                        R = c.R;      // 红
                        G = c.G;     // 绿
                        B = c.B;      // 蓝

                        sum_R = sum_R + R;
                        sum_G = sum_G + G;
                        sum_B = sum_B + B;
                    }
                }
                int avg_R = (int)(sum_R / (sendHeight * sendWidth));
                int avg_G = (int)(sum_G / (sendHeight * sendWidth));
                int avg_B = (int)(sum_B / (sendHeight * sendWidth));

                for (int i = 0; i < image.Height; i++)
                {
                    for (int j = 0; j < image.Width; j++)
                    {
                        //获取该像素对应灰度灰度
                        System.Drawing.Color c = pic.GetPixel(j, i);

                        // A pixel is set when its luma, weighted 0.299/0.587/0.114, is below the
                        // luma of the average colour, so the threshold follows each image instead
                        // of being fixed.
                        if ((c.R * 0.299 + c.G * 0.587 + c.B * 0.114) < (avg_R * 0.299 + avg_G * 0.587 + avg_B * 0.114))
                        {
                            // Each row takes sendWidth / 8 bytes: with sendWidth 32, pixel (row 2,
                            // column 10) lands in byte 2 * 32 / 8 + 10 / 8 = 9 with mask 0x20.
                            SendBmpData[(i) * sendWidth / 8 + j / 8] |= SendCmdBmp_Head[j % 8];
                        }
                    }
                }
                #endregion
            }
            catch
            {
                return false;
            }
            finally
            {
                // Both the Bitmap copy and the loaded Image are disposed; Image.FromFile keeps the
                // file locked until its image is disposed.
                if (image != null) image.Dispose();
                if (pic != null) pic.Dispose();
            }
            return true;
        }
        #endregion

        #region 打印指令
        /**
      * 打印二维码
      * (由于有的打印机不支持打印编码，需要检查返回的结果是否正常，果不正常，
      * 请联系您的打印机供货商，修改打印机的机器码页面)
      */
        public static byte[] getQrCodeCmd(string qrCode)
        {
            // The store length counts the three fixed bytes 0x31 0x50 0x30 plus the data, split
            // into low and high bytes: a 300-character code gives 303, so pL = 47 and pH = 1.
            int store_len = qrCode.Length + 3;
            byte store_pL = (byte)(store_len % 256);
            byte store_pH = (byte)(store_len / 256);

            //28 6B 04 00 31 41 n1[n2 | m]
            byte[] selectModelCmd = new byte[] { 0x1D, 0x28, 0x6B, 0x04, 0x00, 0x31, 0x41, 0x32, 0x00 };
            //28 6B 03 00 31 43 n
            byte[] moduleSizeCmd = new byte[] { 0x1D, 0x28, 0x6B, 0x03, 0x00, 0x31, 0x43, 8 };
            //28 6B 03 00 31 45 n
            byte[] errorCorrectionCmd = new byte[] { 0x1D, 0x28, 0x6B, 0x03, 0x00, 0x31, 0x45, 0x31 };
            //28 6B pL pH 31 50 30 m1 m2 … mk
            byte[] storeDataCmd = new byte[] { 0x1D, 0x28, 0x6B, store_pL, store_pH, 0x31, 0x50, 0x30 };
            //28 6B 03 00 31 51 m
            byte[] printSymbolCmd = new byte[] { 0x1D, 0x28, 0x6B, 0x03, 0x00, 0x31, 0x51, 0x30 };


            // Nested byteMerger calls keep left-to-right order: model, module size, error
            // correction, store header, the data itself, then print.
            return byteMerger(byteMerger(byteMerger(byteMerger(byteMerger(selectModelCmd, moduleSizeCmd), errorCorrectionCmd), storeDataCmd), stringToBytes(qrCode)), printSymbolCmd);
        }

        /**
         * 打印条码
         */
        public static byte[] getBarcodeCmd(string barcode)
        {
            int isOdd;
            string barCon;
            if (barcode.Length < 18)
            {
                barCon = "{B" + barcode;
            }
            else
            {
                int before = 0;
                barCon = "{B";
                for (var i = 0; i < barcode.Length; i++)
                {
                    char c = barcode.ToCharArray()[i];
                    // A segment ends at each non-digit and at the last character; i - before is
                    // the number of characters in the current segment before position i.
                    if ((c < '0') || (c > '9') || (i == (barcode.Length - 1)))
                    {
                        if ((i - before) >= 10)
                        {
                            if (before == 0)
                            {
                                // When the code opens with a long digit run, the initial "{B" is
                                // dropped so the content starts directly with "{C".
                                barCon = "";
                            }
                            barCon = barCon + "{C";
                            isOdd = 1;
                            int parseInt = 0;
                            for (int j = before; j < i; j++)
                            {
                                // Digits pair up as tens then units: "4","7" become the character
                                // with code 47. With an odd count, the last digit is left unpaired
                                // and is not emitted in this loop.
                                if (isOdd == 1)
                                {
                                    parseInt = (barcode.ToCharArray()[j] - 48) * 10;
                                    isOdd = 2;
                                }
                                else
                                {
                                    parseInt = parseInt + (barcode.ToCharArray()[j] - 48);
                                    barCon = barCon + (char)parseInt;
                                    isOdd = 1;
                                }
                            }
                            barCon = barCon + "{B";
                            // With an odd count the unpaired digit at i - 1 is rewound into the
                            // copy below, so it goes out as a plain character after "{B". Example:
                            // "12345678901234567890" gives "{C", nine packed pairs, then "{B90",
                            // 15 characters in all.
                            if (isOdd != 1)
                            {
                                before = i - 1;
                            }
                            else
                            {
                                before = i;
                            }
                        }
                        // Copies the rest of the segment, including the non-digit or final
                        // character at i, as plain characters.
                        for (int j = before; j <= i; j++)
                        {
                            barCon = barCon + barcode.ToCharArray()[j];
                        }
                        before = i + 1;
                    }
                }
            }

            //左对齐条码
            byte[] barleft = new byte[] { 0x1D, 0x48, 2 };
            //条码大小
            byte[] barsize = new byte[] { 0x1D, 0x77, 2 };
            //条码高度
            byte[] barhigh = new byte[] { 0x1D, 0x68, 0xfe };
            //打印条码
            byte[] barprint = new byte[] { 0x1D, 0x6B, 0x49, (byte)barCon.Length };
            //空格
            byte[] lineFeed = new byte[] { 0x0a, 0x00 };

            return byteMerger(byteMerger(byteMerger(byteMerger(byteMerger(barleft, barsize), barhigh), barprint), stringToBytes(barCon)), lineFeed);
        }

        /**
         * 切纸
         */
        public static string getCutPaperCmd()
        {
            byte[] bytes = new byte[] { 0x1D, 0x56, 0x42, 21 };

            return bytesToString(bytes);
        }

        /**
         * 设置对齐方式
         * alignMode in {ALIGN_LEFT,ALIGN_CENTER,ALIGN_RIGHT}
         */
        public static string getAlignCmd(int alignMode)
        {
            // Any alignMode other than the three constants leaves the third byte 0x00, the same as
            // ALIGN_LEFT.
            byte[] bytes = new byte[] { 0x1B, 0x61, 0x00 };
            if (alignMode == ALIGN_LEFT)
            {
                bytes[2] = 0x00;
            }
            else if (alignMode == ALIGN_CENTER)
            {
                bytes[2] = 0x01;
            }
            else if (alignMode == ALIGN_RIGHT)
            {
                bytes[2] = 0x02;
            }

            return bytesToString(bytes);
        }

        /**
         * 设置字体大小
         * fontSize in {FONT_NORMAL,FONT_MIDDLE,FONT_BIG}
         */
        public static string getFontSizeCmd(int fontSize)
        {
            // Unknown sizes keep 0x00, the same as FONT_NORMAL.
            byte[] bytes = new byte[] { 0x1D, 0x21, 0x00 };
            if (fontSize == FONT_NORMAL)
            {
                bytes[2] = 0x00;
            }
            else if (fontSize == FONT_MIDDLE)
            {
                bytes[2] = 0x01;
            }
            else if (fontSize == FONT_BIG)
            {
                bytes[2] = 0x11;
            }

            return bytesToString(bytes);
        }

        /**
         * 设置字体加粗
         * fontBlod in {Bold_ON,Bold_OFF}
         */
        public static string getFontBoldCmd(int fontBold)
        {
            // The mapping is inverted relative to the constants: FONT_BOLD is 0 but sends 0x01,
            // while FONT_BOLD_CANCEL and any other value send 0x00.
            byte[] bytes = new byte[] { 0x1B, 0x45, 0x00 };
            if (fontBold == FONT_BOLD)
            {
                bytes[2] = 0x01;
            }
            else if (fontBold == FONT_BOLD_CANCEL)
            {
                bytes[2] = 0x00;
            }

            return bytesToString(bytes);
        }

        /**
        * 打开钱箱
        */
        public static string getOpenDrawerCmd()
        {
            byte[] bytes = new byte[] { 0x10, 0x14, 0x00, 0x00 };

            return bytesToString(bytes);
        }

        public static byte[] stringToBytes(string str)
        {
            return System.Text.Encoding.Default.GetBytes(str);
        }

        /// <summary>
        /// The string command getters pass their bytes through here, so stringToBytes with the same
        /// Encoding.Default is the way back to bytes.
        /// </summary>
        public static string bytesToString(byte[] bytes)
        {
            return System.Text.Encoding.Default.GetString(bytes);
        }

        public static byte[] byteMerger(byte[] bytesA, byte[] bytesB)
        {
            // Returns a new array with bytesA first; neither input is changed, and a null argument
            // throws.
            return bytesA.Concat(bytesB).ToArray();
        }
        #endregion

        /// <summary>
        /// Maps the stored PrintFrontSize value to a point size: Big 20, Middle 14, anything else
        /// 12.
        /// </summary>
        public static int GetFontSizeByEnumValue(int value)
        {
            int size = 12;

            switch (value)
            {
                case (int)PrintFrontSize.Big:
                    size = 20;
                    break;

                case (int)PrintFrontSize.Middle:
                    size = 14;
                    break;
            }

            return size;
        }

        /// <summary>
        /// Same mapping as GetFontSizeByEnumValue except that unmatched values fall back to 10.
        /// </summary>
        public static int GetMemberFontSizeByEnumValue(int value)
        {
            int size = 10;

            switch (value)
            {
                case (int)PrintFrontSize.Big:
                    size = 20;
                    break;

                case (int)PrintFrontSize.Middle:
                    size = 14;
                    break;
            }

            return size;
        }
    }
}
