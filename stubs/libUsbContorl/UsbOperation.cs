// Stand-in for libUsbContorl.UsbOperation (not served by NuGet): finds USB receipt printers as the system's
// printer device files (/dev/usb/lp*) and writes raw ESC/POS bytes to the one linked.
using System;
using System.IO;
using System.Linq;

namespace libUsbContorl
{
    public class UsbOperation
    {
        private string[] ports = new string[0];
        private FileStream linked;

        public int USBPortCount => ports.Length;

        public void FindUSBPrinter()
        {
            ports = Directory.Exists("/dev/usb") ? Directory.GetFiles("/dev/usb", "lp*").OrderBy(p => p).ToArray() : new string[0];
        }

        public bool LinkUSB(int index)
        {
            CloseUSBPort();
            if (index < 0 || index >= ports.Length) return false;
            try
            {
                linked = new FileStream(ports[index], FileMode.Open, FileAccess.Write);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool SendData2USB(byte[] data, int length)
        {
            if (linked == null) return false;
            linked.Write(data, 0, length);
            linked.Flush();
            return true;
        }

        public void CloseUSBPort()
        {
            linked?.Dispose();
            linked = null;
        }
    }
}
