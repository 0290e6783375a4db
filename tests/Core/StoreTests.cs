using System.IO;
using Cash.Core.Database;
using Cash.Core.Database.BLL;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Xunit;

namespace Enterprise.Tests.Core
{
    [Collection("Cash.Core")]
    public class StoreTests
    {
        public StoreTests()
        {
            DBHelper.DbPath = Path.Combine(Path.GetTempPath(), "cashcore-" + System.Guid.NewGuid().ToString("N"), "CashDB.ini");
            new DBHelper().InitDB();
        }

        [Fact]
        public void Settings_are_read_back_by_a_new_instance()
        {
            new ControlBLL().Update(RegulateType.IsMember, true);
            new ControlBLL().SaveProxy(true, "127.0.0.1", 3128);
            new PayMentBLL().Update(new PayConfigModel { refund_printer = true, voice_size = "7" });

            var control = new ConfigBLL().OtherConfigQuery();
            Assert.True(control.is_member);
            Assert.False(control.is_pre);
            Assert.Equal("3128", control.proxy_server_port);
            Assert.Equal("7", new PayMentBLL().Query().voice_size);

            new TerminalConfigBLL().Update(new TerminalConfigInfo { remember_pwd = true, simple_keyboard_state = 2 });
            new TerminalConfigBLL().Update(new TerminalConfigInfo { float_win_left = 10 });
            var terminal = new TerminalConfigBLL().Query();
            Assert.True(terminal.remember_pwd);
            Assert.Equal(10, terminal.float_win_left);
            Assert.Equal(2, terminal.simple_keyboard_state);
        }

        [Fact]
        public void Orders_are_kept_once_and_marked_printed()
        {
            var orders = new OrderInfoBLL();
            Assert.False(orders.UpdateAgainPrint("A1"));
            orders.Insert(new OrderModel { out_trade_no = "A1", order_type = 1, total_fee = "150" });
            orders.Insert(new OrderModel { out_trade_no = "A2", order_type = 2 });

            Assert.True(new OrderInfoBLL().OrderIsExists("A1"));
            Assert.False(orders.OrderIsExists("A3"));
            Assert.True(orders.UpdateAgainPrint("A1"));
            Assert.True(orders.Query("A1").is_print);
            Assert.Equal("A2", orders.LastTicket().out_trade_no);
        }

        [Fact]
        public void Default_printer_and_login_accounts()
        {
            var printers = new PrinterConfigBLL();
            printers.InsertPrinter(new PrinterConfigModel { print_name = "p1", is_default = true, sort = 1 });
            printers.InsertPrinter(new PrinterConfigModel { print_name = "p2", is_default = true, sort = 2 });
            Assert.Equal("p2", printers.GetDefaultPrinter().print_name);
            Assert.Single(printers.GetPrinterAllInfo(), p => p.is_default);

            var login = new LoginBLL();
            login.Update(new UserInfoModel { User_Id = "u1", Auto_Login = "1" });
            login.Update(new UserInfoModel { User_Id = "u2", Auto_Login = "0" });
            login.LoginInfo("u2", "2026-01-01 08:00:00");
            Assert.Equal("u1", login.AutoLoginQuery().User_Id);
            Assert.Equal("u2", login.QueryLastUser().User_Id);
            login.ClearAutoLogin();
            Assert.Null(login.AutoLoginQuery());
        }
    }
}

namespace Enterprise.Tests.Core
{
    /// <summary>
    /// Cash.Core keeps its state in statics (GlobalData, DBHelper.DbPath) and HttpHelper reads the global proxy
    /// setting, so these tests run apart from the others.
    /// </summary>
    [CollectionDefinition("Cash.Core", DisableParallelization = true)]
    public class CashCoreCollection { }
}
