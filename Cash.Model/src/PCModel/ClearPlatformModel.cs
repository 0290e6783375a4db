namespace Cash.Model.PCModel
{
    /// <summary>
    /// 清台信息
    /// </summary>
    public class ClearPlatformModel : ClearPlatformBase
    {
        /// <summary>
        /// 等待时间
        /// </summary>
        public string time { get; set; }

        /// <summary>
        /// 按键值/键盘clear指令值
        /// </summary>
        public string key { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public string addtime { get; set; }
    }

    /// <summary>
    /// 录制模式清台动作
    /// </summary>
    public class RecordingClearPlatformModel : ClearPlatformBase
    {
        /// <summary>
        /// 横坐标
        /// </summary>
        public string pointX { get; set; }

        /// <summary>
        /// 纵坐标
        /// </summary>
        public string pointY { get; set; }
    }

    /// <summary>
    /// 基础数据源
    /// </summary>
    public class ClearPlatformBase
    {
        /// <summary>
        /// Step identifier, kept as text.
        /// </summary>
        public string id { get; set; }

        /// <summary>
        /// 排序，从1开始
        /// </summary>
        public string number { get; set; }

        /// <summary>
        /// 清台类型
        /// 0.键盘
        /// 1.按键值
        /// 2.左键单击
        /// </summary>
        public string cleartype { get; set; }
    }
    //总账清账后填值
    public class TotalFillModel : RecordingClearPlatformModel
    {
        /// <summary>
        /// 0:单清账    1:总账操作
        /// </summary>
        public string IsTotalFill { get; set; }
        /// <summary>
        /// 清台间隔
        /// </summary>
        public string ClearPlatInterval { get; set; }
    }




}
