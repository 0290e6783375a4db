namespace Cash.Model.PCModel
{
    /// <summary>
    /// 菜单信息
    /// </summary>
    public class MenuInfoModel
    {
        /// <summary>
        /// 菜单ID
        /// </summary>
        public int id { get; set; }

        /// <summary>
        /// 菜单文字
        /// </summary>
        public string btn_str { get; set; }
    }
}
