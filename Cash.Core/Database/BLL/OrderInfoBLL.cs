using System.Linq;
using Cash.Model.PCModel;

namespace Cash.Core.Database.BLL
{
    /// <summary>
    /// 本机收到的订单（每个 out_trade_no 一行），用来去重与补打小票
    /// </summary>
    public class OrderInfoBLL
    {
        private const string Table = "order";

        public bool OrderIsExists(string out_trade_no)
        {
            return Query(out_trade_no) != null;
        }

        public bool Insert(OrderModel model)
        {
            if (string.IsNullOrEmpty(model.addtime))
                model.addtime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return DBHelper.Put(Table, model.out_trade_no, model);
        }

        public OrderModel Query(string out_trade_no)
        {
            return string.IsNullOrEmpty(out_trade_no) ? null : DBHelper.Get<OrderModel>(Table, out_trade_no);
        }

        /// <summary>
        /// 标记为已打印；订单不存在时返回 false
        /// </summary>
        public bool UpdateAgainPrint(string out_trade_no)
        {
            var order = Query(out_trade_no);
            if (order == null) return false;
            order.is_print = true;
            return DBHelper.Put(Table, out_trade_no, order);
        }

        /// <summary>
        /// 最近一笔订单
        /// </summary>
        public OrderModel LastTicket()
        {
            return DBHelper.GetAll<OrderModel>(Table).LastOrDefault();
        }
    }
}
