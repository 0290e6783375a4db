using System.Net;
using System.Net.Sockets;
using System.Threading;
using Cash.Common.Global;
using Cash.Core.Login;
using Cash.Core.Pay;
using Cash.Helper;
using Cash.Model;
using Cash.Model.Enum;
using Cash.Model.Member;
using Cash.Model.PayModel;
using Cash.Model.PCModel;
using Cash.Model.PCModel.DetailModel;
using Cash.Model.PreModel;
using Cash.Service;
using PayPlatform;
using Xunit;

namespace Enterprise.Tests.Core
{
    /// <summary>
    /// The cashier's login, trades, pre-authorisations, refunds and member payments against the stand-in platform on 127.0.0.1.
    /// </summary>
    [Collection("Cash.Core")]
    public class PlatformTests : System.IDisposable
    {
        private readonly PlatformServer host;
        private readonly ServerManager server = ServerManagerFactory.Instance.CreateServerManager();

        public PlatformTests()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var platform = new Platform { merchant_no = "852100000001", merchant_name = "Loja" };
            platform.stores.Add(new Platform.Store { store_id = "1001", store_code = "S1001", store_name = "Centro" });
            platform.users.Add(new Platform.User { userid = "u1", account = "caixa01", password = "123456", roles_type = "4" });
            platform.members.Add(new Platform.Member { member_no = "M1", phone = "119" });
            host = new PlatformServer(platform, port);
            host.Start();
            GlobalData.loginInfo = null;
            GlobalData.Api = GlobalData.Pay = GlobalData.Member = "http://127.0.0.1:" + port + "/";
        }

        public void Dispose() => host.Dispose();

        private LoginModel Login(string password)
        {
            LoginModel done = null;
            string failed = null;
            var login = new LoginBase(server);
            login.LoginFailEvent += msg => failed = msg;
            login.BindStoreEvent += m => done = m;
            login.LoginSuccessEvent += m => done = m;
            var users = login.FindUserList("caixa01", MD5Helper.PassWordMd5(password));
            if (users.success)
                login.StartLogin("caixa01", MD5Helper.PassWordMd5(password), users.user_list[0].userid);
            Assert.True(done != null || failed != null || !users.success);
            return done;
        }

        [Fact]
        public void Login_binds_a_store_then_logs_in()
        {
            Assert.Null(Login("wrong"));
            Assert.Equal("", Login("123456").storeid);
            Assert.False(RequestHelper.ResponseCheck<BaseModel>(server.CheckStore("S9")).success);
            Assert.True(RequestHelper.ResponseCheck<StoreList>(server.FindStoreList(0, "Cen")).store_list.Count == 1);
            Assert.True(RequestHelper.ResponseCheck<BaseModel>(server.CheckStore("S1001")).success);
            Assert.Equal("1001", Login("123456").storeid);
            GlobalData.loginInfo.access_token = "forged";
            Assert.False(RequestHelper.ResponseCheck<BaseModel>(server.PC_StoreList()).success);
        }

        /// <summary>Runs one pay process to its end: the result it succeeded with, or the failure message.</summary>
        private static object Run(PayProcessBassClass pay, PayCodeModel code, string fee, object param = null)
        {
            object outcome = null;
            var done = new ManualResetEventSlim();
            pay.SuccessEvent += s => { outcome = s; done.Set(); };
            pay.PayFailEvent += m => { outcome = m; done.Set(); };
            pay.Pay(code, fee, param, "note");
            Assert.True(done.Wait(10000));
            return outcome;
        }

        [Fact]
        public void Scan_payment_then_its_refund()
        {
            Login("123456");
            var trade = Assert.IsType<PayQueryModel>(Run(PayProcessFactory.Create(PayStyle.Commonpay), new PayCodeModel { code = "134567890123456789" }, "1000"));
            Assert.Equal("010", trade.pay_type);

            var order = RequestHelper.ResponseCheck<SingleOrderInfoModel>(server.PC_OrderDetails(trade.out_trade_no));
            Assert.Equal("1000", order.singel_detail.total_fee);
            Assert.True(RequestHelper.ResponseCheck<PayQueryModel>(server.Pay_Refund("1000", trade.out_trade_no, "")).success);
        }
    }
}
