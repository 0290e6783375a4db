/*
 * Turns the image at GlobalData.PRINT_QRCODE into a one-bit raster and frames it with printer
 * command bytes. It also forwards raw or text bytes to a USB printer through a UsbOperation. Each
 * pixel's brightness is compared with the image's mean colour to decide whether it becomes a dot.
 * Rows are packed eight pixels per byte. sendGSBmpStream only builds the byte arrays and returns
 * them; it sends nothing itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Cash.Common.Global;
using Cash.Win;
using libUsbContorl;

namespace Cash.ViewModel.Setting.Print
{
    /// <summary>
    /// 免驱打印
    /// </summary>
    public class DriveFreePrint
    {
        /// <summary>
        /// Every send in this class goes through this instance. Nothing in this class finds or
        /// links a USB port on it.
        /// </summary>
        public UsbOperation NewUsb = new UsbOperation();

        public void SendData2USB(byte[] str)
        {
            NewUsb.SendData2USB(str, str.Length);
        }

        public void SendData2USB(string str)
        {
            // Text is turned into bytes with GlobalData.PRINT_ENCODING before going out through
            // the byte overload.
            byte[] sendByte = GlobalData.PRINT_ENCODING.GetBytes(str);
            SendData2USB(sendByte);
        }
        /// <summary>
        /// 发送打印流
        /// </summary>
        /// <exception cref="InvalidOperationException">方法调用在无效的状态下</exception>
        /// <exception cref="FileNotFoundException">找不到文件。必须返回 Image 或位图。</exception>
        /// <exception cref="OutOfMemoryException">文件的格式无效或 GDI+ 不支持此文件所在的像素格式。</exception>
        /// <returns></returns>
        public List<byte[]> sendGSBmpStream()
        {
            // With no image path set, null is returned instead of a list, so callers must check
            // for it.
            if (string.IsNullOrEmpty(GlobalData.PRINT_QRCODE))
            {
                return null;
            }
            
            byte[] mask = { 0x80, 0x40, 0x20, 0x10, 0x8, 0x4, 0x2, 0x1 };
            byte[] datas = new byte[] { };
            // Opening and closing a reader raises FileNotFoundException for a missing path before
            // any image decoding starts.
            StreamReader sr = new StreamReader(GlobalData.PRINT_QRCODE);
            sr.Close();
            // Image.FromFile keeps the file locked until image is disposed further below.
            Image image = Image.FromFile(GlobalData.PRINT_QRCODE);
            UInt32 width = (UInt32)image.Width;
            UInt32 height = (UInt32)image.Height;
            // Both sides are rounded up to a multiple of 8 so each raster row fills whole bytes; a
            // 380x301 image becomes 384x304.
            if (image.Height % 8 != 0)
            {
                height = height + 8 - (height % 8);
            }
            if (image.Width % 8 != 0)
            {
                width = width + 8 - (width % 8);
            }
            Bitmap bitmap = new Bitmap(image);
            // Each row is width/8 bytes. Padding pixels are never visited by the loops below, so
            // their bits stay 0.
            datas = new byte[(width / 8) * height];
            double r = 0, g = 0, bb = 0;
            double pr = 0, pg = 0, pb = 0;
            double area;
            area = width * height;
            // The first pass sums each channel over the real pixels only, while the divisor below
            // uses the padded area.
            for (int i = 0; i < image.Width; i++)
            {
                int A = 0;
                int R = 0;
                int G = 0;
                int B = 0;
                for (int j = 0; j < image.Height; j++)
                {
                    Color pixel = bitmap.GetPixel(i, j);
                    A = pixel.A;
                    R = pixel.R;
                    G = pixel.G;
                    B = pixel.B;
                    pr = pr + R;
                    pg = pg + G;
                    pb = pb + B;
                }
            }
            r = (Int32)(pr / area);
            g = (Int32)(pg / area);
            bb = (Int32)(pb / area);
            for (int ih = 0; ih < image.Height; ih++)
            {
                for (int iw = 0; iw < image.Width; iw++)
                {
                    Color pixel = bitmap.GetPixel(iw, ih);
                    // A pixel becomes a dot when its weighted brightness (0.299, 0.587, 0.114) is
                    // below that of the mean colour, so the threshold follows the image.
                    if (((pixel.R * 0.299) + (pixel.G * 0.587) + (pixel.B * 0.114)) < ((r * 0.299) + (g * 0.587) + (bb * 0.114)))
                    {
                        // The leftmost pixel is the most significant bit. With width 16, pixel iw
                        // 10, ih 2 sets bit 0x20 of byte 2*16/8 + 10/8 = 5.
                        datas[ih * (width) / 8 + iw / 8] |= mask[iw % 8];
                    }
                }
            }
            image.Dispose();
            bitmap.Dispose();

            //打印头
            byte[] datasN = { 0x1B, 0x40, 0x1D, 0x76, 0x30 };

            //打印头
            byte[] datasW = new byte[5];
            byte[] datasALL = { 0x1B, 0x40, 0x1D, 0x4C, 0x10, 0x30 };
            datasW[0] = 3;
            // Bytes 1 to 4 hold the row length in bytes and the height in dots, each low byte
            // first; 384x304 gives 48, 0, 48, 1.
            datasW[1] = (byte)((width / 8) % 256);
            datasW[2] = (byte)((width / 8) / 256);
            datasW[3] = (byte)(height % 256);
            datasW[4] = (byte)(height / 256);

            // The caller receives the header, the size bytes and the bitmap rows as separate
            // arrays, in that order.
            var bytesOut = new List<byte[]>();
            bytesOut.Add(datasN);
            bytesOut.Add(datasW);
            bytesOut.Add(datas);
            return bytesOut;
        }
    }
}
