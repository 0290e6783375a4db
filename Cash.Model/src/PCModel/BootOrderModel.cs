namespace Cash.Model.PCModel
{
    /// <summary>
    /// One entry of the power-on and shutdown request sequence. These are public fields, not
    /// properties, so binders that only handle properties skip them.
    /// </summary>
    public class BootOrderModel
    {
        /// <summary>
        /// 记录主键id
        /// </summary>
        public string id;

        /// <summary>
        /// 倒序编号
        /// </summary>
        public int time;

        /// <summary>
        /// 开关机的请求链接
        /// </summary>
        public string path;

        /// <summary>
        /// 第几次开关机
        /// </summary>
        public int number;

        /// <summary>
        /// 添加时间
        /// </summary>
        public string add_time;

        /// <summary>
        /// 修改时间
        /// </summary>
        public string update_time;
    }
}
