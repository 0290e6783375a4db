// Stand-in for the payment platform: its state and rules. PAYMENTS HERE ARE NOT REAL.
// The cashier's refund check (service password), shift summary and detail, Huabei rates (platform.json; no merchant-paid
// interest activity) and member activity queries (none defined) are answered too; the shift report is accepted and not kept.
// Accounts, stores and members come from platform.json; trades, pre-authorisations, refunds, tokens and balances
// are kept in memory.
// Amounts are in cents. Calls after login must carry key_sign = md5(key=value& sorted by key, then access_token=TOKEN).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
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
            public bool pre;
            public List<string> refunds = new List<string>();
        }
        private class Session { public User user; public string terminal_no, storeid; }

        public string merchant_no, merchant_name;
        public List<Store> stores = new List<Store>();
        public List<User> users = new List<User>();
        public List<Member> members = new List<Member>();
        /// <summary>花呗分期费率（期数 -> 手续费率，万分之几），来自 platform.json</summary>
        public Dictionary<string, string> huabei_rates = new Dictionary<string, string>();

        private readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
        private readonly Dictionary<string, Trade> trades = new Dictionary<string, Trade>();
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
                if (session == null && method != "PC_FindUserList" && method != "PC_Login")
                    return Fail("签名错误或未登录");
                switch (method)
                {
                    case "PC_FindUserList": return FindUserList(req);
                    case "PC_Login": return Login(req);
                    case "PC_LoginOut": sessions.Remove(token); return Ok();
                    case "PC_StoreList": return Ok(new Dictionary<string, object> { ["store_list"] = stores });
                    case "PC_DetailedQuery_All": return DetailedQuery(req);
                    case "FindStoreList": return FindStoreList(req);
                    case "CheckStore": return CheckStore(session, req);
                    case "Pay_BarcodePay": return BarcodePay(session, req, null);
                    case "Pay_Query": return WithTrade(req, Detail);
                    case "Pay_Cancel": return WithTrade(req, Cancel);
                    case "Pay_Refund": return WithTrade(req, t => Refund(t, req));
                    case "Pre_Freeze": return PreFreeze(session, req);
                    case "Pre_Complete": return WithTrade(req, t => PreComplete(t, req));
                    case "Pre_Cancel": return WithTrade(req, t => PreCancel(t));
                    case "Pre_CompleteCancel": return WithTrade(req, t => PreCompleteCancel(t, req));
                    case "Pre_Query": return WithTrade(req, PreDetail);
                    case "PC_PreAuthdetailQuery_One": return WithTrade(req, t => Ok(new Dictionary<string, object> { ["Singel_detail"] = PreDetail(t) }));
                    case "PC_OrderDetails": return WithTrade(req, t => Ok(new Dictionary<string, object> { ["singel_detail"] = Detail(t) }));
                    case "QueryMember": return QueryMember(Get(req, "member_info"));
                    case "MemberRecharge": return MemberRecharge(session, req);
                    case "MemberRechargeQuery": return WithTrade(req, MemberOrder);
                    case "MemberBalancePay": return BalancePay(session, req);
                    case "PC_RefundAuthPhone": return Ok(new Dictionary<string, object>
                        { ["type"] = "3", ["phonelist"] = new[] { new { phoneid = session.user.userid, refund_phone = session.user.phone } } });
                    case "PC_VerSer": return Get(req, "server_password") == session.user.server_password ? Ok() : Fail("服务密码错误");
                    case "PC_DetailedQuery": return Ok(new Dictionary<string, object> { ["datalist"] = ShiftTrades(req).Select(t => Detail(t)) });
                    case "PC_AggregationQuery": return Aggregation(req);
                    case "PC_ReportStatistics": return Ok();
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

        /// <summary>付款码：18 位数字，10-15 开头为微信，25-30 开头为支付宝</summary>
        private static string PayType(string code)
        {
            if (code == null || code.Length != 18 || !code.All(char.IsDigit)) return null;
            int head = int.Parse(code.Substring(0, 2));
            return head >= 10 && head <= 15 ? "010" : head >= 25 && head <= 30 ? "020" : null;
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
                attach = Get(req, "attach"), terminal_id = session.terminal_no, user_id = session.user.userid,
                time = DateTime.Now.ToString("yyyyMMddHHmmss"), member_no = member_no, hb_fq_num = hb_fq_num
            };
            trades[trade.out_trade_no] = trade;
            return Detail(trade);
        }

        private Dictionary<string, object> Detail(Trade t)
        {
            return Ok(new Dictionary<string, object>
            {
                ["out_trade_no"] = t.out_trade_no, ["pay_type"] = t.pay_type, ["merchant_no"] = merchant_no, ["merchant_name"] = merchant_name,
                ["terminal_id"] = t.terminal_id, ["terminal_no"] = t.terminal_id, ["operator_id"] = t.user_id, ["total_fee"] = t.total_fee.ToString(),
                ["receipt_fee"] = (t.total_fee - t.refunded).ToString(), ["refund_fee"] = t.refunded.ToString(), ["attach"] = t.attach,
                ["pay_status_code"] = t.status, ["pay_status_msg"] = StatusMsg(t.status), ["terminal_time"] = t.time, ["end_time"] = t.time,
                ["order_type"] = "1"
            });
        }

        private static string StatusMsg(string status)
        {
            switch (status)
            {
                case "1": return "支付成功";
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
            t.refunds.Add(out_refund_no);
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
                ["receipt_fee"] = t.total_fee.ToString(), ["trade_type"] = t.member_no == null ? "0" : "1",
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
                total_fee = fee, terminal_id = session.terminal_no, user_id = session.user.userid, time = DateTime.Now.ToString("yyyyMMddHHmmss")
            };
            trades[t.out_trade_no] = t;
            return Ok(new Dictionary<string, object>
            {
                ["trade_no"] = t.out_trade_no, ["pay_type"] = t.pay_type, ["merchant_no"] = merchant_no, ["merchant_name"] = merchant_name,
                ["terminal_id"] = t.terminal_id, ["terminal_time"] = t.time, ["total_fee"] = fee.ToString(), ["receipt_fee"] = fee.ToString()
            });
        }

        /// <summary>流水：时间段内的收款（不含预授权与会员交易），可按支付方式、状态、单号、备注、终端、收银员筛选，分页</summary>
        private Dictionary<string, object> DetailedQuery(Dictionary<string, string> req)
        {
            DateTime from = DateTime.TryParse(Get(req, "begin_time"), out DateTime b) ? b : DateTime.MinValue;
            DateTime to = DateTime.TryParse(Get(req, "end_time"), out DateTime e) ? e : DateTime.MaxValue;
            bool Is(string key, string value) => string.IsNullOrEmpty(Get(req, key)) || Get(req, key) == "0" || Get(req, key) == value;
            var found = trades.Values.Where(t => !t.pre && t.member_no == null && t.pay_type != "000")
                .Where(t => { var at = DateTime.ParseExact(t.time, "yyyyMMddHHmmss", null); return at >= from && at <= to; })
                .Where(t => Is("pay_type", t.pay_type) && Is("pay_status_code", t.status) && Is("terminal_id", t.terminal_id) && Is("user_id", t.user_id))
                .Where(t => t.out_trade_no.Contains(Get(req, "out_trade_no") ?? "") && (t.attach ?? "").Contains(Get(req, "attach") ?? ""))
                .OrderByDescending(t => t.time).ToList();
            int size = int.TryParse(Get(req, "page_size"), out int z) && z > 0 ? z : 10;
            int page = int.TryParse(Get(req, "current_pageid"), out int p) ? p : 0;
            return Ok(new Dictionary<string, object>
            {
                ["trade_sum"] = found.Where(t => t.status == "1" || t.status == "5").Sum(t => t.total_fee - t.refunded).ToString(),
                ["trade_num"] = found.Count.ToString(), ["total_size"] = found.Count.ToString(), ["current_pageid"] = page.ToString(),
                ["total_page"] = ((found.Count + size - 1) / size).ToString(),
                ["trade_pagelist"] = found.Skip(page * size).Take(size).Select(t => new Dictionary<string, object>
                {
                    ["out_trade_no"] = t.out_trade_no, ["pay_type"] = t.pay_type, ["total_fee"] = t.total_fee.ToString(),
                    ["pay_status_code"] = t.status, ["pay_status_msg"] = StatusMsg(t.status), ["settle_time"] = t.time, ["attach"] = t.attach,
                    ["refund_status"] = t.refunded == 0 ? "0" : t.refunded < t.total_fee ? "1" : "2"
                })
            });
        }

        /// <summary>交班：时间段内该收银员（user_id 为空时全部）的收款，不含预授权与会员交易</summary>
        private IEnumerable<Trade> ShiftTrades(Dictionary<string, string> req)
        {
            DateTime from = DateTime.TryParse(Get(req, "begin_time"), out DateTime b) ? b : DateTime.MinValue;
            DateTime to = DateTime.TryParse(Get(req, "end_time"), out DateTime e) ? e : DateTime.MaxValue;
            string user = Get(req, "user_id");
            return trades.Values.Where(t => !t.pre && t.member_no == null && t.pay_type != "000" && (string.IsNullOrEmpty(user) || t.user_id == user))
                .Where(t => { var at = DateTime.ParseExact(t.time, "yyyyMMddHHmmss", null); return at >= from && at <= to; })
                .OrderBy(t => t.time).ToList();
        }

        /// <summary>交班汇总：按支付方式（1 微信、2 支付宝、4 云闪付）与合计（0）统计收款笔数金额、退款笔数金额</summary>
        private Dictionary<string, object> Aggregation(Dictionary<string, string> req)
        {
            var shift = ShiftTrades(req).Where(t => t.status == "1" || t.status == "5").ToList();
            var codes = new Dictionary<string, string> { ["010"] = "1", ["020"] = "2", ["110"] = "4" };
            var names = new Dictionary<string, string> { ["0"] = "合计", ["1"] = "微信", ["2"] = "支付宝", ["4"] = "云闪付" };
            object Row(string code, List<Trade> list) => new Dictionary<string, string>
            {
                ["pay_type"] = code, ["pay_type_msg"] = names[code],
                ["total_success_num"] = list.Count.ToString(), ["total_success_fee"] = list.Sum(t => t.total_fee).ToString(),
                ["total_refund_num"] = list.Count(t => t.refunded > 0).ToString(), ["total_refund_fee"] = list.Sum(t => t.refunded).ToString()
            };
            var rows = new List<object> { Row("0", shift) };
            rows.AddRange(codes.Select(c => Row(c.Value, shift.Where(t => t.pay_type == c.Key).ToList())));
            return Ok(new Dictionary<string, object> { ["datalist"] = rows });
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
