/*
 * Receives serial-port monitor callbacks through a COM event interface and republishes the
 * captured raw bytes, with their timestamp, to subscribers of the static PublishMonData event.
 */
using System;

namespace Cash.Common.Xp
{
    public class PortMonitor : Interop.hhdspmcLib._ISerialMonitorEvents
    {

        /// <summary>
        /// 所有的端口监测器
        /// </summary>
        private static Interop.hhdspmcLib.Monitoring monitor;
        /// <summary>
        /// 具体的端口监测器com
        /// </summary>
        private static Interop.hhdspmcLib.SerialMonitor sm;
        public static event Action<DateTime, Array> PublishMonData;

        /// <summary>
        /// 捕获到原始数据后的事件处理，数据在array当中
        /// </summary>
        /// <param name="time"></param>
        /// <param name="array"></param>
        private static void monitor_OnWrite(DateTime time, Array array)
        {
            string str = System.Text.Encoding.Default.GetString(array as byte[]);
            // Raised only when there are subscribers; they receive the original array, not the
            // decoded string.
            PublishMonData?.Invoke(time, array);
        }
        public void OnChange()
        {

        }
    }
}
