// Stand-in for the payment platform: its state and rules. PAYMENTS HERE ARE NOT REAL.
// The cashier's refund check (service password), shift summary and detail, Huabei rates (platform.json; no merchant-paid
// interest activity) and member activity queries (none defined) are answered too; pre-authorisation lists and shift
// statistics, member trade lists, summary and refunds, handover history (from the reported handovers), SMS codes (made
// here and written to the console instead of sent, then checked), password changes and the update check (against
// client_version in platform.json) likewise.
// Accounts, stores, members and the pay codes that wait for the customer (waiting_codes) come from platform.json; trades,
// pre-authorisations, refunds, tokens, balances, handovers, SMS codes and changed passwords are kept in memory.
// Amounts are in cents. Calls after login must carry key_sign = md5(key=value& sorted by key, then access_token=TOKEN).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace PayPlatform
{
    public class Platform
    {
        public class Store { public string store_id, store_code, store_name; }
        public class User { public string userid, account, password, nick_name, roles_type, phone, server_password; }
        public class Member { public string member_no, phone, nick_name; public long balance; }
        public class Trade
        {
            public string out_trade_no, pay_type, auth_no, order_body, attach, terminal_id, user_id, status = "1", time, member_no, hb_fq_num;
            public long total_fee, refunded, finish;
            public int waits;
            public bool pre;
            /// <summary>各笔退款：退款单号、金额、时间</summary>
            public List<(string no, long fee, string time)> refunds = new List<(string, long, string)>();
        }
        private class Session { public User user; public string terminal_no, storeid; }
        private class Handover { public string onduty_no, user_id, nick_name, start_time, end_time, success_num, success_fee, refund_num, refund_fee; }

        public string merchant_no, merchant_name;
        public List<Store> stores = new List<Store>();
        public List<User> users = new List<User>();
        public List<Member> members = new List<Member>();
        /// <summary>花呗分期费率（期数 -> 手续费率，万分之几），来自 platform.json</summary>
        public Dictionary<string, string> huabei_rates = new Dictionary<string, string>();
        /// <summary>平台上最新的收银端版本（程序集版本去掉点，如 1000）及其下载地址，来自 platform.json</summary>
        public string client_version = "0", update_url;
        /// <summary>等用户确认的付款码（来自 platform.json）：码 -> 第几次查单时支付成功；此前下单与查单都答支付中（3）</summary>
        public Dictionary<string, int> waiting_codes = new Dictionary<string, int>();

        private readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        private readonly Dictionary<string, Trade> trades = new Dictionary<string, Trade>();
        private readonly List<Handover> handovers = new List<Handover>();
        /// <summary>已发出的短信验证码：手机号 -> 验证码</summary>
        private readonly Dictionary<string, string> codes = new Dictionary<string, string>();
        private readonly Random random = new Random();
        private readonly object locker = new object();
        private int sequence;

        public static Platform Load(string path)
        {
            return File.Exists(path) ? JsonConvert.DeserializeObject<Platform>(File.ReadAllText(path)) : new Platform();
        }

        public Dictionary<string, object> Call(string method, Dictionary<string, string> req)
        {
            lock (locker)
            {
                // The caller is the session whose token signs the request; before login the token is empty.
                string token = sessions.Keys.FirstOrDefault(t => Sign(req, t) == Get(req, "key_sign"));
                Session session = token == null ? null : sessions[token];
                // The platform keeps no order-code rule and no OSS settings: an empty answer, and the cashier keeps its own.
                if (method == "GetOrderMatchRule" || method == "GetOSSConfig")
                    return null;
                if (session == null && method != "PC_FindUserList" && method != "PC_Login" && method != "Pc_SendAuthCode" && method != "PC_ForgetPassword3")
                    return Fail("签名错误或未登录");
                switch (method)
                {
                    case "PC_FindUserList": return FindUserList(req);
                    case "PC_Login": return Login(req);
                    case "PC_LoginOut": sessions.Remove(token); return Ok();
                    case "PC_StoreList": return Ok(new Dictionary<string, object> { ["store_list"] = stores });
                    case "PC_DetailedQuery_All": return DetailedQuery(req, false);
                    case "PC_PreAuthdetailQuery_All": return DetailedQuery(req, true);
                    case "PC_GetTradeterminalList": return Ok(new Dictionary<string, object> { ["terminal_list"] = JsonConvert.SerializeObject(sessions.Values
                        .Where(s => s.storeid == Get(req, "storeid")).Select(s => new { s.terminal_no, terminal_id = s.terminal_no, terminal_name = s.terminal_no })) });
                    case "PC_GetuseralList":
                    case "PC_QueryUserList": return Ok(new Dictionary<string, object>
                        { ["users_list"] = users.Select(u => new { u.userid, user_id = u.userid, u.account, u.nick_name, role_type = u.roles_type, u.phone }) });
                    case "FindStoreList": return FindStoreList(req);
                    case "CheckStore": return CheckStore(session, req);
                    case "Pay_BarcodePay": return Waiting(BarcodePay(session, req, null));
                    case "Pay_Query": return WithTrade(req, t =>
                    {
                        if (t.status == "3" && --t.waits <= 0) t.status = "1";
                        return Detail(t);
                    });
                    case "Pay_Cancel": return WithTrade(req, Cancel);
                    case "Pay_Refund": return WithTrade(req, t => Refund(t, req));
                    case "Pre_Freeze": return PreFreeze(session, req);
                    case "Pre_Complete": return WithTrade(req, t => PreComplete(t, req));
                    case "Pre_Cancel": return WithTrade(req, t => PreCancel(t));
                    case "Pre_CompleteCancel": return WithTrade(req, t => PreCompleteCancel(t, req));
                    case "Pre_Query": return WithTrade(req, PreDetail);
                    case "PC_PreAuthdetailQuery_One": return WithTrade(req, t => Ok(new Dictionary<string, object> { ["Singel_detail"] = PreDetail(t) }));
                    case "PC_OrderDetails": return WithTrade(req, t => Ok(new Dictionary<string, object> { ["singel_detail"] = Detail(t), ["refund_list"] = t.refunds
                        .Select(r => new { refund_no = r.no, refund_fee = r.fee.ToString(), refund_time = r.time, t.pay_type, pay_type_msg = PayNames[PayCode(t.pay_type)],
                            pay_status_code = "5", pay_status_msg = StatusMsg("5") }) }));
                    case "QueryMember": return QueryMember(Get(req, "member_info"));
                    case "MemberRecharge": return MemberRecharge(session, req);
                    case "MemberRechargeQuery": return WithTrade(req, MemberOrder);
                    case "MemberBalancePay": return BalancePay(session, req);
                    case "PC_RefundAuthPhone": return Ok(new Dictionary<string, object>
                        { ["type"] = "3", ["phonelist"] = new[] { new { phoneid = session.user.userid, refund_phone = session.user.phone } } });
                    case "PC_VerSer": return Get(req, "server_password") == session.user.server_password ? Ok() : Fail("服务密码错误");
                    case "PC_DetailedQuery": return Ok(new Dictionary<string, object> { ["datalist"] = ShiftTrades(req, false).Select(Row) });
                    case "PC_AggregationQuery": return Aggregation(req);
                    case "PC_PreauthTradeStatisticsDetail": return Ok(new Dictionary<string, object> { ["datalist"] = ShiftTrades(req, true).Select(Row) });
                    case "PC_GetPreauthStatistics": return PreStatistics(req);
                    case "PC_ReportStatistics": return ReportStatistics(session, req);
                    case "PC_StatisticsHistory": return StatisticsHistory(req);
                    case "Pay_FenqiRefund": return WithTrade(req, t => t.hb_fq_num == null ? Fail("不是花呗分期订单") : Refund(t, req));
                    case "PC_AuthCode":
                    case "MemberTradeRefundSendCode": return SendCode(Get(req, "phone"));
                    case "Pc_SendAuthCode": return users.FirstOrDefault(u => u.account == Get(req, "account") || u.phone == Get(req, "account")) is User found
                        ? SendCode(found.phone) : Fail("账号不存在");
                    case "PC_ForgetPassword3": return ForgetPassword(req);
                    case "PC_UpdatePassword":
                        if (Get(req, "old_password") != session.user.password) return Fail("原密码错误");
                        session.user.password = Get(req, "new_password");
                        return Ok();
                    case "PC_UpdateSer":
                        if (!TakeCode(session.user.phone, Get(req, "auth_code"))) return Fail("验证码错误");
                        session.user.server_password = Get(req, "server_password");
                        return Ok();
                    case "PC_CheckUpdate": return CheckUpdate(Get(req, "version"));
                    case "MemberTradeListDetailedQuery": return MemberTradeList(req);
                    case "MemberTradeDetailedQuery": return trades.TryGetValue(Get(req, "member_trade_no") ?? "", out Trade mt) && mt.member_no != null
                        ? Ok(new Dictionary<string, object> { ["trade_data"] = JsonConvert.SerializeObject(MemberRow(mt)) }) : Fail("订单不存在");
                    case "MemberTradeRefund": return MemberTradeRefund(req);
                    case "MemberAggregationQuery": return MemberAggregation(req);
                    case "QueryMemberSwitch": return Ok(new Dictionary<string, object> { ["member_switch"] = members.Count > 0 ? "1" : "0" });
                    case "QueryScoredEductrule": return Ok(new Dictionary<string, object> { ["score_use_limit"] = "0" });
                    case "Pay_HuabeiStagedActivities": return Ok(new Dictionary<string, object> { ["activity_status"] = "0" });
                    case "Pay_HuabeiRateList": return Ok(new Dictionary<string, object>
                        { ["rate_list_json"] = JsonConvert.SerializeObject(huabei_rates.Select(r => new { periods = r.Key, rate = r.Value })) });
                    case "QueryRechargeActivity": return Ok(new Dictionary<string, object> { ["recharge_type"] = "ANY", ["manual_switch"] = "1", ["fixed_rule"] = "" });
                    case "QueryDiscoutActivity": return Ok(new Dictionary<string, object> { ["activities"] = "[]" });
                    case "QueryUserCoupons": return Ok(new Dictionary<string, object> { ["coupons"] = "[]" });
                    default: return Fail("不支持的接口：" + method);
                }
            }
        }

        private Dictionary<string, object> FindUserList(Dictionary<string, string> req)
        {
            var found = Users(req).ToList();
            if (found.Count == 0) return Fail("账号或密码错误");
            return Ok(new Dictionary<string, object>
            {
                ["user_list"] = found.Select(u => new { u.userid, u.account, username = u.account, u.nick_name, u.roles_type, merchant_name, store_name = "" })
            });
        }

        private Dictionary<string, object> Login(Dictionary<string, string> req)
        {
            var user = Users(req).FirstOrDefault(u => u.userid == Get(req, "userid"));
            if (user == null) return Fail("账号或密码错误");
            var session = sessions.Values.FirstOrDefault(s => s.user == user) ?? new Session { user = user, terminal_no = "T" + (sessions.Count + 1).ToString("D6") };
            string token = Guid.NewGuid().ToString("N");
            foreach (var old in sessions.Where(s => s.Value == session).Select(s => s.Key).ToList()) sessions.Remove(old);
            sessions[token] = session;
            var store = stores.FirstOrDefault(s => s.store_id == session.storeid);
            return Ok(new Dictionary<string, object>
            {
                ["user_id"] = user.userid, ["role_type"] = user.roles_type, ["merchant_no"] = merchant_no, ["merchant_name"] = merchant_name,
                ["storeid"] = session.storeid ?? "", ["store_name"] = store?.store_name ?? "", ["terminal_no"] = session.terminal_no,
                ["access_token"] = token, ["user_name"] = user.account, ["nick_name"] = user.nick_name, ["login_phone"] = user.phone,
                ["login_start_time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            });
        }

        private Dictionary<string, object> FindStoreList(Dictionary<string, string> req)
        {
            const int pageSize = 10;
            string name = Get(req, "store_name") ?? "";
            var found = stores.Where(s => s.store_name.Contains(name)).ToList();
            int page = int.TryParse(Get(req, "current_page"), out int p) ? p : 0;
            return Ok(new Dictionary<string, object>
            {
                ["store_list"] = found.Skip(page * pageSize).Take(pageSize), ["total_size"] = found.Count,
                ["total_page"] = (found.Count + pageSize - 1) / pageSize
            });
        }

        private Dictionary<string, object> CheckStore(Session session, Dictionary<string, string> req)
        {
            var store = stores.FirstOrDefault(s => s.store_code == Get(req, "store_code"));
            if (store == null) return Fail("门店不存在");
            session.storeid = store.store_id;
            return Ok();
        }

        /// <summary>付款码，与收银端 ScanCode.Parse 同一规则：10-15 开头 18 位为微信，25-30 开头 16-24 位为支付宝，62 开头 19 位为云闪付</summary>
        private static string PayType(string code)
        {
            if (code == null) return null;
            return Regex.IsMatch(code, @"^1[0-5]\d{16}$") ? "010" : Regex.IsMatch(code, @"^(2[5-9]|30)\d{14,22}$") ? "020"
                : Regex.IsMatch(code, @"^62\d{17}$") ? "110" : null;
        }

        private Dictionary<string, object> BarcodePay(Session session, Dictionary<string, string> req, string member_no)
        {
            string pay_type = PayType(Get(req, "auth_no"));
            if (pay_type == null) return Fail("付款码无效");
            if (!long.TryParse(Get(req, "total_fee"), out long fee) || fee <= 0) return Fail("金额有误");
            string hb_fq_num = Get(req, "hb_fq_num");
            if (hb_fq_num != null && (pay_type != "020" || !new[] { "3", "6", "12" }.Contains(hb_fq_num)))
                return Fail("花呗分期只收支付宝付款码，期数为 3、6 或 12");
            var trade = new Trade
            {
                out_trade_no = merchant_no + DateTime.Now.ToString("yyyyMMddHHmmss") + (++sequence).ToString("D4"),
                pay_type = pay_type, auth_no = Get(req, "auth_no"), total_fee = fee, order_body = Get(req, "order_body"),
                attach = Get(req, "attach") ?? Get(req, "order_body"), terminal_id = session.terminal_no, user_id = session.user.userid,
                time = DateTime.Now.ToString("yyyyMMddHHmmss"), member_no = member_no, hb_fq_num = hb_fq_num
            };
            trades[trade.out_trade_no] = trade;
            return Detail(trade);
        }

        /// <summary>waiting_codes 中的码：下单答支付中（3），由 Pay_Query 数着次数转为支付成功</summary>
        private Dictionary<string, object> Waiting(Dictionary<string, object> answer)
        {
            if (!answer.TryGetValue("out_trade_no", out object no) || !waiting_codes.TryGetValue(trades[(string)no].auth_no, out int waits) || waits <= 0)
                return answer;
            var t = trades[(string)no];
            t.status = "3";
            t.waits = waits;
            return Detail(t);
        }

        /// <summary>一笔收款（付款码支付，pay_mode 1）；花呗分期的订单类型为 4，带分期明细</summary>
        private Dictionary<string, object> Detail(Trade t)
        {
            var answer = Ok(new Dictionary<string, object>
            {
                ["out_trade_no"] = t.out_trade_no, ["pay_type"] = t.pay_type, ["merchant_no"] = merchant_no, ["merchant_name"] = merchant_name,
                ["terminal_id"] = t.terminal_id, ["terminal_no"] = t.terminal_id, ["operator_id"] = t.user_id, ["total_fee"] = t.total_fee.ToString(),
                ["receipt_fee"] = (t.total_fee - t.refunded).ToString(), ["refund_fee"] = t.refunded.ToString(), ["attach"] = t.attach,
                ["pay_status_code"] = t.status, ["pay_status_msg"] = StatusMsg(t.status), ["terminal_time"] = t.time, ["end_time"] = t.time,
                ["order_type"] = t.hb_fq_num == null ? "1" : "4", ["balance"] = t.total_fee.ToString(), ["period"] = t.hb_fq_num,
                ["pay_type_msg"] = PayNames[PayCode(t.pay_type)], ["pay_mode"] = "1", ["settle_time"] = t.time,
                ["operator_name"] = users.FirstOrDefault(u => u.userid == t.user_id)?.nick_name, ["un_refund_fee"] = (t.total_fee - t.refunded).ToString()
            });
            if (t.hb_fq_num == null) return answer;
            // 消贴模式（2，平台无商贴活动）：与收银端选期页（HuabeiSelectControlViewModel.SetRate）同一算法，费率为万分之几；
            // pay_amount 为本金加手续费，consumer_fee 为每期手续费
            double rate = huabei_rates.TryGetValue(t.hb_fq_num, out string r) ? double.Parse(r) / 10000 : 0;
            answer["benifit_status"] = "2";
            answer["pay_amount"] = (t.total_fee + (long)Math.Round(t.total_fee * rate)).ToString();
            answer["consumer_fee"] = ((long)Math.Round(t.total_fee * rate / int.Parse(t.hb_fq_num))).ToString();
            return answer;
        }

        private static string StatusMsg(string status)
        {
            switch (status)
            {
                case "1": return "支付成功";
                case "3": return "支付中，等待用户确认";
                case "4": return "已撤销";
                case "5": return "退款成功";
                default: return "";
            }
        }

        private Dictionary<string, object> Cancel(Trade t)
        {
            if (t.pre) return PreCancel(t);
            if (t.refunded > 0) return Fail("已退款的订单不能撤销");
            t.status = "4";
            return Detail(t);
        }

        private Dictionary<string, object> Refund(Trade t, Dictionary<string, string> req)
        {
            if (t.pre || (t.status != "1" && t.status != "5")) return Fail("订单状态不可退款");
            if (!long.TryParse(Get(req, "refund_fee"), out long fee) || fee <= 0) return Fail("退款金额有误");
            if (fee > t.total_fee - t.refunded) return Fail("退款金额超过可退金额");
            t.refunded += fee;
            if (t.refunded == t.total_fee) t.status = "5";
            string out_refund_no = t.out_trade_no + "R" + (t.refunds.Count + 1);
            t.refunds.Add((out_refund_no, fee, DateTime.Now.ToString("yyyyMMddHHmmss")));
            var answer = Detail(t);
            answer["out_refund_no"] = out_refund_no;
            answer["refund_fee"] = fee.ToString();
            answer["pay_status_code"] = "5";
            answer["pay_status_msg"] = StatusMsg("5");
            return answer;
        }

        /// <summary>预授权：冻结（状态 7）后可完成（1，金额不超过冻结额）或撤销（5）；完成后可撤销（4）</summary>
        private Dictionary<string, object> PreFreeze(Session session, Dictionary<string, string> req)
        {
            var answer = BarcodePay(session, req, null);
            if (!answer.TryGetValue("out_trade_no", out object no)) return answer;
            var t = trades[(string)no];
            t.pre = true;
            t.status = "7";
            return PreDetail(t);
        }

        private Dictionary<string, object> PreComplete(Trade t, Dictionary<string, string> req)
        {
            if (!t.pre || t.status != "7") return Fail("预授权订单状态不可完成");
            if (!long.TryParse(Get(req, "finish_amt"), out long fee) || fee <= 0 || fee > t.total_fee) return Fail("完成金额有误");
            t.finish = fee;
            t.status = "1";
            return PreDetail(t);
        }

        private Dictionary<string, object> PreCancel(Trade t)
        {
            if (!t.pre || t.status != "7") return Fail("预授权订单状态不可撤销");
            t.status = "5";
            return PreDetail(t);
        }

        private Dictionary<string, object> PreCompleteCancel(Trade t, Dictionary<string, string> req)
        {
            if (!t.pre || t.status != "1") return Fail("预授权订单未完成");
            if (!long.TryParse(Get(req, "refund_fee"), out long fee) || fee <= 0 || fee > t.finish) return Fail("撤销金额有误");
            t.refunded = fee;
            t.status = "4";
            var answer = PreDetail(t);
            answer["out_refund_no"] = t.out_trade_no + "R1";
            return answer;
        }

        private Dictionary<string, object> PreDetail(Trade t)
        {
            if (!t.pre) return Fail("不是预授权订单");
            return Ok(new Dictionary<string, object>
            {
                ["out_trade_no"] = t.out_trade_no, ["merchant_no"] = merchant_no, ["merchant_name"] = merchant_name, ["terminal_id"] = t.terminal_id,
                ["terminal_no"] = t.terminal_id, ["terminal_time"] = t.time, ["end_time"] = t.time, ["pay_type"] = t.pay_type,
                ["pay_status_code"] = t.status, ["order_type"] = "3", ["order_amt"] = t.total_fee.ToString(), ["order_amount"] = t.total_fee.ToString(),
                ["finish_amt"] = t.finish.ToString(), ["final_amount"] = t.finish.ToString(), ["total_fee"] = t.total_fee.ToString(),
                ["receipt_fee"] = (t.finish - t.refunded).ToString(), ["refund_fee"] = t.refunded.ToString(), ["attach"] = t.attach
            });
        }

        private Dictionary<string, object> QueryMember(string info)
        {
            var m = members.FirstOrDefault(x => x.member_no == info || x.phone == info);
            if (m == null) return Fail("会员不存在");
            return Ok(new Dictionary<string, object>
            {
                ["merchant_no"] = merchant_no, ["member_no"] = m.member_no, ["phone"] = m.phone, ["nick_name"] = m.nick_name,
                ["balance"] = m.balance.ToString(), ["member_status"] = "1"
            });
        }

        private Dictionary<string, object> MemberRecharge(Session session, Dictionary<string, string> req)
        {
            var m = members.FirstOrDefault(x => x.member_no == Get(req, "member_no"));
            if (m == null) return Fail("会员不存在");
            var paid = BarcodePay(session, req, m.member_no);
            if (!trades.TryGetValue(paid.TryGetValue("out_trade_no", out object no) ? (string)no : "", out Trade t)) return paid;
            m.balance += t.total_fee;
            return MemberOrder(t);
        }

        private Dictionary<string, object> MemberOrder(Trade t)
        {
            return Ok(new Dictionary<string, object>
            {
                ["trade_no"] = t.out_trade_no, ["pay_type"] = t.pay_type, ["merchant_no"] = merchant_no, ["merchant_name"] = merchant_name,
                ["terminal_id"] = t.terminal_id, ["terminal_time"] = t.time, ["total_fee"] = t.total_fee.ToString(),
                ["receipt_fee"] = t.total_fee.ToString(), ["trade_type"] = t.pay_type == "000" ? "0" : "1",
                ["trade_state"] = t.status == "4" ? "2" : "1", ["user_id"] = t.user_id
            });
        }

        private Dictionary<string, object> BalancePay(Session session, Dictionary<string, string> req)
        {
            var m = members.FirstOrDefault(x => x.member_no == Get(req, "member_no"));
            if (m == null) return Fail("会员不存在");
            if (!long.TryParse(Get(req, "total_fee"), out long fee) || fee <= 0) return Fail("金额有误");
            if (fee > m.balance) return Fail("余额不足");
            m.balance -= fee;
            var t = new Trade
            {
                out_trade_no = merchant_no + DateTime.Now.ToString("yyyyMMddHHmmss") + (++sequence).ToString("D4"), pay_type = "000",
                member_no = m.member_no, total_fee = fee, terminal_id = session.terminal_no, user_id = session.user.userid, time = DateTime.Now.ToString("yyyyMMddHHmmss")
            };
            trades[t.out_trade_no] = t;
            return Ok(new Dictionary<string, object>
            {
                ["trade_no"] = t.out_trade_no, ["pay_type"] = t.pay_type, ["merchant_no"] = merchant_no, ["merchant_name"] = merchant_name,
                ["terminal_id"] = t.terminal_id, ["terminal_time"] = t.time, ["total_fee"] = fee.ToString(), ["receipt_fee"] = fee.ToString()
            });
        }

        /// <summary>流水：时间段内的收款（不含会员交易）或预授权（pre），可按支付方式、状态、单号、备注、终端、收银员筛选，分页</summary>
        private Dictionary<string, object> DetailedQuery(Dictionary<string, string> req, bool pre)
        {
            bool Is(string key, params string[] values) => string.IsNullOrEmpty(Get(req, key)) || Get(req, key) == "0" || values.Contains(Get(req, key));
            var found = trades.Values.Where(t => t.pre == pre && t.member_no == null && t.pay_type != "000" && InPeriod(req, t.time))
                .Where(t => Is("pay_type", t.pay_type, PayCode(t.pay_type)) && Is("pay_status_code", t.status) && Is("terminal_id", t.terminal_id) && Is("user_id", t.user_id))
                .Where(t => t.out_trade_no.Contains(Get(req, "out_trade_no") ?? "") && (t.attach ?? "").Contains(Get(req, "attach") ?? ""))
                .OrderByDescending(t => t.time).ToList();
            int size = int.TryParse(Get(req, "page_size"), out int z) && z > 0 ? z : 10;
            int page = int.TryParse(Get(req, "current_pageid"), out int p) ? p : 0;
            var frozen = found.Where(t => t.pre && t.status == "7").ToList();
            return Ok(new Dictionary<string, object>
            {
                ["trade_sum"] = found.Where(t => t.status == "1" || t.status == (pre ? "4" : "5"))
                    .Sum(t => (pre ? t.finish : t.total_fee) - t.refunded).ToString(),
                ["trade_num"] = found.Count.ToString(), ["total_size"] = found.Count.ToString(), ["current_pageid"] = page.ToString(),
                ["total_page"] = ((found.Count + size - 1) / size).ToString(),
                ["trade_pagelist"] = found.Skip(page * size).Take(size).Select(Row),
                ["trade_summary"] = new { un_finish_num = frozen.Count.ToString(), un_finish_fee = frozen.Sum(t => t.total_fee).ToString() }
            });
        }

        /// <summary>列表中的一笔：单号、支付方式、金额、状态、时间、备注、退款状态（00 无退款、01 部分退款、02 全额退款，流水页比对的两位码）</summary>
        private Dictionary<string, object> Row(Trade t)
        {
            return new Dictionary<string, object>
            {
                ["out_trade_no"] = t.out_trade_no, ["pay_type"] = t.pay_type, ["pay_type_msg"] = PayNames[PayCode(t.pay_type)],
                ["total_fee"] = t.total_fee.ToString(), ["balance"] = t.total_fee.ToString(), ["pay_status_code"] = t.status, ["pay_status_msg"] = t.pre ? PreStatusMsg(t.status) : StatusMsg(t.status),
                ["settle_time"] = t.time, ["attach"] = t.attach, ["store_name"] = "",
                ["refund_status"] = t.refunded == 0 ? "00" : t.refunded < t.total_fee ? "01" : "02"
            };
        }

        private static string PreStatusMsg(string status)
        {
            switch (status)
            {
                case "7": return "预授权成功";
                case "1": return "预授权完成成功";
                case "5": return "预授权撤销成功";
                case "4": return "预授权完成撤销成功";
                default: return "";
            }
        }

        private static bool InPeriod(Dictionary<string, string> req, string time)
        {
            DateTime from = DateTime.TryParse(Get(req, "begin_time"), out DateTime b) ? b : DateTime.MinValue;
            DateTime to = DateTime.TryParse(Get(req, "end_time"), out DateTime e) ? e : DateTime.MaxValue;
            var at = DateTime.ParseExact(time, "yyyyMMddHHmmss", null);
            return at >= from && at <= to;
        }

        /// <summary>交班：时间段内该收银员（user_id 为空时全部）的收款或预授权（pre），不含会员交易</summary>
        private IEnumerable<Trade> ShiftTrades(Dictionary<string, string> req, bool pre)
        {
            string user = Get(req, "user_id");
            return trades.Values.Where(t => t.pre == pre && t.member_no == null && t.pay_type != "000" && (string.IsNullOrEmpty(user) || t.user_id == user))
                .Where(t => InPeriod(req, t.time)).OrderBy(t => t.time).ToList();
        }

        /// <summary>支付方式的统计码：1 微信、2 支付宝、4 云闪付，其余 3</summary>
        private static string PayCode(string pay_type) => pay_type == "010" ? "1" : pay_type == "020" ? "2" : pay_type == "110" ? "4" : "3";
        private static readonly Dictionary<string, string> PayNames = new Dictionary<string, string> { ["0"] = "合计", ["1"] = "微信", ["2"] = "支付宝", ["3"] = "其他", ["4"] = "云闪付" };

        /// <summary>按合计（0）与各支付方式（1、2、4）各出一行</summary>
        private static List<object> ByPayType(List<Trade> list, Func<string, List<Trade>, Dictionary<string, string>> row)
        {
            var rows = new List<object> { row("0", list) };
            rows.AddRange(new[] { "1", "2", "4" }.Select(c => row(c, list.Where(t => PayCode(t.pay_type) == c).ToList())));
            return rows;
        }

        /// <summary>交班汇总：按支付方式（1 微信、2 支付宝、4 云闪付）与合计（0）统计收款笔数金额、退款笔数金额</summary>
        private Dictionary<string, object> Aggregation(Dictionary<string, string> req)
        {
            var shift = ShiftTrades(req, false).Where(t => t.status == "1" || t.status == "5").ToList();
            return Ok(new Dictionary<string, object> { ["datalist"] = ByPayType(shift, (code, list) => new Dictionary<string, string>
            {
                ["pay_type"] = code, ["pay_type_msg"] = PayNames[code],
                ["total_success_num"] = list.Count.ToString(), ["total_success_fee"] = list.Sum(t => t.total_fee).ToString(),
                ["total_refund_num"] = list.Count(t => t.refunded > 0).ToString(), ["total_refund_fee"] = list.Sum(t => t.refunded).ToString()
            }) });
        }

        /// <summary>交班预授权汇总：冻结笔数金额（全部预授权）、完成（状态 1、4，完成额）、撤销（状态 5，冻结额）、完成撤销（状态 4，撤销额）</summary>
        private Dictionary<string, object> PreStatistics(Dictionary<string, string> req)
        {
            return Ok(new Dictionary<string, object> { ["datalist"] = ByPayType(ShiftTrades(req, true).ToList(), (code, list) =>
            {
                var finished = list.Where(t => t.status == "1" || t.status == "4").ToList();
                var cancelled = list.Where(t => t.status == "5").ToList();
                var refunded = list.Where(t => t.status == "4").ToList();
                return new Dictionary<string, string>
                {
                    ["pay_type"] = code, ["pay_type_msg"] = PayNames[code],
                    ["total_preauth_num"] = list.Count.ToString(), ["total_preauth_fee"] = list.Sum(t => t.total_fee).ToString(),
                    ["total_finish_num"] = finished.Count.ToString(), ["total_finish_fee"] = finished.Sum(t => t.finish).ToString(),
                    ["total_cancel_num"] = cancelled.Count.ToString(), ["total_cancel_fee"] = cancelled.Sum(t => t.total_fee).ToString(),
                    ["total_refund_num"] = refunded.Count.ToString(), ["total_refund_fee"] = refunded.Sum(t => t.refunded).ToString()
                };
            }) });
        }

        /// <summary>交班上送：记下班次（起止时间取自汇总，合计行的笔数金额），供历史班结查询</summary>
        private Dictionary<string, object> ReportStatistics(Session session, Dictionary<string, string> req)
        {
            var summary = JsonConvert.DeserializeObject<Dictionary<string, object>>(Get(req, "summary") ?? "null");
            if (summary == null) return Fail("汇总数据有误");
            var total = (summary.TryGetValue("datalist", out object rows) ? rows as Newtonsoft.Json.Linq.JArray : null)
                ?.FirstOrDefault(r => (string)r["pay_type"] == "0");
            string Total(string key) => (string)total?[key] ?? "0";
            handovers.Add(new Handover
            {
                onduty_no = merchant_no + DateTime.Now.ToString("yyyyMMddHHmmss") + (++sequence).ToString("D4"), user_id = session.user.userid,
                nick_name = session.user.nick_name, start_time = summary.TryGetValue("login_start_time", out object s) ? s?.ToString() : null,
                end_time = summary.TryGetValue("end_time", out object e) ? e?.ToString() : null, success_num = Total("total_success_num"),
                success_fee = Total("total_success_fee"), refund_num = Total("total_refund_num"), refund_fee = Total("total_refund_fee")
            });
            return Ok();
        }

        /// <summary>历史班结：结束时间在时间段内的交班（user_id 为空时全部），最近的在前</summary>
        private Dictionary<string, object> StatisticsHistory(Dictionary<string, string> req)
        {
            string user = Get(req, "user_id");
            var found = handovers.Where(h => string.IsNullOrEmpty(user) || h.user_id == user)
                .Where(h => DateTime.TryParse(h.end_time, out DateTime end) && InPeriod(req, end.ToString("yyyyMMddHHmmss")))
                .Reverse().Select(h => new
                {
                    h.onduty_no, h.nick_name, h.user_id, h.start_time, h.end_time, total_num = (long.Parse(h.success_num) + long.Parse(h.refund_num)).ToString(),
                    total_success_num = h.success_num, total_success_fee = h.success_fee, total_refund_num = h.refund_num, total_refund_fee = h.refund_fee
                });
            return Ok(new Dictionary<string, object> { ["datalist"] = found.ToList() });
        }

        /// <summary>短信验证码：生成 6 位数字记在该手机号下；短信不真的发出，写在控制台上</summary>
        private Dictionary<string, object> SendCode(string phone)
        {
            if (string.IsNullOrEmpty(phone)) return Fail("手机号不能为空");
            codes[phone] = random.Next(1000000).ToString("D6");
            Console.WriteLine("短信验证码（未发送）" + phone + ": " + codes[phone]);
            return Ok(new Dictionary<string, object> { ["message"] = "验证码已发送" });
        }

        /// <summary>核对验证码，对上后作废</summary>
        private bool TakeCode(string phone, string code)
        {
            if (phone == null || string.IsNullOrEmpty(code) || !codes.TryGetValue(phone, out string sent) || sent != code) return false;
            codes.Remove(phone);
            return true;
        }

        private Dictionary<string, object> ForgetPassword(Dictionary<string, string> req)
        {
            var user = users.FirstOrDefault(u => u.account == Get(req, "account") || u.phone == Get(req, "account"));
            if (user == null) return Fail("账号不存在");
            if (!TakeCode(user.phone, Get(req, "auth_code"))) return Fail("验证码错误");
            if (string.IsNullOrEmpty(Get(req, "new_password"))) return Fail("新密码不能为空");
            user.password = Get(req, "new_password");
            return Ok();
        }

        /// <summary>检查更新：送来的版本不低于 client_version 时答“已是最新版本”（不成功，收银端不提示新版本）</summary>
        private Dictionary<string, object> CheckUpdate(string version)
        {
            if (!long.TryParse(version, out long current)) return Fail("版本号有误");
            if (!long.TryParse(client_version, out long latest) || latest <= current) return Fail("已是最新版本");
            return Ok(new Dictionary<string, object>
                { ["app_name"] = "Cashier", ["must_update"] = "1", ["update_version"] = client_version, ["update_note"] = "", ["url"] = update_url ?? "" });
        }

        /// <summary>会员交易：trade_type 0 余额收款、1 充值；按时间、会员（昵称/手机号）、单号、状态、支付方式、终端、收银员筛选，页码从 1 起</summary>
        private Dictionary<string, object> MemberTradeList(Dictionary<string, string> req)
        {
            string Want(string key) => string.IsNullOrEmpty(Get(req, key)) ? null : Get(req, key);
            var found = trades.Values.Where(t => t.member_no != null && (t.pay_type == "000" ? "0" : "1") == (Want("trade_type") ?? "1") && InPeriod(req, t.time))
                .Where(t => Want("member_filter") == null || members.Any(m => m.member_no == t.member_no
                    && ((m.nick_name ?? "").Contains(Want("member_filter")) || (m.phone ?? "").Contains(Want("member_filter")))))
                .Where(t => t.out_trade_no.Contains(Want("member_trade_no") ?? "") && (Want("pay_status_code") == null || MemberStatus(t) == Want("pay_status_code")))
                .Where(t => Want("pay_type") == null || Want("pay_type") == t.pay_type || Want("pay_type") == PayCode(t.pay_type))
                .Where(t => Want("terminal_id") == null || t.terminal_id == Want("terminal_id"))
                .Where(t => Want("query_type") != "1" || t.user_id == Get(req, "user_id"))
                .OrderByDescending(t => t.time).ToList();
            int size = int.TryParse(Get(req, "page_size"), out int z) && z > 0 ? z : 10;
            int page = int.TryParse(Get(req, "page_number"), out int p) && p > 1 ? p : 1;
            return Ok(new Dictionary<string, object>
            {
                ["total"] = found.Count.ToString(), ["sum_balance"] = found.Sum(t => t.total_fee - t.refunded).ToString(),
                ["trade_list"] = JsonConvert.SerializeObject(found.Skip((page - 1) * size).Take(size).Select(MemberRow))
            });
        }

        private static string MemberStatus(Trade t) => t.refunded > 0 ? "5" : "1";

        private Dictionary<string, object> MemberRow(Trade t)
        {
            var m = members.First(x => x.member_no == t.member_no);
            return new Dictionary<string, object>
            {
                ["id"] = t.out_trade_no, ["trade_type"] = t.pay_type == "000" ? "0" : "1", ["pay_type"] = t.pay_type, ["total_fee"] = t.total_fee.ToString(),
                ["refund_fee"] = t.refunded.ToString(), ["balance"] = t.total_fee.ToString(), ["settle_time"] = t.time, ["createtime"] = t.time,
                ["update_time"] = t.time, ["member_trade_no"] = t.out_trade_no, ["out_trade_no"] = t.out_trade_no, ["storename"] = "",
                ["phone"] = m.phone, ["nickname"] = m.nick_name, ["member_card_no"] = m.member_no, ["current_balance"] = m.balance.ToString(),
                ["pay_status_code"] = MemberStatus(t), ["refund_status_code"] = t.refunded == 0 ? "0" : "2", ["terminal_id"] = t.terminal_id,
                ["merchant_no"] = merchant_no, ["merchant_name"] = merchant_name, ["order_body"] = t.order_body, ["deduct_amt"] = "0",
                ["operator_name"] = users.FirstOrDefault(u => u.userid == t.user_id)?.nick_name, ["out_refund_no"] = t.refunds.LastOrDefault().no
            };
        }

        /// <summary>会员退款：全额退一笔余额收款（退回余额）或充值（余额须够扣回）；带验证码时核对 phone_id 所指收银员手机上的验证码</summary>
        private Dictionary<string, object> MemberTradeRefund(Dictionary<string, string> req)
        {
            if (!trades.TryGetValue(Get(req, "member_trade_no") ?? "", out Trade t) || t.member_no == null) return Fail("订单不存在");
            if (!string.IsNullOrEmpty(Get(req, "auth_code")) && !TakeCode(users.FirstOrDefault(u => u.userid == Get(req, "phone_id"))?.phone, Get(req, "auth_code")))
                return Fail("验证码错误");
            if (t.refunded > 0) return Fail("订单已退款");
            if (!long.TryParse(Get(req, "refund_fee"), out long fee) || fee != t.total_fee) return Fail("退款金额有误");
            var m = members.First(x => x.member_no == t.member_no);
            if (t.pay_type != "000" && m.balance < fee) return Fail("会员余额不足，不能退充值");
            m.balance += t.pay_type == "000" ? fee : -fee;
            t.refunded = fee;
            t.refunds.Add((t.out_trade_no + "R1", fee, DateTime.Now.ToString("yyyyMMddHHmmss")));
            return Ok(new Dictionary<string, object>
                { ["merchant_no"] = merchant_no, ["terminal_id"] = t.terminal_id, ["refund_trade_no"] = t.refunds[0].no, ["refund_fee"] = fee.ToString() });
        }

        /// <summary>交班会员汇总：充值按支付方式（recharge_data_list）、余额收款与退款（balance_data），均为 JSON 文本</summary>
        private Dictionary<string, object> MemberAggregation(Dictionary<string, string> req)
        {
            string user = Get(req, "user_id");
            var shift = trades.Values.Where(t => t.member_no != null && (string.IsNullOrEmpty(user) || t.user_id == user) && InPeriod(req, t.time)).ToList();
            var recharges = ByPayType(shift.Where(t => t.pay_type != "000").ToList(), (code, list) => new Dictionary<string, string>
            {
                ["pay_type"] = code, ["pay_type_msg"] = PayNames[code], ["total_pay_num"] = list.Count.ToString(), ["total_pay_fee"] = list.Sum(t => t.total_fee).ToString(),
                ["total_refund_num"] = list.Count(t => t.refunded > 0).ToString(), ["total_refund_fee"] = (-list.Sum(t => t.refunded)).ToString()
            });
            var paid = shift.Where(t => t.pay_type == "000").ToList();
            var refunded = paid.Where(t => t.refunded > 0).ToList();
            var balance = new
            {
                total_balance_num = paid.Count.ToString(), total_balance_fee = paid.Sum(t => t.total_fee - t.refunded).ToString(),
                total_balance_pay_num = paid.Count.ToString(), total_balance_pay_fee = paid.Sum(t => t.total_fee).ToString(),
                total_balance_refund_num = refunded.Count.ToString(), total_balance_refund_fee = (-refunded.Sum(t => t.refunded)).ToString()
            };
            return Ok(new Dictionary<string, object> { ["recharge_data_list"] = JsonConvert.SerializeObject(recharges), ["balance_data"] = JsonConvert.SerializeObject(balance) });
        }

        private Dictionary<string, object> WithTrade(Dictionary<string, string> req, Func<Trade, Dictionary<string, object>> action)
        {
            return trades.TryGetValue(Get(req, "out_trade_no") ?? "", out Trade t) ? action(t) : Fail("订单不存在");
        }

        private IEnumerable<User> Users(Dictionary<string, string> req)
        {
            string account = Get(req, "account");
            return users.Where(u => (u.account == account || u.phone == account) && PasswordDigest(u.password) == Get(req, "password"));
        }

        private static string Get(Dictionary<string, string> req, string key) => req.TryGetValue(key, out string v) ? v : null;

        /// <summary>口令的摘要：MD5 各字节的十进制数依次相连（客户端送来的口令即此形式）</summary>
        private static string PasswordDigest(string password)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(password)).Select(b => b.ToString()));
        }

        /// <summary>签名：除 key_sign 外非空参数按键名排序，key=value&amp; 相连，末尾 access_token=令牌，取 MD5</summary>
        private static string Sign(Dictionary<string, string> req, string token)
        {
            var sb = new StringBuilder();
            foreach (var p in req.Where(p => p.Key != "key_sign" && p.Value != null).OrderBy(p => p.Key))
                sb.Append(p.Key + "=" + p.Value + "&");
            sb.Append("access_token=" + token);
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString())).Select(b => b.ToString("x2")));
        }

        private static Dictionary<string, object> Ok(Dictionary<string, object> data = null)
        {
            var answer = data ?? new Dictionary<string, object>();
            answer["return_code"] = "01";
            answer["result_code"] = "01";
            answer["return_msg"] = "成功";
            return answer;
        }

        private static Dictionary<string, object> Fail(string msg)
        {
            return new Dictionary<string, object> { ["return_code"] = "01", ["result_code"] = "02", ["return_msg"] = msg };
        }
    }
}
