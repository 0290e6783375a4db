namespace Cash.Model.PCModel
{
    /// <summary>
    /// One step of the table-clearing sequence. Fields are read according to clear_type: key fields
    /// for key steps, mouse coordinates for click steps.
    /// </summary>
    public class ClearPlatModel
    {
        /// <summary>
        /// 主键id
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// 清台类型
        /// 0.键盘
        /// 1.按键值
        /// 2.左键单击
        /// </summary>
        public int clear_type { get; set; }

        /// <summary>
        /// 按键值
        /// </summary>
        public string vk_code { get; set; }

        /// <summary>
        /// Readable name of the key, shown instead of vk_code.
        /// </summary>
        public string key_msg { get; set; }

        /// <summary>
        /// 坐标横轴
        /// </summary>
        public int mouse_x_axis { get; set; }

        /// <summary>
        /// 坐标纵轴
        /// </summary>
        public int mouse_y_axis { get; set; }

        /// <summary>
        /// 倒序编号
        /// </summary>
        public int number { get; set; }

        /// <summary>
        /// 支付类型
        /// wx:微信
        /// alipay:支付宝
        /// unionpay:云闪付
        /// </summary>
        public string pay_type { get; set; }

        /// <summary>
        /// 是否需要回写操作
        /// </summary>
        public bool write_back { get; set; }

        /// <summary>
        /// 回写操作时的序号
        /// </summary>
        public int write_back_number { get; set; }

        /// <summary>
        /// 确认键位的横轴
        /// </summary>
        public int write_back_x { get; set; }

        /// <summary>
        /// 确认键位的纵轴
        /// </summary>
        public int write_back_y { get; set; }

        /// <summary>
        /// 执行下一步操作的等待时间
        /// </summary>
        public int time { get; set; } = 200;
    }
}
