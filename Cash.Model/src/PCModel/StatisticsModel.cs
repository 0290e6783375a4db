/*
 * String parameters for a statistics query: a shift number, begin and end times, and operator,
 * terminal and store identifiers.
 */
namespace Cash.Model.PCModel
{
    public class StatisticsModel
    {
        public string onduty_no { get; set; }

        public string begin_time { get; set; }


        public string end_time { get; set; }

        /// <summary>
        /// 操作员编号
        /// </summary>
        public string user_id { get; set; }

        /// <summary>
        /// Both user_id and operator_id are separate fields; nothing here links them, so each one
        /// is set on its own.
        /// </summary>
        public string operator_id { get; set; }

        /// <summary>
        /// 终端id
        /// </summary>
        public string terminal_id { get; set; }

        /// <summary>
        /// 终端号
        /// </summary>
        public string terminalno { get; set; }

        /// <summary>
        /// 店铺id
        /// </summary>
        public string store_id { get; set; }

        /// <summary>
        /// 查询单类型（ALL全部、SINGLE单笔、PRE预下单）
        /// </summary>
        public string query_type { get; set; }
    }

}
