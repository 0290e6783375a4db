namespace Cash.Model.PCModel
{
    /// <summary>
    /// 快捷键配置信息
    /// </summary>
    public class HotKeyModel
    {
        /// <summary>
        /// 可视化配置
        /// </summary>
        public string visual { get; set; }

        /// <summary>
        /// 一键退款
        /// </summary>
        public string refund { get; set; }

        /// <summary>
        /// 当日汇总详情
        /// </summary>
        public string detail { get; set; }

        /// <summary>
        /// 基础设置
        /// </summary>
        public string work_sett { get; set; }

        /// <summary>
        /// 重打印上一单
        /// </summary>
        public string print_last_ticket { get; set; }

        /// <summary>
        /// 开单功能
        /// </summary>
        public string prelicensing { get; set; }

        /// <summary>
        /// 交班
        /// </summary>
        public string handover_quit { get; set; }

        /// <summary>
        /// 打印当前交易汇总
        /// </summary>
        public string print_static { get; set; }

        /// <summary>
        /// 打印交易明细
        /// </summary>
        public string print_detail { get; set; }

        /// <summary>
        /// 打印上一次交接班单
        /// </summary>
        public string print_last_hand { get; set; }

        /// <summary>
        /// 快付模式
        /// </summary>
        public string simple_cash { get; set; }

        /// <summary>
        /// 会员消费
        /// </summary>
        public string member_pay { get; set; }
        /// <summary>
        /// 会员充值
        /// </summary>
        public string member_recharge { get; set; }
        /// <summary>
        /// 会员消费详情
        /// </summary>
        public string member_pay_detail { get; set; }
        /// <summary>
        /// 会员充值详情
        /// </summary>
        public string member_recharge_detail { get; set; }
    }
}
