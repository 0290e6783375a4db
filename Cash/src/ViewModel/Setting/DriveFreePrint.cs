/*
 * Converts the image file named by GlobalData.PRINT_QRCODE into a one-bit raster block for a
 * receipt printer, and sends raw bytes to the printer over USB. sendGSBmpStream loads the picture
 * and pads its size up to multiples of 8. It then sets a dark/light threshold from the mean
 * colour, packs dark pixels eight to a byte, and returns a command prefix, a size header and the
 * bitmap as three arrays. SendData2USB sends bytes, or a string in the system default encoding,
 * through one shared UsbOperation.
 */
using libUsbContorl;
using System.Drawing;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Cash.Common.Global;

namespace Cash.ViewModel.Setting
{
    public class DriveFreePrint
    {
        /// <summary>
        /// Single USB channel shared by both SendData2USB overloads; each call hands it the whole
        /// array and its full length.
        /// </summary>
        public UsbOperation NewUsb = new UsbOperation();
        #region 发送给小票机
        /// <summary>
        /// 发送数据给USB
        /// </summary>
        /// <param name="str"></param>
        public void SendData2USB(byte[] str)
        {
            NewUsb.SendData2USB(str, str.Length);
        }
        /// <summary>
        /// 发送数据给USB
        /// </summary>
        /// <param name="str"></param>
        public void SendData2USB(string str)
        {
            byte[] BS = Encoding.Default.GetBytes(str);
            SendData2USB(BS);
        }
        #endregion
        /// <summary>
        /// 转换图片流，整合为小票机打印数据
        /// </summary>
        public List<byte[]> sendGSBmpStream()
        {
            // With no configured image path there is nothing to print, so callers get null rather
            // than an empty list.
            if (string.IsNullOrEmpty(GlobalData.PRINT_QRCODE))
            {
                return null;
            }
            // Bit masks indexed by x % 8, so the leftmost pixel of each group of eight goes into
            // the most significant bit.
            byte[] preset = { 0x80, 0x40, 0x20, 0x10, 0x08, 0x04, 0x02, 0x01 };


            byte[] _image = new byte[0];
            StreamReader sr = new StreamReader(GlobalData.PRINT_QRCODE);
            sr.Close();



            System.Drawing.Image image = System.Drawing.Image.FromFile(GlobalData.PRINT_QRCODE);
            uint width = (uint)image.Width;
            uint height = (uint)image.Height;
            // Rounds up to a multiple of 8, so 10 rows become 16; padding rows and columns keep
            // zero bits.
            if (image.Height % 8 != 0)
            {
                height += (8 - (height % 8));
            }

            if (image.Width % 8 != 0)
            {
                width += (8 - (width % 8));
            }

            Bitmap bitmapsource = new Bitmap(image);
            _image = new byte[(width * height) / 8];

            double sumR = 0;
            double sumG = 0;
            double sumB = 0;
            // The sums cover real pixels only but are divided by this padded area; a 10x10 image
            // gives a divisor of 16x16 = 256.
            double paddedArea = width * height;
            //计算平均颜色
            for (int x = 0; x < image.Width; x++)
            {
                int a = 0;
                int r1 = 0;
                int g1 = 0;
                int b1 = 0;

                for (int y = 0; y < image.Height; y++)
                {
                    //GetPixel()方法可以获取bitmapsource在（x,y）处的像素的颜色  
                    Color srcpc = bitmapsource.GetPixel(x, y);
                    a = srcpc.A;
                    r1 = srcpc.R;
                    g1 = srcpc.G;
                    b1 = srcpc.B;

                    sumR += r1;
                    sumG += g1;
                    sumB += b1;
                }
            }

            int aver_r = (int)(sumR / paddedArea);
            int aver_g = (int)(sumG / paddedArea);
            int aver_b = (int)(sumB / paddedArea);

            for (int i = 0; i < image.Height; i++)
            {
                for (int j = 0; j < image.Width; j++)
                {
                    Color pixelColor = bitmapsource.GetPixel(j, i);
                    // Compares the pixel's luma (weights 0.299, 0.587, 0.114) with the luma of the
                    // average colour; darker pixels become set bits.
                    if (((pixelColor.R * 0.299) + (pixelColor.G * 0.587) + (pixelColor.B * 0.114)) < ((aver_r * 0.299) + (aver_g * 0.587) + (aver_b * 0.114)))
                    {
                        // Row i starts at byte i * width / 8; with width 16, pixel (10, 2) sets
                        // byte 4 + 1 = 5 with mask 0x20.
                        _image[i * width / 8 + j / 8] |= preset[j % 8];
                    }
                }
            }
            image.Dispose();
            bitmapsource.Dispose();
            byte[] headData = { 0x1b, 0x40, 0x1d, 0x76, 0x30 };
            byte[] img = new byte[5];
            byte[] sp = { 0x1b, 0x40, 0x1d, 0x4c, 0x10, 0x30 };
            img[0] = 3;
            // Width is stored in bytes and height in dots, each low byte first: width 400 gives
            // 50, 0 and height 300 gives 44, 1.
            img[1] = Convert.ToByte(width / 8 % 256);
            img[2] = Convert.ToByte(width / 8 / 256);
            img[3] = Convert.ToByte(height % 256);
            img[4] = Convert.ToByte(height / 256);
            List<byte[]> byvalues = new List<byte[]>();
            byvalues.Add(headData);
            byvalues.Add(img);
            byvalues.Add(_image);
            return byvalues;
        }
    }
}
