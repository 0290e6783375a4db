
namespace Cash.Model.PCModel
{
    /// <summary>
    /// terminal_list is carried as a raw string. It has to be deserialized separately, presumably
    /// into TerminalInfo items.
    /// </summary>
    public class TerminalInfoModel : BaseModel
    {
        public string terminal_list { get; set; }

    }

    /// <summary>
    /// One terminal entry. terminal_id and terminal_no are distinct identifiers and should not be
    /// swapped.
    /// </summary>
    public class TerminalInfo
    {
        /// <summary>
        /// 门店名称
        /// </summary>
        public string store_name { get; set; }

        /// <summary>
        /// 终端编号
        /// </summary>
        public string terminal_id { get; set; }

        /// <summary>
        /// 终端编码
        /// </summary>
        public string terminal_no { get; set; }

        /// <summary>
        /// 终端名称
        /// </summary>
        public string terminal_name { get; set; }

        /// <summary>
        /// 终端描述
        /// </summary>
        public string terminal_text { get; set; }
    }
}
