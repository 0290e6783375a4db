/*
 * Response carrying the member feature switch as a string.
 */
namespace Cash.Model.Member
{
    public class QueryMemberSwitch : BaseModel
    {
        /// <summary>
        /// 会员开关
        /// </summary>
        public string member_switch { get; set; }
    }
}
