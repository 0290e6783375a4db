using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Cash.Core.Database.BLL;
using Cash.Helper;
using Cash.LogManager;
using Cash.Model.PCModel;

namespace Cash.Core.ClearPlat
{
    /// <summary>
    /// 自动清台：收款成功后，按“清台设置”录下的步骤操作前台收银软件（按键、鼠标单击），
    /// 到回写序号那一步时在回写位置单击并键入收到的金额。只在开启了自动清台、且该支付方式录有步骤时执行。
    /// </summary>
    public class ClearPlatModular
    {
        public static ClearPlatModular Instance { get; } = new ClearPlatModular();

        /// <summary>
        /// 支付方式代码对应清台设置里的分组：010 微信(wx)、020 支付宝(alipay)、110 云闪付(unionpay)，其余按原代码
        /// </summary>
        private static string Group(string pay_type)
        {
            switch (pay_type)
            {
                case "010": return "wx";
                case "020": return "alipay";
                case "110": return "unionpay";
                default: return pay_type;
            }
        }

        public void ClearPayMoneySystem(string pay_type, string money, Action before, Action after)
        {
            if (!new ControlBLL().Query().auto_clear_plat) return;
            var steps = new CleartPlatBLL().Query().Where(s => s.pay_type == Group(pay_type)).ToList();
            if (steps.Count == 0) return;
            TaskExHelper.Run(() =>
            {
                before?.Invoke();
                try
                {
                    foreach (ClearPlatModel step in steps)
                    {
                        Thread.Sleep(step.time);
                        if (step.clear_type == 2)
                            Click(step.mouse_x_axis, step.mouse_y_axis);
                        else if (int.TryParse(step.vk_code, out int vk))
                            Key(vk);
                        if (step.write_back && step.number == step.write_back_number)
                        {
                            Thread.Sleep(step.time);
                            Click(step.write_back_x, step.write_back_y);
                            foreach (char c in money ?? "")
                                Key(c == '.' ? 0xBE : c);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log4NetManager.ErrorLog("清台失败", ex);
                }
                finally
                {
                    after?.Invoke();
                }
            });
        }

        private static void Key(int vk) => Scan.KeyboardHook.Send(vk);

        private static void Click(int x, int y)
        {
            SetCursorPos(x, y);
            mouse_event(0x0002, 0, 0, 0, UIntPtr.Zero);
            mouse_event(0x0004, 0, 0, 0, UIntPtr.Zero);
        }

        [DllImport("user32.dll")]
        private static extern bool SetCursorPos(int x, int y);

        [DllImport("user32.dll")]
        private static extern void mouse_event(uint dwFlags, int dx, int dy, uint dwData, UIntPtr dwExtraInfo);
    }
}
