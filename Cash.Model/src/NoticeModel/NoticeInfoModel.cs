using Cash.Model.Enum;
using Cash.Model.PCModel;

namespace Cash.Model.NoticeModel
{
    /// <summary>
    /// Data for the result popup. WaitTime is 3 seconds unless it is set.
    /// </summary>
    public class NoticeInfoModel
    {
        /// <summary>
        /// 交易结果标题
        /// </summary>
        public string PayStatusStr { get; set; }
        /// <summary>
        /// 交易时间
        /// </summary>
        public string PayTime { get; set; }
        /// <summary>
        /// 交易金额
        /// </summary>
        public string TotalMoney { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderNumber { get; set; }
        /// <summary>
        /// 订单对象
        /// </summary>
        public FlowingWaterDetail SingelDetail { get; set; }

        /// <summary>
        /// 支付类型
        /// </summary>
        public PreStyle TradeStyle { get; set; }

        /// <summary>
        /// 等待时间 秒
        /// </summary>
        public int WaitTime { get; set; } = 3;
    }
}
