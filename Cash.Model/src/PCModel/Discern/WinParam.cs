namespace Cash.Model.PCModel.Discern
{
    /// <summary> 窗口解析参数 </summary>
    public class WinParam
    {
        /// <summary> 类名</summary>
        public string ClassName { get; set; }
        /// <summary> 宽度</summary>
        public string Width { get; set; }
        /// <summary> 高度 </summary>
        public string Height { get; set; }

        /// <summary> 同宽高控件的第几个</summary>
        public string number { get; set; }
        /// <summary> 取X距离父窗体的位置</summary>
        public string X { get; set; }
        /// <summary> 取Y距离父窗体的位置</summary>
        public string Y { get; set; }

        /// <summary>
        /// These are indexes kept as strings like the other values, so they must be parsed before
        /// use.
        /// </summary>
        public string xIndex { get; set; }
        public string yIndex { get; set; }
    }
}
