using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Cash.Model.Const;
using Cash.Model.Enum;
using Cash.Model.PCModel;

namespace Cash.Core.Scan
{
    /// <summary>
    /// 扫码枪（键盘口）：扫码枪逐键输入，键间隔很短，以回车结束。连续的快速按键先扣住，
    /// 回车时按码的种类分发：付款码交给 SacnBarCodeEvent（不再输出）；订单码问 OutPutOrderCodeDelegate，
    /// 为 true 时照原样补发给前台程序；其他码与人手输入（停顿超过 MaxInterval）照原样补发。
    /// </summary>
    public static class ScanCode
    {
        public delegate void SacnBarCodeEventHandler(PayCodeModel data);

        public static event SacnBarCodeEventHandler SacnBarCodeEvent;
        /// <summary>扫到订单码：返回 true 允许输出到前台程序，false 阻止</summary>
        public static Func<PayCodeModel, bool> OutPutOrderCodeDelegate { get; set; }
        /// <summary>扫到其他码（会员码）：交给收银台，返回 true 允许输出到前台程序，false 阻止</summary>
        public static Func<string, bool> OutPutMemberCodeDelegate { get; set; }

        /// <summary>扫码枪两键之间的最大间隔（毫秒）</summary>
        public const int MaxInterval = 50;
        private const int VK_RETURN = 0x0D;

        private static readonly List<int> held = new List<int>();
        private static readonly StringBuilder code = new StringBuilder();
        private static int lastKey;
        private static bool started;
        private static System.Threading.Timer flush;
        private static readonly object locker = new object();

        public static void Start()
        {
            lock (locker)
            {
                if (started) return;
                started = true;
                flush = new System.Threading.Timer(_ => { lock (locker) Replay(); });
            }
            KeyboardHook.Use();
        }

        public static void Stop()
        {
            lock (locker)
            {
                if (!started) return;
                started = false;
                flush.Dispose();
                Replay();
            }
            KeyboardHook.Release();
        }

        /// <summary>
        /// 一次按键；返回 true 表示扣住不传给前台程序。mayHold 为 false（按键已交给 ClearPlatMonitor）时只认码，不扣键
        /// </summary>
        internal static bool OnKey(KeyboardData key, int now, bool mayHold = true)
        {
            lock (locker)
            {
                if (!started) return false;
                if (code.Length > 0 && unchecked(now - lastKey) > MaxInterval) Replay();
                lastKey = now;
                if (key.VirtualKeyCode == VK_RETURN && code.Length > 0)
                {
                    flush.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
                    var data = Parse(code.ToString());
                    bool output = true;
                    if (data.codeType == CodeType.PayCode)
                    {
                        SacnBarCodeEvent?.Invoke(data);
                        output = false;
                    }
                    else if (data.codeType == CodeType.Order && OutPutOrderCodeDelegate != null)
                        output = OutPutOrderCodeDelegate(data);
                    else if (!data.isOk && OutPutMemberCodeDelegate != null)
                        output = OutPutMemberCodeDelegate(data.code);
                    bool hadHeld = held.Count > 0;
                    if (output && hadHeld) held.Add(VK_RETURN);
                    if (output) Replay();
                    held.Clear();
                    code.Clear();
                    return hadHeld;
                }
                if (key.Char == '\0')
                {
                    Replay();
                    return false;
                }
                code.Append(key.Char);
                if (!mayHold) return false;
                held.Add(key.VirtualKeyCode);
                flush.Change(MaxInterval, System.Threading.Timeout.Infinite);
                return true;
            }
        }

        /// <summary>
        /// 把扣住的按键原样补发
        /// </summary>
        private static void Replay()
        {
            foreach (int vk in held)
                KeyboardHook.Send(vk);
            held.Clear();
            code.Clear();
        }

        /// <summary>
        /// 码的种类：微信付款码 10-15 开头 18 位，支付宝 25-30 开头 16-24 位，云闪付 62 开头 19 位；
        /// 订单码按 ConstModel.OrderMatchStr（可由服务端的解析规则替换）
        /// </summary>
        public static PayCodeModel Parse(string text)
        {
            var data = new PayCodeModel { code = text, isOk = true };
            if (Regex.IsMatch(text, @"^1[0-5]\d{16}$"))
                Pay(data, PaymentType.WeChat, "010");
            else if (Regex.IsMatch(text, @"^(2[5-9]|30)\d{14,22}$"))
                Pay(data, PaymentType.Alipay, "020");
            else if (Regex.IsMatch(text, @"^62\d{17}$"))
                Pay(data, PaymentType.YunPay, "110");
            else if (Regex.IsMatch(text, ConstModel.OrderMatchStr))
                data.codeType = CodeType.Order;
            else
                data.isOk = false;
            return data;
        }

        private static void Pay(PayCodeModel data, PaymentType type, string payType)
        {
            data.codeType = CodeType.PayCode;
            data.paymentType = type;
            data.payType = payType;
        }
    }
}
