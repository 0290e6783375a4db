namespace Cash.Model.PCModel.ChangeShifts
{
    /// <summary>
    /// The handover summary as shown, with the query data kept as a string.
    /// </summary>
    public class ShiftShowModel
    {
        /// <summary>
        /// 交接班时间起始时间
        /// </summary>
        public string Start_Time { get; set; }
        /// <summary>
        /// 交接班时间结束时间
        /// </summary>
        public string End_Time { get; set; }
        /// <summary>
        /// 交接班总计笔数
        /// </summary>
        public string Total_Count { get; set; }
        /// <summary>
        /// 交接班总计金额
        /// </summary>
        public string Total_Money { get; set; }
        /// <summary>
        /// 交接班操作员
        /// </summary>
        public string Nick_Name { get; set; }
        /// <summary>
        /// 交接班查询数据
        /// </summary>
        public string Query_Data { get; set; }
    }
}
