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
        public void Scan_payment_then_refunds_up_to_the_amount()
        {
            Login("123456");
            var trade = Assert.IsType<PayQueryModel>(Run(PayProcessFactory.Create(PayStyle.Commonpay), new PayCodeModel { code = "134567890123456789" }, "1000"));
            Assert.Equal("010", trade.pay_type);

            var order = RequestHelper.ResponseCheck<SingleOrderInfoModel>(server.PC_OrderDetails(trade.out_trade_no));
            Assert.Equal("1000", order.singel_detail.total_fee);
            Assert.True(RequestHelper.ResponseCheck<PayQueryModel>(server.Pay_Refund("600", trade.out_trade_no, "")).success);
            Assert.False(RequestHelper.ResponseCheck<PayQueryModel>(server.Pay_Refund("500", trade.out_trade_no, "")).success);
            Assert.Equal("5", RequestHelper.ResponseCheck<PayQueryModel>(server.Pay_Refund("400", trade.out_trade_no, "")).pay_status_code);

            Assert.Equal("付款码无效", Run(PayProcessFactory.Create(PayStyle.Commonpay), new PayCodeModel { code = "99" }, "1000"));
            var alipay = new PayCodeModel { code = "284567890123456789" };
            Assert.IsType<string>(Run(PayProcessFactory.Create(PayStyle.HuabeiPay), new PayCodeModel { code = "134567890123456789" }, "1000", "6"));
            Assert.IsType<PayQueryModel>(Run(PayProcessFactory.Create(PayStyle.HuabeiPay), alipay, "1000", "6"));

            var wechat = RequestHelper.ResponseCheck<TradeDetailModel>(server.PC_DetailedQuery_All(new TradeInfoModel
            {
                begin_time = System.DateTime.Today.ToString("yyyy-MM-dd HH:mm:ss"), end_time = System.DateTime.Now.AddMinutes(1).ToString("yyyy-MM-dd HH:mm:ss"),
                pay_type = "010", pay_status_code = "0", page_size = 10, user_id = "u1"
            }));
            Assert.Equal("2", Assert.Single(wechat.trade_pagelist).refund_status);
        }

        [Fact]
        public void Pre_authorisation_freeze_complete_and_cancel()
        {
            Login("123456");
            var frozen = Assert.IsType<PreQuery>(Run(PayProcessFactory.Create(PayStyle.Prelicensing, new PreQequestParam { preauth = PreauthStatus.Preauth }), new PayCodeModel { code = "284567890123456789" }, "5000"));
            Assert.Equal("7", frozen.pay_status_code);

            var over = new PreQequestParam { preauth = PreauthStatus.Complete, out_trade_no = frozen.out_trade_no, money = "6000" };
            Assert.IsType<string>(Run(PayProcessFactory.Create(PayStyle.Prelicensing, over), null, ""));
            over.money = "4500";
            Assert.Equal("4500", Assert.IsType<PreQuery>(Run(PayProcessFactory.Create(PayStyle.Prelicensing, over), null, "")).finish_amt);

            var cancel = new PreQequestParam { preauth = PreauthStatus.Cancel, out_trade_no = frozen.out_trade_no };
            Assert.IsType<string>(Run(PayProcessFactory.Create(PayStyle.Prelicensing, cancel), null, ""));
            cancel.preauth = PreauthStatus.CompleteCancel;
            cancel.money = "4500";
            Assert.Equal("4", Assert.IsType<PreQuery>(Run(PayProcessFactory.Create(PayStyle.Prelicensing, cancel), null, "")).pay_status_code);
        }

        [Fact]
        public void Member_recharge_then_balance_payment()
        {
            Login("123456");
            object[] result = null;
            string failMsg = null;
            var done = new ManualResetEventSlim();
            var recharge = new MemberRecharge_PayProcess();
            recharge.SuccessEvent += (order, member) => { result = new[] { order, member }; done.Set(); };
            recharge.PayFailEvent += m => { failMsg = m; done.Set(); };
            recharge.Pay(new MemberRechargeModel { payCode = new PayCodeModel { code = "284567890123456789" }, total = "500", member_no = "M1" });
            Assert.True(done.Wait(10000), failMsg);
            Assert.Equal("500", ((QueryMemberInfo)result[1]).balance);

            done.Reset();
            var balance = new MemberBalance_PayProcess();
            balance.SuccessEvent += (r, member) => { result = new[] { r, member }; done.Set(); };
            balance.PayFailEvent += m => { failMsg = m; done.Set(); };
            balance.Pay(new BalancePayRequest { member_no = "M1", total_fee = "800" });
            Assert.True(done.Wait(10000));
            Assert.Equal("余额不足", failMsg);

            done.Reset();
            balance.Pay(new BalancePayRequest { member_no = "M1", total_fee = "300" });
            Assert.True(done.Wait(10000));
            Assert.Equal("200", ((QueryMemberInfo)result[1]).balance);
        }
    }
}
