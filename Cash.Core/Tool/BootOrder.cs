using System.Threading;
using Cash.Core.Database.BLL;
using Cash.LogManager;
using Cash.Service.Http;

namespace Cash.Core.Tool
{
    /// <summary>
    /// 开机顺序：after login, when 其他设置 is_boot_order is on, sends each power-on request of BootOrderBLL in its order,
    /// waiting each entry's seconds (time) before its request (path).
    /// </summary>
    public class BootOrder
    {
        public void Start()
        {
            if (!(new ConfigBLL().OtherConfigQuery()?.is_boot_order ?? false)) return;
            var orders = new BootOrderBLL().Query();
            var thread = new Thread(() =>
            {
                foreach (var order in orders)
                {
                    if (string.IsNullOrWhiteSpace(order.path)) continue;
                    Thread.Sleep(order.time * 1000);
                    string answer = HttpHelper.HttpGet(order.path);
                    Log4NetManager.WriteLog($"开机顺序 {order.number}：{order.path} {answer}");
                }
            }) { IsBackground = true };
            thread.Start();
        }
    }
}
