/*
 * Response model listing user accounts; each UserList entry holds identifying strings such as
 * userid, account, nick_name, roles_type, and merchant and store names.
 */
using System.Collections.Generic;

namespace Cash.Model.PCModel
{
    public class MultipleAccountModel : BaseModel
    {
        public List<UserList> user_list { get; set; }
    }


    public class UserList
    {
        public string userid { get; set; }

        public string account { get; set; }

        public string username { get; set; }

        public string nick_name { get; set; }

        public string roles_type { get; set; }

        public string merchant_name { get; set; }

        public string store_name { get; set; }

    }
}
