using System;
using Cash.Common.Global;
using Cash.Helper;
using Cash.Model.Member;
using Cash.Model.PayModel;
using Cash.Service;

namespace Cash.Core.Pay
{
    /// <summary>
    /// 会员余额支付：扣款成功后带上会员的最新信息
    /// </summary>
    public class MemberBalance_PayProcess
    {
        public event Action TimeOutEvent;
        public event MemberPaySuccessHandler SuccessEvent;
        public event PayFailHandler PayFailEvent;

        private readonly ServerManager server = ServerManagerFactory.Instance.CreateServerManager();

        public void Pay(BalancePayRequest request)
        {
            TaskExHelper.Run(() =>
            {
                string response = server.MemberBalancePay(request);
                if (string.IsNullOrEmpty(response))
                {
                    TimeOutEvent?.Invoke();
                    return;
                }
                var result = RequestHelper.ResponseCheck<BalancePayResponse>(response);
                if (!result.success)
                {
                    PayFailEvent?.Invoke(result.return_msg);
                    return;
                }
                var member = RequestHelper.ResponseCheck<QueryMemberInfo>(server.QueryMember(request.member_no, result.trace_no));
                SuccessEvent?.Invoke(result, member);
            });
        }
    }

    /// <summary>
    /// 会员充值：顾客以付款码付款，到账后记入会员余额；付款中时查单
    /// </summary>
    public class MemberRecharge_PayProcess
    {
        public event Action TimeOutEvent;
        public event Action UnAnsweredEvent;
        public event Action InPaymentEvent;
        public event MemberPaySuccessHandler SuccessEvent;
        public event PayFailHandler PayFailEvent;

        private readonly ServerManager server = ServerManagerFactory.Instance.CreateServerManager();
        public int PollingInterval { get; set; } = 2000;
        private volatile bool cancel;
        private string out_trade_no;

        public void Pay(MemberRechargeModel model)
        {
            GlobalData.isPay = true;
            TaskExHelper.Run(() =>
            {
                string response = server.MemberRecharge(model.payCode?.code, model.total, model.member_no, model.sence_no, model.attach);
                if (string.IsNullOrEmpty(response)) UnAnsweredEvent?.Invoke();
                for (int i = 0; !cancel; i++)
                {
                    if (!string.IsNullOrEmpty(response))
                    {
                        var order = RequestHelper.ResponseCheck<QueryMemberOrder>(response);
                        if (!string.IsNullOrEmpty(order.trade_no)) out_trade_no = order.trade_no;
                        if (!order.success || order.trade_state == "2")
                        {
                            GlobalData.isPay = false;
                            PayFailEvent?.Invoke(order.return_msg);
                            return;
                        }
                        if (order.trade_state == "1")
                        {
                            GlobalData.isPay = false;
                            var member = RequestHelper.ResponseCheck<QueryMemberInfo>(server.QueryMember(model.member_no, order.trace_no));
                            SuccessEvent?.Invoke(order, member);
                            return;
                        }
                        if (i == 0) InPaymentEvent?.Invoke();
                    }
                    if (i >= GlobalData.MaxPollingCount || string.IsNullOrEmpty(out_trade_no)) break;
                    System.Threading.Thread.Sleep(PollingInterval);
                    response = server.MemberRechargeQuery(out_trade_no);
                }
                if (cancel) return;
                Pay_Cancel();
                TimeOutEvent?.Invoke();
            });
        }

        public void Pay_Cancel()
        {
            cancel = true;
            GlobalData.isPay = false;
            if (!string.IsNullOrEmpty(out_trade_no))
                server.Pay_Cancel(out_trade_no);
        }
    }
}
