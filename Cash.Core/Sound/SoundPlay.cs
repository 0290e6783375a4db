using System;
using System.Collections.Generic;
using System.Speech.Synthesis;
using System.Threading;
using Cash.Common.Global;
using Cash.LogManager;
using static Cash.Model.Struct.StructModel;

namespace Cash.Core.Sound
{
    /// <summary>
    /// 语音播报（系统语音合成），开关与音量取自收款设置；播报依次排队，不互相打断
    /// </summary>
    public static class SoundPlay
    {
        /// <summary>音量 0-100</summary>
        public static int Volume { get; set; } = 50;

        private static readonly object locker = new object();
        private static string waitToken;

        public static void Play(string msg)
        {
            Play(new List<PlayStruct> { new PlayStruct { msg = msg } }, null, null);
        }

        /// <summary>
        /// 等 delay 毫秒后播报
        /// </summary>
        public static void Play(string msg, int delay)
        {
            if (delay > 0) Thread.Sleep(delay);
            Play(msg);
        }

        /// <summary>
        /// 播报一组文字（一笔订单的到账、退款等）；金额读作“X元”
        /// </summary>
        public static void Play(List<PlayStruct> play, string out_trade_no = null, string audio = null)
        {
            if (GlobalData.PayConfigModel != null && !GlobalData.PayConfigModel.voice_status) return;
            var text = string.Join("，", play.ConvertAll(p => p.is_money ? p.msg + "元" : p.msg));
            Speak(text, Volume);
        }

        /// <summary>
        /// 支付中：每隔几秒提示“请输入密码”，直到以另一个 token 播报或超时
        /// </summary>
        public static void PlayerWait(string token)
        {
            waitToken = token;
            ThreadPool.QueueUserWorkItem(_ =>
            {
                for (int i = 0; i < GlobalData.MaxPollingCount && waitToken == token && GlobalData.isPay; i++)
                {
                    Speak("用户支付中，请输入密码", Volume);
                    Thread.Sleep(4000);
                }
            });
        }

        /// <summary>
        /// 试听音量（0-100）
        /// </summary>
        public static void Audition(int volume)
        {
            Speak("收款成功", volume);
        }

        private static void Speak(string text, int volume)
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                lock (locker)
                {
                    try
                    {
                        using (var synth = new SpeechSynthesizer())
                        {
                            synth.Volume = Math.Max(0, Math.Min(100, volume));
                            synth.Speak(text);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log4NetManager.ErrorLog("语音播报失败：" + text, ex);
                    }
                }
            });
        }
    }
}
