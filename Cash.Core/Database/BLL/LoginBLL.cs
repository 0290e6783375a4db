using System.Collections.Generic;
using System.Linq;
using Cash.Common.Global;
using Cash.Model.PCModel;

namespace Cash.Core.Database.BLL
{
    /// <summary>
    /// 本机登录过的账号（每个 User_Id 一行），以及最近登录与交班签到的时间
    /// </summary>
    public class LoginBLL
    {
        public const string Table = "user";
        private const string LoginTable = "login";

        public UserInfoModel Query(string user_id)
        {
            return string.IsNullOrEmpty(user_id) ? null : DBHelper.Get<UserInfoModel>(Table, user_id);
        }

        public List<UserInfoModel> QueryAllAcount()
        {
            return DBHelper.GetAll<UserInfoModel>(Table);
        }

        public UserInfoModel AutoLoginQuery()
        {
            return QueryAllAcount().FirstOrDefault(u => u.Auto_Login == "1");
        }

        public UserInfoModel QueryLastUser()
        {
            return Query(DBHelper.Get<string>(LoginTable, "last_user"));
        }

        /// <summary>
        /// 保存账号；空的密码与自动登录项也照写（未记住密码时清掉旧密码）
        /// </summary>
        public bool Update(UserInfoModel user)
        {
            return DBHelper.Put(Table, user.User_Id, user);
        }

        public void ClearAutoLogin()
        {
            foreach (var user in QueryAllAcount().Where(u => u.Auto_Login == "1"))
            {
                user.Auto_Login = "0";
                Update(user);
            }
        }

        public void ClearServiceAgreement(string user_id)
        {
            var user = Query(user_id);
            if (user == null) return;
            user.is_agreement = 0;
            Update(user);
        }

        /// <summary>
        /// 记录本次登录
        /// </summary>
        public void LoginInfo(string user_id, string login_start_time)
        {
            DBHelper.Put(LoginTable, "last_user", user_id);
            DBHelper.Put(LoginTable, "login_" + user_id, login_start_time);
        }

        /// <summary>
        /// 交班签到
        /// </summary>
        public void SetSignIn(string user_id, string time)
        {
            DBHelper.Put(LoginTable, "sign_" + user_id, time);
        }

        /// <summary>
        /// 当前账号上次交班的时间，没交过班则为本次登录时间
        /// </summary>
        public string LoginLastChangeShifts()
        {
            string user_id = GlobalData.loginInfo?.user_id;
            return DBHelper.Get<string>(LoginTable, "sign_" + user_id) ?? DBHelper.Get<string>(LoginTable, "login_" + user_id);
        }
    }
}
