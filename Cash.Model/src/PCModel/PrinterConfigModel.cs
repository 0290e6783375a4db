namespace Cash.Model.PCModel
{
    /// <summary>
    /// 配置打印机配置信息
    /// </summary>
    public class PrinterConfigModel
    {
        /// <summary>
        /// 主键id
        /// </summary>
        public string id;

        /// <summary>
        /// 是否默认打印机
        /// </summary>
        public bool is_default;

        /// <summary>
        /// 倒序编号
        /// </summary>
        public int sort;

        /// <summary>
        /// 打印类型
        /// 1：默认打印机
        /// 2：网络打印机
        /// 3：串口打印机
        /// 4：【预留选项】
        /// 5：并口打印机
        /// </summary>
        public int print_type { get; set; }

        /// <summary>
        /// 打印名称
        /// </summary>
        public string print_name { get; set; }

        /// <summary>
        /// 打印ip
        /// </summary>
        public string print_ip { get; set; }

        /// <summary>
        /// 打印端口
        /// </summary>
        public string print_port { get; set; }

        /// <summary>
        /// 打印串口波特率
        /// </summary>
        public string print_baudrate { get; set; }

        /// <summary>
        /// 打印串口端口
        /// </summary>
        public string print_serialport { get; set; }

        /// <summary>
        /// 并口名称
        /// </summary>
        public string print_lptport { get; set; }

        /// <summary>
        /// 是否扫码后厨单打印
        /// </summary>
        public bool is_scancode_kitchen { get; set; }

        /// <summary>
        /// 是否扫码结算单打印
        /// </summary>
        public bool is_scancode_settle { get; set; }
    }
}
