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
