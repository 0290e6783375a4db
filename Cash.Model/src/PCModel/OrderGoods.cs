namespace Cash.Model.PCModel
{
    /// <summary>
    /// 扫码点单菜品
    /// </summary>
    public class OrderGoods
    {
        /// <summary>
        /// 品名
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string unit { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public int num { get; set; }

        /// <summary>
        /// 单价（分）
        /// </summary>
        public int price { get; set; }

        /// <summary>
        /// 做法
        /// </summary>
        public string practice { get; set; }
    }
}
