using System.Collections.Generic;

namespace Cash.Model.Member
{
    /// <summary>
    /// coupons is the raw JSON text and coupons_list its parsed form.
    /// </summary>
    public class QueryUserCoupons : BaseModel
    {
        /// <summary>
        /// 商户号
        /// </summary>
        public string merchant_no { get; set; }
        /// <summary>
        /// 终端号
        /// </summary>
        public string terminal_id { get; set; }
        /// <summary>
        /// 优惠券信息
        /// </summary>
        public string coupons { get; set; }
        public List<coupon> coupons_list { get; set; }
    }
    /// <summary>
    /// Lowercase type and property names match the JSON keys, so renaming them breaks
    /// deserialisation; apply_scope 4 needs a store ID.
    /// </summary>
    public class coupon
    {
        /// <summary>
        /// 券ID
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 共享标识 1.门店内共享
        /// </summary>
        public string share_flag { get; set; }
        /// <summary>
        /// 券编号
        /// </summary>
        public string coupon_no { get; set; }
        /// <summary>
        /// 优惠券名称
        /// </summary>
        public string coupon_name { get; set; }
        /// <summary>
        /// 适用范围 1.全场通用; 2.单品扣减; 3.品类扣减; 4.指定店铺共享,必须要传门店ID;5.集团内共享，集团下所有门店可使用
        /// </summary>
        public string apply_scope { get; set; }
        /// <summary>
        /// 优惠券类型 1.代金券;2.折扣券
        /// </summary>
        public string coupon_type { get; set; }
        /// <summary>
        /// 领取时间
        /// </summary>
        public string get_time { get; set; }
        /// <summary>
        /// 优惠券有效起始时间
        /// </summary>
        public string start_time { get; set; }
        /// <summary>
        /// 优惠券有效截至时间
        /// </summary>
        public string end_time { get; set; }
        /// <summary>
        /// Which fields are used depends on coupon_type: discount_amt for vouchers, rebate and
        /// discount_top for discount coupons.
        /// </summary>
        public discount_rule discount_rule { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public string discount_amt { get; set; }
        /// <summary>
        /// 实际支付金额
        /// </summary>
        public string actual_amt { get; set; }
    }

    /// <summary>
    /// discount_top caps what a discount coupon can take off even when the rate would allow more.
    /// </summary>
    public class discount_rule
    {
        /// <summary>
        /// 满多少才可打折
        /// </summary>
        public string discount_threshold { get; set; }
        /// <summary>
        /// 代金券：减免的金额
        /// </summary>
        public string discount_amt { get; set; }
        /// <summary>
        /// 打折
        /// </summary>
        public string rebate { get; set; }
        /// <summary>
        /// 最高折扣金额
        /// </summary>
        public string discount_top { get; set; }
    }
}
