using System.Collections.Generic;

namespace Cash.Model.Member
{
    /// <summary>
    /// activities is the raw JSON text and activities_list its parsed form; keep the two in step.
    /// </summary>
    public class QueryDiscountActivity : BaseModel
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
        /// 活动集合
        /// </summary>
        public string activities { get; set; }
        public List<Activitie> activities_list { get; set; }
    }
    /// <summary>
    /// One activity; market_type chooses how discount_detail in each entry is read.
    /// </summary>
    public class Activitie
    {
        /// <summary>
        /// 活动编号
        /// </summary>
        public string activity_no { get; set; }
        /// <summary>
        /// 活动名称
        /// </summary>
        public string activity_name { get; set; }
        /// <summary>
        /// 活动类型
        /// </summary>
        public string activity_pay_type { get; set; }
        /// <summary>
        /// 市场活动类型(FULL_REDUCTION-满减；FULL_DISCOUNT-满折)
        /// </summary>
        public string market_type { get; set; }
        public List<Discount> discounts { get; set; }
    }
    /// <summary>
    /// One tier of an activity; discount_detail is an amount for coupons and a rate for member
    /// discounts, so its reading depends on the activity type.
    /// </summary>
    public class Discount
    {
        /// <summary>
        /// 抵扣门槛
        /// </summary>
        public string discount_threshold { get; set; }
        /// <summary>
        /// 抵扣详情（金额-优惠券；折扣（-79折）-会员折扣）
        /// </summary>
        public string discount_detail { get; set; }
        /// <summary>
        /// 优惠券规则序号
        /// </summary>
        public string serial_number { get; set; }
    }
}
