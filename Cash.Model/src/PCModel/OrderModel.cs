using Cash.Model.Enum;
using System;

namespace Cash.Model.PCModel
{
    /// <summary>
    /// 订单model
    /// </summary>
    public class OrderModel
    {
        /// <summary>
        /// 主键ID
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 商户号
        /// </summary>
        public string merchant_no { get; set; }

        /// <summary>
        /// 订单号
        /// </summary>
        public string out_trade_no { get; set; }

        /// <summary>
        /// 终端交易流水
        /// </summary>
        public string terminal_trace { get; set; }

        /// <summary>
        /// 终端交易时间
        /// </summary>
        public string terminal_time { get; set; }

        /// <summary>
        /// 交易类型
        /// 1：微信
        /// 2：支付宝
        /// 3：QQ
        /// </summary>
        public int order_type { get; set; }

        /// <summary>
        /// 预授权相关状态
        /// 预授权：-1未开启，0.交易成功，1.撤销冻结资金成功.9.撤销冻结资金中
        /// 预授权完成：1.完成成功2.完成失败9.完成中
        /// </summary>
        public int pre_status { get; set; }

        /// <summary>
        /// 预授权请求类型
        /// 预授权：1、预授权撤销；2、预授权完成；3、无操作
        /// </summary>
        public PreauthStatus PreauthStatus { get; set; }

        /// <summary>
        /// 是否已打印
        /// </summary>
        public bool is_print { get; set; }

        /// <summary>
        /// 是否已播报
        /// </summary>
        public bool is_play { get; set; }

        /// <summary>
        /// 是否已推送
        /// </summary>
        public bool is_push { get; set; }

        /// <summary>
        /// 交易金额
        /// </summary>
        public string total_fee { get; set; }

        /// <summary>
        /// 下单时间
        /// </summary>
        public string addtime { get; set; } = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>
    /// Amount and time shown in a floating notice. Is_refund picks how the notice is labelled.
    /// </summary>
    public class FloatRevealData
    {
        public bool Is_refund { get; set; }
        public string out_trade_no { get; set; }
        public string pay_time { get; set; }
        public string total_fee { get; set; }

    }
}
