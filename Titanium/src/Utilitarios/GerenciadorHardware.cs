/*
 * Collects machine details: disk drive properties through a WMI query, physical network addresses
 * formatted as dash-separated pairs, and a scale number chosen from the virtual screen size. The
 * methods are static and share no state, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;

namespace Titanium.Utilitarios
{
    public static class GerenciadorHardware
    {
        public static List<HardDisk> HardDiskInfo()
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
            List<HardDisk> lstDisks = new List<HardDisk>();
            foreach (ManagementObject wmi_HD in searcher.Get())
            {
                HardDisk hd = new HardDisk();
                hd.Model = wmi_HD["Model"].ToString();
                hd.InterfaceType = wmi_HD["InterfaceType"].ToString();
                hd.Caption = wmi_HD["Caption"].ToString();
                hd.SerialNo = wmi_HD.GetPropertyValue("SerialNumber").ToString();
                lstDisks.Add(hd);
            }
            return lstDisks;
        }
        public static List<string> MacAddressInfo()
        {
            List<string> lstMac = new List<string>();
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach (var nic in interfaces)
            {
                // ToString gives hex digits with no separators, such as 001A2B3C4D5E. Interfaces
                // without an address give an empty string and are skipped, as is one fixed value.
                string endereco = nic.GetPhysicalAddress().ToString().ToUpper();
                // The regex splits the first twelve characters into six pairs, so 001A2B3C4D5E
                // becomes 00-1A-2B-3C-4D-5E. Characters past twelve stay at the end unchanged, and
                // a shorter address is left as it is.
                if (!string.IsNullOrEmpty(endereco) && endereco != "00000000000000E0")
                    lstMac.Add(Regex.Replace(endereco, "(.{2})(.{2})(.{2})(.{2})(.{2})(.{2})", "$1-$2-$3-$4-$5-$6"));
            }

            return lstMac;
        }

        /// <summary>
        /// Returns a scale number for the virtual screen, which spans all monitors. For example,
        /// two 1920x1080 screens side by side are looked up as 3840x1080. Sizes not in the table
        /// get 20.
        /// </summary>
        public static short ResolucaoTela()
        {
            var escala = (short)0;
            var mapaResolucoes = new Dictionary<string, short>
            {
                { "800x600", 21 },
                { "1024x768", 19 },
                { "1280x720", 13 },
                { "1280x768", 13 },
                { "1280x1024", 22 },
                { "1360x768", 13 },
                { "1366x768", 13 },
                { "1400x1050", 22 },
                { "1440x900", 16 },
                { "1600x900", 14 },
                { "1920x1080", 14 },
                { "2560x1080", 27 },
                { "2944x1080", 15 },
                { "3286x1080", 16 },
                { "3708x960", 17 },
                { "3840x1080", 15 },
                { "4929x1152", 14 }
            };

            var resolucao = SystemInformation.VirtualScreen.Width.ToString() + "x" + SystemInformation.VirtualScreen.Height.ToString();

            // When nothing matches, FirstOrDefault yields a default pair whose Key is null, and
            // the test below checks for that.
            var resultado = mapaResolucoes.FirstOrDefault(p => p.Key == resolucao);

            escala = resultado.Key != null ? resultado.Value : (short)20;


            return escala;

        }

        public class HardDisk
        {
            public string Model { get; set; }
            public string InterfaceType { get; set; }
            public string Caption { get; set; }
            public string SerialNo { get; set; }
        }
    }
}
