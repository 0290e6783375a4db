using System.Net;
using System.Net.Sockets;
using System.Threading;
using Cash.Common.Global;
using Cash.Core.Login;
using Cash.Core.Pay;
using Cash.Core.Scan;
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
            platform.waiting_codes["134567890123450002"] = 2;
            platform.waiting_codes["134567890123450099"] = 99;
            platform.huabei_rates["3"] = "230";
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

        /// <summary>Runs one pay process to its end: the result it succeeded with, the failure message, or "timeout".</summary>
        private static object Run(PayProcessBassClass pay, PayCodeModel code, string fee, object param = null)
        {
            object outcome = null;
            var done = new ManualResetEventSlim();
            pay.PollingInterval = 10;
            pay.SuccessEvent += s => { outcome = s; done.Set(); };
            pay.PayFailEvent += m => { outcome = m; done.Set(); };
            pay.TimeOutEvent += () => { outcome = "timeout"; done.Set(); };
            pay.Pay(code, fee, param, "note");
            Assert.True(done.Wait(10000));
            return outcome;
        }

        [Fact]
        public void Scan_payment_then_its_refund()
        {
            Login("123456");
            var trade = Assert.IsType<PayQueryModel>(Run(PayProcessFactory.Create(PayStyle.Commonpay), ScanCode.Parse("6212345678901234567"), "1000"));
            Assert.Equal("110", trade.pay_type);
            Assert.True(RequestHelper.ResponseCheck<PayQueryModel>(server.Pay_Refund("400", trade.out_trade_no, "")).success);

            // The refund page offers the balance less the refunds (10.00 - 4.00), by the plain refund: no period; the plain detail names the way paid.
            var order = RequestHelper.ResponseCheck<SingleOrderInfoModel>(server.PC_OrderDetails(trade.out_trade_no));
            Assert.Equal(("1000", "400", "5", null), (order.singel_detail.balance, Assert.Single(order.refund_list).refund_fee, order.refund_list[0].pay_status_code, order.singel_detail.period));
            Assert.Equal(("1", "云闪付", "1"), (order.singel_detail.order_type, order.singel_detail.pay_type_msg, order.singel_detail.pay_mode));
            Assert.Equal("note", order.singel_detail.attach);

            // A 16-digit Alipay code in instalments opens the Huabei detail (order type 4): 9.00 at 2.30% is 9.21 in all, a fee of 0.07 a
            // period paid by the customer (2), as the plan list worked it out; its period sends the refund to Pay_FenqiRefund.
            var huabei = Assert.IsType<PayQueryModel>(Run(PayProcessFactory.Create(PayStyle.HuabeiPay), ScanCode.Parse("2812345678901234"), "900", 3));
            var plan = RequestHelper.ResponseCheck<SingleOrderInfoModel>(server.PC_OrderDetails(huabei.out_trade_no)).singel_detail;
            Assert.Equal(("4", "3", "921", "2", "7", "900"), (plan.order_type, plan.period, plan.pay_amount, plan.benifit_status, plan.consumer_fee, plan.un_refund_fee));
            Assert.True(RequestHelper.ResponseCheck<PayQueryModel>(server.Pay_FenqiRefund("900", huabei.out_trade_no, "")).success);
        }

        [Fact]
        public void Detail_list_finds_the_note_and_totals_what_was_paid()
        {
            Login("123456");
            var cancelled = Assert.IsType<PayQueryModel>(Run(PayProcessFactory.Create(PayStyle.Commonpay), ScanCode.Parse("134567890123456789"), "500"));
            Assert.True(RequestHelper.ResponseCheck<PayQueryModel>(server.Pay_Cancel(cancelled.out_trade_no)).success);
            var paid = Assert.IsType<PayQueryModel>(Run(PayProcessFactory.Create(PayStyle.Commonpay), ScanCode.Parse("254567890123456789"), "700"));
            Assert.True(RequestHelper.ResponseCheck<PayQueryModel>(server.Pay_Refund("200", paid.out_trade_no, "")).success);

            // The list marks the paid trade as partly refunded ("01") and totals what stays paid.
            var list = RequestHelper.ResponseCheck<TradeDetailModel>(server.PC_DetailedQuery_All(new TradeInfoModel { pay_type = "0", pay_status_code = "0", page_size = 6, attach = "note" }));
            Assert.Equal(2, list.trade_pagelist.Count);
            Assert.Equal("500", list.trade_sum);
            Assert.Equal("01", list.trade_pagelist.Find(r => r.out_trade_no == paid.out_trade_no).refund_status);
        }

        [Fact]
        public void A_payment_waiting_for_the_customer_is_polled_until_paid_or_timed_out()
        {
            Login("123456");
            var pay = PayProcessFactory.Create(PayStyle.Commonpay);
            bool waited = false;
            pay.InPaymentEvent += () => waited = true;
            Assert.Equal("1", Assert.IsType<PayQueryModel>(Run(pay, ScanCode.Parse("134567890123450002"), "300")).pay_status_code);
            Assert.True(waited);
            Assert.Equal("timeout", Run(PayProcessFactory.Create(PayStyle.Commonpay), ScanCode.Parse("134567890123450099"), "300"));
        }
    }
}
