using Cash.Common.Global;
using Cash.Helper;
using Cash.Model.Enum;
using Cash.Model.PCModel;
using Cash.Service;

namespace Cash.Core.Login
{
    /// <summary>
    /// 账号登录：先查账号下的用户，再以选定的用户登录；终端未绑定门店时请求绑定
    /// </summary>
    public class LoginBase
    {
        public delegate void LoginFailHandler(string msg);
        public delegate void LoginSuccessHandler(LoginModel loginModel);
        public delegate void BindStoreHandler(LoginModel loginModel);

        public event LoginFailHandler LoginFailEvent;
        public event LoginSuccessHandler LoginSuccessEvent;
        public event BindStoreHandler BindStoreEvent;

        private readonly ServerManager server;

        public LoginBase(ServerManager server)
        {
            this.server = server;
        }

        public MultipleAccountModel FindUserList(string account, string password)
        {
            return RequestHelper.ResponseCheck<MultipleAccountModel>(server.PC_FindUserList(account, password));
        }

        public void StartLogin(string account, string password, string userid)
        {
            var login = RequestHelper.ResponseCheck<LoginModel>(server.PC_Login(account, password, userid));
            if (!login.success)
            {
                LoginFailEvent?.Invoke(login.return_msg);
                return;
            }
            if (int.TryParse(login.role_type, out int role))
                login.RoleType = (RoleType)role;
            login.login_account = account;
            GlobalData.loginInfo = login;
            if (string.IsNullOrEmpty(login.storeid))
                BindStoreEvent?.Invoke(login);
            else
                LoginSuccessEvent?.Invoke(login);
        }
    }
}
