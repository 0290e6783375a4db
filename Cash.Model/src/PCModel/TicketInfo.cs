namespace Cash.Model.PCModel
{
    /// <summary>
    /// 小票设置
    /// </summary>
    public class TicketInfoModel
    {
        /// <summary>
        /// 唯一ID
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 小票打印份数(1：自动打印一份 2：自动打印2份 3：自动打印3份)
        /// </summary>
        public int? ticket_type { get; set; }

        /// <summary>
        /// 小票实际打印数量
        /// </summary>
        public int ticket_count { get; set; }

        /// <summary>
        /// 商户打印联（0：不打印 1：打印）
        /// </summary>
        public int? merchant_custom { get; set; }

        /// <summary>
        /// 商户打印联名称（客户付款联 or 商家记账联）
        /// </summary>
        public string merchant_custom_name { get; set; }

        /// <summary>
        /// 是否打印二维码(0：不打印 1：打印)
        /// </summary>
        public int? is_qrcode { get; set; }

        /// <summary>
        /// 二维码大小
        /// </summary>
        public string qrcode_width { get; set; }

        /// <summary>
        /// 是否打印备注(0：不打印 1：打印)
        /// </summary>
        public int? is_remark { get; set; }

        /// <summary>
        /// 备注内容
        /// </summary>
        public string remark_content { get; set; }

        /// <summary>
        /// 打印小票时间（交易时间 or 打印时间）
        /// </summary>
        public string ticket_time { get; set; }

        /// <summary>
        /// 纸张宽度
        /// </summary>
        public int ticket_print_width { get; set; }

        /// <summary>
        /// 是否打印优惠信息(0：不打印 1：打印)
        /// </summary>
        public int? is_discount { get; set; }

        /// <summary>
        /// 小票正文传统字体（越大越粗）
        /// </summary>
        public int body_font { get; set; }

        /// <summary>
        /// 支付状态字体开关
        /// </summary>
        public bool is_pay_status_font { get; set; }

        /// <summary>
        /// 支付状态字体大小（越大越粗）
        /// </summary>
        public int pay_status_font { get; set; }

        /// <summary>
        /// 金额字体开关
        /// </summary>
        public bool is_money_font { get; set; }

        /// <summary>
        /// 金额字体大小（越大越粗）
        /// </summary>
        public int money_font { get; set; }

        /// <summary>
        /// 备注字体开关
        /// </summary>
        public bool is_remark_font { get; set; }

        /// <summary>
        /// 备注字体大小（越大越粗）
        /// </summary>
        public int remark_font { get; set; }

        /// <summary>
        /// 头部打印开关
        /// </summary>
        public bool is_header { get; set; }

        /// <summary>
        /// 头部打印内容，英文逗号分割
        /// </summary>
        public string header_content { get; set; }

        /// <summary>
        /// 商家打印二维码开关,
        /// </summary>
        public bool is_merchant_qrcode { get; set; }

        /// <summary>
        /// 商家打印二维码标题
        /// </summary>
        public string merchant_qrcode_title { get; set; }

        /// <summary>
        /// 商家打印二维码内容
        /// </summary>
        public string merchant_qrcode_content { get; set; }

        /// <summary>
        /// 商家打印二维码宽度
        /// </summary>
        public int merchant_qrcode_width { get; set; }

        /// <summary>
        /// 商家打印名称开关
        /// </summary>
        public bool is_print_merchant_name { get; set; }

        /// <summary>
        /// 商家打印编号开关
        /// </summary>
        public bool is_print_merchant_no { get; set; }

        /// <summary>
        /// 商家打印业务类型开关
        /// </summary>
        public bool is_print_busness_type { get; set; }

        /// <summary>
        /// 收银员开关
        /// </summary>
        public bool is_print_cashier { get; set; }

        /// <summary>
        /// 终端名称开关
        /// </summary>
        public bool is_print_terminal_name { get; set; }

        /// <summary>
        /// 终端编码开关
        /// </summary>
        public bool is_print_terminal_no { get; set; }

        /// <summary>
        /// 切纸留白空行数量
        /// </summary>
        public int leave_blank_num { get; set; }

        /// <summary>
        /// 同步菜单数据开关
        /// </summary>
        public bool is_sync_data { get; set; }
    }

    /// <summary>
    /// 小票打印参数
    /// </summary>
    public class TicketObject
    {
        /// <summary>
        /// 小票设置型Model
        /// </summary>
        public TicketInfoModel Ticket { get; set; }

        /// <summary>
        /// 交易明细数据
        /// </summary>
        public FlowingWaterDetail Data { get; set; }

        /// <summary>
        /// 是否重设边距
        /// </summary>
        public bool SetMargin { get; set; }

        /// <summary>
        /// 当前打印页数（从0开始）
        /// </summary>
        public int CurrentPage { get; set; }
    }
}
