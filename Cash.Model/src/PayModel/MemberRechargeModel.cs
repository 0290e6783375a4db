using Cash.Model.PCModel;

namespace Cash.Model.PayModel
{
    /// <summary>
    /// Member top-up request. total is in fen and must be at least 500 fen, so 5.00 yuan is sent as
    /// "500".
    /// </summary>
    public class MemberRechargeModel
    {
        /// <summary>
        /// 会员付款码
        /// </summary>
        public PayCodeModel payCode { get; set; }
        /// <summary>
        /// 付款码开通注册请求流水号，用于溯源结果查询
        /// </summary>
        public string sence_no { get; set; }

        /// <summary>
        /// 充值金额，单位：分 不小于500分
        /// </summary>
        public string total { get; set; }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string member_no { get; set; }

        /// <summary>
        /// 附加数据 
        /// </summary>
        public string attach { get; set; }
    }
}
