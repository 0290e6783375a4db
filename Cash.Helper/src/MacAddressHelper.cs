/*
 * Finds a MAC address for the machine by trying three sources in turn and stopping at the first
 * result that passes Check. The sources are WMI PCI adapters that are connected, the network
 * interface with the highest reported speed, and the first Ethernet adapter whose registry
 * PnpInstanceID starts with "PCI". Each source strips ':' and '-' and returns "" when it finds
 * nothing. GetMacAddress returns "" if all three fail.
 */
using System;
using System.Linq;
using System.Management;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using System.Text;
using Cash.LogManager;

namespace Cash.Helper
{
    public class MacAddressHelper
    {
        public static string GetMacAddress()
        {
            var macAddress = GetPhysicsMac();
            var check      = Check(macAddress);

            if (!check)
            {
                macAddress = GetMac();
                check      = Check(macAddress);
            }

            if (!check)
            {
                macAddress = GetMacAddressByNetworkInformation();
                check      = Check(macAddress);
            }

            if (check)
            {
                return macAddress;
            }

            return "";
        }

        private static bool Check(string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return false;
            }

            // Accepts only exactly 12 characters, a six-byte address in hex without separators. A
            // 24-character result from two concatenated adapters therefore fails and the next
            // source is tried.
            if (str.Length != 12)
            {
                return false;
            }

            if (str.Equals("00000000"))
            {
                return false;
            }

            return true;
        }

        /**
        * MAC地址
        */
        public static string GetMac()
        {
            string macAddress   = string.Empty;
            long   maxSpeed     = -1;

            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                string    tempMac = nic.GetPhysicalAddress().ToString();
                // maxSpeed starts at -1, so any non-negative speed qualifies. The strict '>' keeps
                // the first interface among equal speeds, and the length test skips interfaces
                // with empty addresses.
                if (nic.Speed > maxSpeed && !string.IsNullOrEmpty(tempMac) && tempMac.Length >= 12)
                {
                    maxSpeed = nic.Speed;
                    macAddress = tempMac;
                }
            }

            if (string.IsNullOrWhiteSpace(macAddress))
            {
                return "";
            }

            macAddress = macAddress.Replace(":", "").Replace("-", "");

            if (macAddress.Equals("00000000"))
            {
                return "";
            }

            return macAddress;
        }

        /**
        * MAC地址
        */
        public static string GetPhysicsMac()
        {
            #region 使用Wmi服务调用Win32_NetworkAdapter对象 最准确的方法
            var mc   = new ManagementClass("Win32_NetworkAdapter");
            var moc  = mc.GetInstances();
            var str  = new StringBuilder();
            string returnStr;

            foreach (var mo in moc.OfType<ManagementObject>())
            {
                // Each ManagementObject is disposed once its properties have been read.
                using (mo)
                {
                    // Keeps adapters whose NetConnectionStatus is 2, the Win32_NetworkAdapter
                    // value for connected, and whose PNPDeviceID contains "PCI".
                    if (mo["NetConnectionStatus"] != null && mo["NetConnectionStatus"].ToString() == "2" &&
                        mo["PNPDeviceID"].ToString().Contains("PCI"))
                    {
                        if (mo["MacAddress"] == null)
                        {
                            continue;
                        }

                        // Every matching adapter is appended with no separator, so two connected
                        // adapters produce one long string.
                        str.Append(mo["MacAddress"].ToString().ToUpper());
                    }
                }
            }

            returnStr = str.ToString();
            #endregion

            if (string.IsNullOrWhiteSpace(returnStr))
            {
                return "";
            }

            returnStr = returnStr.Replace(":", "").Replace("-", "");

            if (returnStr.Equals("00000000"))
            {
                return "";
            }

            return returnStr;
        }

        /// <summary>
        /// 获取mac地址
        /// </summary>
        /// <returns></returns>
        public static string GetMacAddressByNetworkInformation()
        {
            string basePath   = @"SYSTEM\CurrentControlSet\Control\Network\{4D36E972-E325-11CE-BFC1-08002BE10318}\";
            string macAddress = string.Empty;

            try
            {
                foreach (NetworkInterface adapter in
                    NetworkInterface.GetAllNetworkInterfaces())
                {
                    // Only Ethernet adapters that report a non-empty physical address are
                    // considered.
                    if (adapter.NetworkInterfaceType != NetworkInterfaceType.Ethernet || adapter.GetPhysicalAddress().ToString().Length == 0) continue;

                    // The adapter Id selects that adapter's Connection subkey under the fixed
                    // class key.
                    var connectionKeyPath = basePath + adapter.Id + @"\Connection";
                        
                    var rk = Registry.LocalMachine.OpenSubKey(connectionKeyPath, false);
                    if (rk == null) continue;

                    var pnpInstanceId = rk.GetValue("PnpInstanceID", "").ToString();
                    Convert.ToInt32(rk.GetValue("MediaSubType", 0));

                    // Requires an ID longer than three characters beginning with "PCI":
                    // "PCI\VEN_..." passes, "USB\..." is skipped.
                    if (pnpInstanceId.Length <= 3 || pnpInstanceId.Substring(0, 3) != "PCI") continue;

                    macAddress = adapter.GetPhysicalAddress().ToString();
                    for (int i = 1; i < 6; i++)
                    {
                        // Inserts colons at positions 2, 5, 8, 11 and 14, turning "AABBCCDDEEFF"
                        // into "AA:BB:CC:DD:EE:FF". The replace below removes them again.
                        macAddress = macAddress.Insert(3 * i - 1, ":");
                    }

                    // The first qualifying adapter wins.
                    break;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged, and macAddress keeps whatever was set before it, so the
                // checks below still run.
                Log4NetManager.ErrorLog("mac地址获取", ex);
            }

            if (string.IsNullOrWhiteSpace(macAddress))
            {
                return "";
            }

            macAddress = macAddress.Replace(":", "").Replace("-", "");

            if (macAddress.Equals("00000000"))
            {
                return "";
            }

            return macAddress;
        }
    }
}
