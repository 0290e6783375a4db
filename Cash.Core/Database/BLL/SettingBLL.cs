using Cash.Helper;
using Cash.Model.Enum;
using Cash.Model.PCModel;

namespace Cash.Core.Database.BLL
{
    /// <summary>
    /// 功能开关（其他设置）：RegulateType 的描述即列名
    /// </summary>
    public class ControlBLL
    {
        public const string Table = "control";

        public OtherConfigModel Query()
        {
            return DBHelper.Get<OtherConfigModel>(Table) ?? new OtherConfigModel { msg_show_time = 3 };
        }

        public bool Update(RegulateType type, object value)
        {
            return DBHelper.SetColumn(Table, StringHelper.GetEnumDesc(type), value);
        }

        public bool SaveProxy(bool network_agent, string proxy_server, int proxy_server_port)
        {
            DBHelper.SetColumn(Table, "network_agent", network_agent);
            DBHelper.SetColumn(Table, "proxy_server", proxy_server);
            return DBHelper.SetColumn(Table, "proxy_server_port", proxy_server_port.ToString());
        }

        public bool SetAutoClearPlat(bool auto_clear_plat)
        {
            return DBHelper.SetColumn(Table, "auto_clear_plat", auto_clear_plat);
        }
    }

    public class ConfigBLL
    {
        public OtherConfigModel OtherConfigQuery()
        {
            return new ControlBLL().Query();
        }
    }

    /// <summary>
    /// 收款设置
    /// </summary>
    public class PayMentBLL
    {
        private const string Table = "payment";

        public PayConfigModel Query()
        {
            return DBHelper.Get<PayConfigModel>(Table) ?? new PayConfigModel { voice_status = true, voice_size = "5", receivable_printer = true, refund_printer = true };
        }

        public bool Update(PayConfigModel model)
        {
            return DBHelper.Put(Table, "1", model);
        }
    }

    public class HotKeyBLL
    {
        private const string Table = "hotkey";

        public HotKeyModel GetHotKey()
        {
            return DBHelper.Get<HotKeyModel>(Table) ?? new HotKeyModel();
        }

        public bool SetHotKey(HotKeyModel model)
        {
            return DBHelper.Put(Table, "1", model);
        }
    }

    /// <summary>
    /// 终端配置；调用方每次只给出要改的几项：空（null）的项不改，非可空的数字为 0 时也不改
    /// </summary>
    public class TerminalConfigBLL
    {
        private const string Table = "terminal";

        public TerminalConfigInfo Query()
        {
            return DBHelper.Get<TerminalConfigInfo>(Table) ?? new TerminalConfigInfo();
        }

        public bool Update(TerminalConfigInfo model)
        {
            bool ok = true;
            foreach (var p in typeof(TerminalConfigInfo).GetProperties())
            {
                object value = p.GetValue(model);
                if (value == null || (p.PropertyType == typeof(int) && (int)value == 0)) continue;
                ok &= DBHelper.SetColumn(Table, p.Name, value);
            }
            return ok;
        }

        /// <summary>
        /// 从已登录账号中删除一个
        /// </summary>
        public bool Delete_login_account(string account)
        {
            var user = new LoginBLL().QueryAllAcount().Find(u => u.login_account == account || u.Login_Phone == account);
            return user != null && DBHelper.Delete(LoginBLL.Table, user.User_Id);
        }
    }

    public class MerchantInfoBLL
    {
        private const string Table = "merchant";

        public MerchantInfoModel Query()
        {
            return DBHelper.Get<MerchantInfoModel>(Table) ?? new MerchantInfoModel();
        }

        public bool Update(MerchantInfoModel model)
        {
            return DBHelper.Put(Table, "1", model);
        }
    }

    /// <summary>
    /// 小票设置，每种小票（PreStyle）一行
    /// </summary>
    public class TicketConfigBLL
    {
        private const string Table = "ticket";

        public TicketInfoModel Query(PreStyle style = PreStyle.Pay)
        {
            return DBHelper.Get<TicketInfoModel>(Table, ((int)style).ToString()) ?? new TicketInfoModel { ticket_type = (int)style, ticket_count = 1, body_font = (int)PrintFrontSize.Small };
        }

        public bool Update(TicketInfoModel model, System.Collections.Generic.List<int> ticketTypes)
        {
            bool ok = true;
            foreach (int type in ticketTypes)
            {
                model.ticket_type = type;
                ok &= DBHelper.Put(Table, type.ToString(), model);
            }
            return ok;
        }
    }
}
