using System;
using System.Threading;
using Cash.Common.Global;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model.Enum;
using Cash.Model.PayModel;
using Cash.Model.PCModel;
using Cash.Model.PreModel;
using Cash.Service;

namespace Cash.Core.Pay
{
    public delegate void PayFailHandler(string msg);
    public delegate void PaySuccessHandler(object sender);
    public delegate void MemberPaySuccessHandler(object sender, object memberInfo);

    /// <summary>
    /// 一次支付的过程：下单后按应答触发事件；支付中（pay_status_code 3，用户输密码）或无应答时，按间隔查单，
    /// 直到成功、失败或查满 GlobalData.MaxPollingCount 次（超时，撤销订单）。
    /// </summary>
    public abstract class PayProcessBassClass
    {
        public event Action TimeOutEvent;
        public event Action UnAnsweredEvent;
        public event Action InPaymentEvent;
        public event PaySuccessHandler SuccessEvent;
        public event PayFailHandler PayFailEvent;

        protected ServerManager server = ServerManagerFactory.Instance.CreateServerManager();
        /// <summary>查单间隔（毫秒）</summary>
        public int PollingInterval { get; set; } = 2000;
        protected string out_trade_no;
        private volatile bool cancel;

        /// <summary>应答中的单号、状态与说明，model 为交给 SuccessEvent 的结果</summary>
        protected struct PayResult
        {
            public object model;
            public bool success;
            public string out_trade_no, status, msg;
        }

        public virtual void Pay() => Pay(null, "", null, null);

        public void Pay(PayCodeModel payCode, string total_fee, object param, string note)
        {
            GlobalData.isPay = true;
            TaskExHelper.Run(() =>
            {
                if (!Handle(Order(payCode, total_fee, param, note), false))
                    Polling();
            });
        }

        /// <summary>下单，返回应答</summary>
        protected abstract string Order(PayCodeModel payCode, string total_fee, object param, string note);

        protected virtual PayResult Read(string response)
        {
            var r = RequestHelper.ResponseCheck<PayQueryModel>(response);
            return new PayResult { model = r, success = r.success, out_trade_no = r.out_trade_no, status = r.pay_status_code, msg = !string.IsNullOrEmpty(r.pay_status_msg) ? r.pay_status_msg : r.return_msg };
        }

        protected virtual string Query(string out_trade_no) => server.Pay_Query(out_trade_no);

        /// <summary>本次操作成功时的状态码</summary>
        protected virtual string SuccessStatus => "1";

        /// <summary>
        /// 撤销：停止查单，并撤销已下的订单
        /// </summary>
        public virtual void Pay_Cancel()
        {
            cancel = true;
            GlobalData.isPay = false;
            if (!string.IsNullOrEmpty(out_trade_no))
                server.Pay_Cancel(out_trade_no);
        }

        /// <summary>
        /// 处理下单或查单的应答；返回 true 表示本次支付已有结果
        /// </summary>
        private bool Handle(string response, bool polling)
        {
            if (string.IsNullOrEmpty(response))
            {
                if (!polling) UnAnsweredEvent?.Invoke();
                return false;
            }
            var result = Read(response);
            if (!string.IsNullOrEmpty(result.out_trade_no))
                out_trade_no = result.out_trade_no;
            if (result.success && result.status == SuccessStatus)
            {
                GlobalData.isPay = false;
                SuccessEvent?.Invoke(result.model);
                return true;
            }
            if (result.success && result.status == "3")
            {
                if (!polling) InPaymentEvent?.Invoke();
                return false;
            }
            GlobalData.isPay = false;
            PayFailEvent?.Invoke(result.msg);
            return true;
        }

        /// <summary>
        /// 查单直到有结果；无单号时无从查起，按超时处理
        /// </summary>
        private void Polling()
        {
            for (int i = 0; i < GlobalData.MaxPollingCount && !cancel; i++)
            {
                Thread.Sleep(PollingInterval);
                if (cancel || string.IsNullOrEmpty(out_trade_no)) break;
                if (Handle(Query(out_trade_no), true)) return;
            }
            if (cancel) return;
            Log4NetManager.WriteLog("支付超时：" + out_trade_no);
            Pay_Cancel();
            TimeOutEvent?.Invoke();
        }
    }

    /// <summary>
    /// 扫码（付款码）支付
    /// </summary>
    public class ScanCode_PayProcess : PayProcessBassClass
    {
        protected override string Order(PayCodeModel payCode, string total_fee, object param, string note) =>
            server.Pay_BarcodePay(payCode?.code, total_fee, note);
    }

    /// <summary>
    /// 花呗分期：支付宝付款码，param 为分期数
    /// </summary>
    public class Huabei_PayProcess : PayProcessBassClass
    {
        protected override string Order(PayCodeModel payCode, string total_fee, object param, string note) =>
            server.Pay_BarcodePay(payCode?.code, total_fee, note, param?.ToString());
    }

    /// <summary>
    /// 预授权：按 PreQequestParam.preauth 冻结（扫付款码）、完成、撤销或完成后撤销；结果为 PreQuery。
    /// 成功的状态码：冻结 7，完成 1，撤销 5，完成撤销 4。
    /// </summary>
    public class PreAuth_PayProcess : PayProcessBassClass
    {
        private readonly PreQequestParam pre;

        public PreAuth_PayProcess(PreQequestParam pre)
        {
            this.pre = pre ?? new PreQequestParam { preauth = PreauthStatus.Preauth };
        }

        protected override string SuccessStatus
        {
            get
            {
                switch (pre.preauth)
                {
                    case PreauthStatus.Complete: return "1";
                    case PreauthStatus.Cancel: return "5";
                    case PreauthStatus.CompleteCancel: return "4";
                    default: return "7";
                }
            }
        }

        protected override string Order(PayCodeModel payCode, string total_fee, object param, string note)
        {
            string money = !string.IsNullOrEmpty(total_fee) ? total_fee : pre.money ?? pre.total_fee;
            switch (pre.preauth)
            {
                case PreauthStatus.Complete: return server.Pre_Complete(pre.out_trade_no, money);
                case PreauthStatus.Cancel: return server.Pre_Cancel(pre.out_trade_no, pre.auth_code, pre.auth_id);
                case PreauthStatus.CompleteCancel: return server.Pre_CompleteCancel(pre.out_trade_no, money, pre.auth_code, pre.auth_id);
                default: return server.Pre_Freeze((payCode ?? pre.payCodeModel)?.code ?? pre.auth_no, money, note ?? pre.attach);
            }
        }

        protected override PayResult Read(string response)
        {
            var r = RequestHelper.ResponseCheck<PreQuery>(response);
            return new PayResult { model = r, success = r.success, out_trade_no = r.out_trade_no, status = r.pay_status_code, msg = r.return_msg };
        }

        protected override string Query(string out_trade_no) => server.Pre_Query(out_trade_no);
    }

    public static class PayProcessFactory
    {
        /// <summary>
        /// 按支付方式创建支付过程；预授权的 param 为 PreQequestParam，花呗的分期数在 Pay 时给出
        /// </summary>
        public static PayProcessBassClass Create(PayStyle style, object param = null)
        {
            switch (style)
            {
                case PayStyle.Commonpay:
                    return new ScanCode_PayProcess();
                case PayStyle.HuabeiPay:
                    return new Huabei_PayProcess();
                case PayStyle.Prelicensing:
                    return new PreAuth_PayProcess(param as PreQequestParam);
                default:
                    throw new NotSupportedException("支付方式未接入：" + style);
            }
        }
    }
}
