/*
 * Reads a money amount from another application's on-screen control. A background loop enumerates
 * the child windows of every top-level window, picks the one that matches the saved window
 * settings, reads its text and raises OnSuccess with it, then sleeps 300 ms. Matching tries, in
 * order: an exact client-rectangle position; then class name plus height, using the single
 * candidate or the one whose rank among sorted X and Y positions matches; then class name plus a
 * sequence number. When nothing matches, "0.00" is reported. Suspend and Restore pause and resume
 * the loop through a ManualResetEvent, and Stop cancels it.
 */
using Cash.Common.Global;
using Cash.Common.Win32;
using Cash.Core.Database.BLL;
using Cash.Model.PCModel;
using Cash.Model.PCModel.Discern;
using Cash.Model.Struct;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Cash.Discern
{
    public class Window: Discern
    {
        /// <summary>
        /// One token source is created with the object and cancelled by Stop, and it is never
        /// replaced. A Start after Stop therefore gets an already-cancelled token, and its loop
        /// does not run.
        /// </summary>
        private CancellationTokenSource cts = new CancellationTokenSource();
        private CancellationToken token;

        public override event EventHandler OnSuccess;

        private DiscernModel DiscernInfo;
        /// <summary>
        /// Starts signalled, so the loop runs as soon as Start is called. Reset makes WaitOne block
        /// the loop until Set is called.
        /// </summary>
        private ManualResetEvent resetEvent = new ManualResetEvent(true);

        public override void Restore()
        {
            resetEvent.Set();
        }

        public override void Start()
        {
            // The saved settings are read once per Start. Changing them takes effect only after a
            // new Start.
            DiscernInfo = new DiscernBLL().QueryDiscernInfo();
            token = cts.Token;
            Task.Factory.StartNew(() =>
            {
                while (true)
                {
                    // Stop resets the event before cancelling. A loop then waiting in WaitOne
                    // stays there until Restore sets the event, runs GetMoney once more, and only
                    // then sees the cancellation.
                    if (token.IsCancellationRequested)
                    {
                        return;
                    }

                    resetEvent.WaitOne();
                    GetMoney();
                    Thread.Sleep(300);
                }


            }, token);
        }

        public override void Stop()
        {
            resetEvent.Reset();
            cts.Cancel();
        }

        public override void Suspend()
        {
            resetEvent.Reset();
        }
        /// <summary>
        /// Collects every child window of every top-level window with a sequence number, then runs
        /// the matching steps. Each matching step reads the chosen control's text through
        /// SendMessageTimeout and hands it to Success.
        /// </summary>
        private void GetMoney()
        {
            List<WinQuery> intptrs = new List<WinQuery>();
           int number = 0;
            string name = string.Empty;
            Win32Func.EnumWindows(new Win32Func.WNDENUMPROC((hWnd, lParam) => {
                var currName = Win32Utils.GetWindowInfo(hWnd).ClassName;
                // name tracks the class of the previous top-level window, and number restarts at 0
                // when the class changes. After these two checks name always equals currName, so
                // every child is counted. For example, two consecutive top-level windows of class
                // X with 3 and 2 children give numbers 1 to 5; a following window of class Y
                // starts again at 1.
                if (string.IsNullOrEmpty(name))
                {
                    name = currName;
                }
                if (name != currName)
                {
                    name = currName;
                    number = 0;
                }
                Win32Func.EnumChildWindows(hWnd, new Win32Func.EnumWindowsProc((IntPtr hWnd1, int lParam1) => {
                    if (name == currName)
                    {
                        number++;
                    }
                    // Zero handles are not stored, but they have already been counted, so the
                    // stored numbers can have gaps.
                    if (hWnd1 != IntPtr.Zero)
                    {
                        intptrs.Add(new WinQuery()
                        {
                            intPtr = hWnd1,
                            number = number
                        });
                    }
                    return true;
                }), IntPtr.Zero);

                return true;
            }), 0);


            bool isCheck = false;

            if (intptrs.Count > 0)
            {

                //第一步：判定矩形
                foreach (var item in intptrs)
                {
                    DiscernWindowInfo discernWindowInfo = Win32Utils.GetWindowInfo(item.intPtr);
                    var structMode = discernWindowInfo.WndInfo;
                    Rectangle currRect = structMode.rcClient.ToRectangle();
                    // Step one: the first child whose client rectangle has exactly the saved X and
                    // Y wins. Width and height are not compared.
                    if (currRect.X == DiscernInfo.WinInfo.Rect.X && currRect.Y == DiscernInfo.WinInfo.Rect.Y)
                    {
                        isCheck = true;
                        StringBuilder message = new StringBuilder(256);
                        // 尝试发送消息，并获取返回结果
                        Win32Func.SendMessageTimeout(item.intPtr, 0xd, new IntPtr(255), message, 2, 500, IntPtr.Zero);

                        // If the read fails or returns nothing, message is empty and Success
                        // reports "0.00".
                        Success(message.ToString());
                        break;
                    }
                }

                //第二步：比对矩形高度
                if (!isCheck)
                {
                    List<IntPtr> hWnds = new List<IntPtr>();
                    foreach (var item in intptrs)
                    {
                        DiscernWindowInfo discernWindowInfo = Win32Utils.GetWindowInfo(item.intPtr);
                        if (!string.IsNullOrEmpty(discernWindowInfo.ClassName))
                        {
                            if (discernWindowInfo.ClassName == DiscernInfo.WinInfo.class_name)
                            {

                                var structMode = discernWindowInfo.WndInfo;
                                if (structMode.rcClient.ToRectangle().Height == DiscernInfo.WinInfo.Rect.Height)
                                {
                                    hWnds.Add(item.intPtr);
                                }
                            }
                        }
                    }
                    // A single candidate is used directly. With no candidates the else branch
                    // runs, its loops do nothing, and step four is tried.
                    if (hWnds.Count == 1)
                    {
                        isCheck = true;
                        StringBuilder message = new StringBuilder(256);
                        // 尝试发送消息，并获取返回结果
                        Win32Func.SendMessageTimeout(hWnds[0], 0xd, new IntPtr(255), message, 2, 500, IntPtr.Zero);
                        Success(message.ToString());
                    }
                    else
                    {
                        // Step three: rank each candidate by its position among the sorted X
                        // values and the sorted Y values.
                        List<int> x = new List<int>();
                        List<int> y = new List<int>();
                        for (int i = 0; i < hWnds.Count; i++)
                        {
                            DiscernWindowInfo discernWindowInfo = Win32Utils.GetWindowInfo(hWnds[i]);
                            var structMode = discernWindowInfo.WndInfo;
                            Rectangle currRect = structMode.rcClient.ToRectangle();
                            x.Add(currRect.X);
                            y.Add(currRect.Y);
                        }
                        x.Sort();
                        y.Sort();
                        for (int i = 0; i < hWnds.Count; i++)
                        {
                            DiscernWindowInfo discernWindowInfo = Win32Utils.GetWindowInfo(hWnds[i]);
                            var structMode = discernWindowInfo.WndInfo;
                            Rectangle currRect = structMode.rcClient.ToRectangle();
                            // FindIndex returns the first match, so equal coordinates share a
                            // rank. For example, X values 300, 100, 300 sort to 100, 300, 300: the
                            // window at 100 gets rank 0, and both windows at 300 get rank 1.
                            string to_hIndex = x.FindIndex(a => a == currRect.X).ToString();
                            string to_vIndex = y.FindIndex(a => a == currRect.Y).ToString();

                            // Comparing the ToString forms gives the same result as comparing the
                            // integers. Both indexes must match, and the first candidate that
                            // matches wins.
                            if (to_hIndex == DiscernInfo.WinInfo.horizontal_index.ToString() && to_vIndex == DiscernInfo.WinInfo.vertical_index.ToString())
                            {
                                isCheck = true;
                                StringBuilder message = new StringBuilder(256);
                                // 尝试发送消息，并获取返回结果
                                Win32Func.SendMessageTimeout(hWnds[i], 0xd, new IntPtr(255), message, 2, 500, IntPtr.Zero);
                                Success(message.ToString());
                                break;
                            }
                        }

                        // Step four: match class name and the sequence number assigned during
                        // enumeration. This runs only when there were zero or several height
                        // candidates and none matched by rank.
                        if (!isCheck)
                        {
                            foreach (var item in intptrs)
                            {
                                DiscernWindowInfo discernWindowInfo = Win32Utils.GetWindowInfo(item.intPtr);
                                if (!string.IsNullOrEmpty(discernWindowInfo.ClassName))
                                {
                                    if (discernWindowInfo.ClassName == DiscernInfo.WinInfo.class_name  && item.number == DiscernInfo.WinInfo.number)
                                    {
                                        isCheck = true;
                                        StringBuilder message = new StringBuilder(256);
                                        // 尝试发送消息，并获取返回结果
                                        Win32Func.SendMessageTimeout(item.intPtr, 0xd, new IntPtr(255), message, 2, 500, IntPtr.Zero);
                                        Success(message.ToString());
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

            }

            // No step matched, so "0.00" is reported as the amount.
            if (!isCheck)
            {
                Success("0.00");
            }
        }

        /// <summary>
        /// Non-empty text is passed on only while GlobalData.isPay is false. Empty text always
        /// reports "0.00", whatever isPay is. A leading dot gets a zero in front, so ".5" becomes
        /// "0.5". Other text is passed unchanged and is not checked to be a number.
        /// </summary>
        private void Success(string content)
        {
            
            if (!string.IsNullOrEmpty(content))
            {
                if (content.StartsWith("."))
                {
                    content = "0" + content;
                }
                if (!GlobalData.isPay)
                {
                    OnSuccess?.Invoke(content, null);
                }
            }
            else
            {
                OnSuccess?.Invoke("0.00", null);
            }
        }
    }
}
