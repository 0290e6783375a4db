namespace Cash.Model.Combobox
{
    /// <summary>
    /// Text and value pair for a drop-down list. The value is stored as a string whatever its
    /// source type.
    /// </summary>
    public class ComboboxModel
    {
        /// <summary>
        /// 下拉框文本
        /// </summary>
        public string text { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public string value { get; set; }
    }
}
