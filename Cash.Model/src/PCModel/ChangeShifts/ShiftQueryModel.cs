namespace Cash.Model.PCModel.ChangeShifts
{
    /// <summary>
    /// Query arguments together with the selected record, Obj, which may be null.
    /// </summary>
    public class ShiftQueryModel
    {
        /// <summary>
        /// 查询开始时间
        /// </summary>
        public string BeginTime { get; set; }
        /// <summary>
        /// 查询结束时间
        /// </summary>
        public string EndTime { get; set; }
        /// <summary>
        /// 交接班操作员昵称
        /// </summary>
        public string NickName { get; set; }
        /// <summary>
        /// 交接班操作员账号
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// 交接班实体文件
        /// </summary>
        public ShiftSettlementRecord Obj { get; set; }
    }
}
