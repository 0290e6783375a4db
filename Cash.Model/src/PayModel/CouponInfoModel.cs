using System.Collections.Generic;

namespace Cash.Model.PayModel
{
    /// <summary>
    /// Coupon lookup. merchant_no and terminal_id are added by the terminal.
    /// </summary>
    public class CouponInfoModel : BaseModel
    {
        /// <summary>
        /// 终端流水
        /// </summary>
        public string terminal_trace { get; set; }

        /// <summary>
        /// 卡券代码
        /// </summary>
        public string coupon_no { get; set; }

        /// <summary>
        /// 商户号 （终端请求添加）
        /// </summary>
        public string merchant_no { get; set; }

        /// <summary>
        /// 终端号 （终端请求添加）
        /// </summary>
        public string terminal_id { get; set; }

        /// <summary>
        /// 会员信息
        /// </summary>
        public string member_info { get; set; }

        /// <summary>
        /// 优惠劵对象
        /// </summary>
        public CouponModel coupon { get; set; }
    }


    /// <summary>
    /// A coupon's details. discount_rule and use_rule may be null.
    /// </summary>
    public class CouponModel
    {
        /// <summary>
        /// 吸卡串码
        /// </summary>
        public string coupon_credential { get; set; }

        /// <summary>
        /// 卡券代码
        /// </summary>
        public string coupon_no { get; set; }

        /// <summary>
        /// 卡券平台来源（WAIMAI、CHUANGLI）
        /// </summary>
        public string channel_type { get; set; }

        /// <summary>
        /// 卡券名称
        /// </summary>
        public string coupon_name { get; set; }

        /// <summary>
        /// 卡券类型（CASH代金券、DEAL团购券、DISCOUNT折扣券）
        /// </summary>
        public string coupon_type { get; set; }

        /// <summary>
        /// 领取时间
        /// </summary>
        public string get_time { get; set; }

        /// <summary>
        /// 生效开始时间
        /// </summary>
        public string start_time { get; set; }

        /// <summary>
        /// 生效结束时间
        /// </summary>
        public string end_time { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public string discount_amt { get; set; }

        /// <summary>
        /// 商品价值总和
        /// </summary>
        public string actual_amt { get; set; }

        /// <summary>
        /// 优惠劵规则阶梯并提取列表
        /// </summary>
        public List<DiscountRuleModel> discount_rule { get; set; }


        /// <summary>
        /// 优惠劵使用规则列表
        /// </summary>
        public List<UseRuleModel> use_rule { get; set; }


    }


    /// <summary>
    /// One discount tier. Which fields apply depends on coupon_type.
    /// </summary>
    public class DiscountRuleModel
    {

        /// <summary>
        /// 门槛
        /// </summary>
        public string discount_threshold { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public string discount_amt { get; set; }


        /// <summary>
        /// 折扣率
        /// </summary>
        public string rebate { get; set; }

        /// <summary>
        /// 折扣上限
        /// </summary>
        public string discount_top { get; set; }



        /// <summary>
        /// 抵扣金额
        /// </summary>
        public string deduction_amt { get; set; }

        /// <summary>
        /// 第几期（多少）
        /// </summary>
        public string deduction_time { get; set; }

    }


    /// <summary>
    /// One usage-time rule. use_time_type decides which fields are meaningful.
    /// </summary>
    public class UseRuleModel
    {

        /// <summary>
        /// 使用时间类型
        /// USEABLE_CONTINUOUS_DAYS 持续天数 
        /// USEABLE_FIXED_TIME     固定时间    
        /// USEABLE_PERIOD_TIME    周期时间
        /// </summary>
        public string use_time_type { get; set; }

        /// <summary>
        /// 持续天数
        /// </summary>
        public string limit_days { get; set; }

        /// <summary>
        /// 使用开始时间（固定 周期 共用）
        /// </summary>
        public string use_start_time { get; set; }

        /// <summary>
        /// 使用结束时间（固定 周期 共用）
        /// </summary>
        public string use_end_time { get; set; }

        /// <summary>
        /// 周期天（1.周日.周2）
        /// </summary>
        public string days_period { get; set; }

        /// <summary>
        /// 时间周期
        /// </summary>
        public string time_period { get; set; }



        /// <summary>
        /// 使用说明
        /// </summary>
        public string use_note { get; set; }

    }
}
