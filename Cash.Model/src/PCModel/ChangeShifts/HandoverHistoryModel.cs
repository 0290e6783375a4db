/*
 * Response model holding a list of shift settlement records on top of BaseModel.
 */
using System.Collections.Generic;

namespace Cash.Model.PCModel.ChangeShifts
{
    public class HandoverHistoryModel : BaseModel
    {
        /// <summary>
        /// 数据列表
        /// </summary>
        public List<ShiftSettlementRecord> datalist { get; set; }
    }
}
