namespace Cash.Model.PCModel.ChangeShifts
{
    /// <summary>
    /// A saved shift. The statistics and detail data are stored as serialized strings.
    /// </summary>
    public class ShiftRecordModel
    {
        /// <summary>
        /// 班次开始时间
        /// </summary>
        public string begin_time { get; set; }

        /// <summary>
        /// 班次结束时间
        /// </summary>
        public string end_time { get; set; }

        /// <summary>
        /// 操作员账号编码
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// 统计数据
        /// </summary>
        public string statistics_datalist { get; set; }

        /// <summary>
        /// 明细数据
        /// </summary>
        public string detai_datalist { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string nick_name { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public string id { get; set; }
    }
}
