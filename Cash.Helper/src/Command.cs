using System;
using System.Net.Sockets;

namespace Cash.Helper
{
    /// <summary>
    /// 网络打印机端口工具
    /// </summary>
    public static partial class Command
    {
        /// <summary>
        /// 判断端口连接状态：已关闭（释放）或对端已断开的套接字返回 false，
        /// 其余（含尚未连接、等待 Connect 的套接字）返回 true。
        /// </summary>
        public static bool IsSocketConnected(Socket socket)
        {
            if (socket == null)
                return false;
            try
            {
                // 已连接时，可读且无数据表示对端已关闭连接
                return !(socket.Connected && socket.Poll(0, SelectMode.SelectRead) && socket.Available == 0);
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
