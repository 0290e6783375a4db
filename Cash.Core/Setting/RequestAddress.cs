using Cash.Common;

namespace Cash.Core.Setting
{
    /// <summary>
    /// 服务地址，取自 Config.ini 的 [Server] 节（Api、Member、MemberSendCode、Pay、Update）；
    /// 未配置时指向本机 127.0.0.1:8810（支付平台的替身，stubs/PayPlatform）。
    /// </summary>
    public class RequestAddress
    {
        public const string DefaultServer = "http://127.0.0.1:8810/";

        public string Api => Read("Api");
        public string Member => Read("Member");
        public string MemberSendCodeUrl => Read("MemberSendCode");
        public string Pay => Read("Pay");
        public string Update => Read("Update");

        private static string Read(string key)
        {
            string value = LocalResources.Read("Server", key);
            return string.IsNullOrWhiteSpace(value) ? DefaultServer : value;
        }
    }
}
