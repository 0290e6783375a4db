/*
 * Writes raw bytes to a printer port opened as a file through Win32 CreateFile and WriteFile.
 * PrintOpen stores the handle in iHandle, where -1 marks a failed or missing open. Each send
 * method checks that value before writing, and PrintClose releases the handle. Text is encoded
 * with GlobalData.PRINT_ENCODING, and bitmaps go out as bands 24 dots tall.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;


namespace Cash.ViewModel.Setting.Print
{
	public class LptPortPrint
	{
		private const int GENERIC_WRITE = 1073741824;
		private const int OPEN_EXISTING = 3;
        private int iHandle = -1;

		[DllImport("kernel32.dll")]
		private static extern int CreateFile(string lpFileName,
			uint dwDesireAcess, int dwShareMode, int lpSecurityAttributes,
			int dwCreationDisposition, int dwFlagsAndAttributes, int hTemplateFile);

		[DllImport("kernel32.dll")]
		private static extern bool WriteFile(int hFile, byte[] lpBuffer,
			int nNumberOfBytesToWtiter, out int nNumberOfBytesWriten, out OVERLAPPED lpOverlapped);

		[DllImport("kernel32.dll")]
		private static extern bool CloseHandle(int hObject);

		public bool PrintOpen(string name)
		{
			// Share mode 0 asks for exclusive access. OPEN_EXISTING makes the call fail, rather
			// than create anything, when the port name does not exist.
			iHandle = CreateFile(name, GENERIC_WRITE, 0, 0, OPEN_EXISTING, 0, 0);
			if (iHandle == -1)
			{
				Cash.LogManager.Log4NetManager.WriteLog("端口打开失败：" + Marshal.GetLastWin32Error());
				return false;
			}
			return true;
		}

		/// <summary>
		/// PrintLine returns nothing. The SendData overloads return WriteFile's result instead.
		/// </summary>
		public void PrintLine(string str)
		{
			if (iHandle == -1)
			{
				Cash.LogManager.Log4NetManager.WriteLog("端口打开失败：" + Marshal.GetLastWin32Error());
				return;
			}

			byte[] buf = Cash.Common.Global.GlobalData.PRINT_ENCODING.GetBytes(str);
			int writen;
			OVERLAPPED lap;
			WriteFile(iHandle, buf, buf.Length, out writen, out lap);
		}

		public bool SendData(string str)
		{
			if (iHandle == -1)
			{
				return false;
			}
			byte[] buf = Cash.Common.Global.GlobalData.PRINT_ENCODING.GetBytes(str);
			int writen;
			OVERLAPPED lap;
			return WriteFile(iHandle, buf, buf.Length, out writen, out lap);

		}

		public bool SendData(byte[] sendByte)
		{
			// Unlike the string overload, which returns false, this overload throws when the port
			// is not open.
			if (iHandle != -1)
			{
				int written;
				OVERLAPPED lap;
				return WriteFile(iHandle, sendByte, sendByte.Length, out written, out lap);
			}
			else
				throw new Exception("打印机端口未打开");
		}

		public bool SendData(Bitmap bmp)
		{
			if (iHandle == -1)
			{
				return false;
			}
			// Only pixels whose red channel is exactly 0 are printed as dots.
			byte[] command = new byte[]{0x1b, 0x33, 0x00};
			SendData(command); //行距为0
			byte[] column = new byte[]{0, 0, 0};
			command = new byte[]{0x1b, 0x2A, 33, (byte)(bmp.Width % 256), (byte)(bmp.Width / 256)};
		    // The band count is Height/24 + 1. For height 50 that gives 3 bands covering rows 0 to
		    // 71, and rows past 49 are skipped by the bound check.
		    for (int j = 0; j < bmp.Height / 24 + 1; j++)
		    {
		        SendData(command);
		        for (int i = 0; i < bmp.Width; i++)
		        {
		            for (int k = 0; k < 24; k++)
		            {
		                if (((j * 24 + k) < bmp.Height) && bmp.GetPixel(i, j * 24 + k).R == 0)
		                {
		                    // Row k of the band sets bit 128 >> (k % 8) in byte k / 8, so k = 9
		                    // sets 0x40 in the second byte.
		                    column[k / 8] += (byte)(128 >> (k % 8));
		                }
		            }
		            SendData(column);
		            // The three column bytes are cleared after each send because bits are added
		            // with +=.
		            column[0] = 0;
		            column[1] = 0;
		            column[2] = 0;
		        }
		        command = new byte[]{0x0a};
		        SendData(command); //发送缓冲区打印并且输纸
		    }
		    SendData("\n\n");

			// True is returned whenever the port was open, whatever the individual writes
			// reported.
			return true;
		}

		public void PrintClose()
		{
			CloseHandle(iHandle);
		}
	}
}
