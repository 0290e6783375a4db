/*
 * Provides Task-returning helpers that run work off the caller's thread. Run and Run<TResult>
 * start a dedicated background thread and complete a TaskCompletionSource with the result or the
 * exception. Delay completes a task from a one-shot timer. MethodExcTimeOut runs an action through
 * a delegate's asynchronous invoke and waits a bounded time for it. None of these helpers stops
 * work that is already running.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Cash.Helper
{
    public class TaskExHelper
    {
        public static Task Run(Action action, Action final = null)
        {
            var tcs = new TaskCompletionSource<object>();
            // Each call creates a new thread rather than using the thread pool. IsBackground stops
            // the thread from keeping the process alive at exit.
            new Thread(() =>
            {
                try
                {
                    action();
                    tcs.SetResult(null);
                }
                catch (Exception ex)
                {
                    // An exception from the action faults the returned task instead of ending the
                    // thread unhandled.
                    tcs.SetException(ex);
                }
                finally
                {
                    // final runs after the task has already been completed, so code awaiting the
                    // task cannot assume final has finished.
                    if (final != null)
                        final();
                }
            })
            {
                IsBackground = true
            }.Start();
            return tcs.Task;
        }

        /// <summary>
        /// Returns true when the action has not finished within timeSpan milliseconds, after
        /// calling timeOut. Returns false when the action finished or failed in time.
        /// </summary>
        public static bool MethodExcTimeOut(Action action,int timeSpan, Action<Exception> fail = null,Action timeOut = null, Action final = null)
        {
            ManualResetEvent mTimeoutObject = new ManualResetEvent(false);
            new Action(() =>
            {
                try
                {
                    if (action != null)
                        action();
                    mTimeoutObject.Set();
                }
                catch (Exception ex)
                {
                    // fail runs before the event is set, so when an error occurs within the limit
                    // the caller returns only after fail has finished.
                    if (fail != null)
                        fail(ex);
                    mTimeoutObject.Set();
                }
                finally
                {
                    if (final != null)
                        final();
                }

            }).BeginInvoke(null, null);

            // On timeout the action keeps running, and fail and final may still run later on the
            // other thread.
            if (mTimeoutObject.WaitOne(timeSpan))
            {
               
            }
            else
            {
                if (timeOut != null)
                {
                    timeOut();
                }
                return true;
            }
            return false;
        }

        private static void DoAsyncCallBack(IAsyncResult result)
        {

        }

        public static Task<TResult> Run<TResult>(Func<TResult> function)
        {
            var tcs = new TaskCompletionSource<TResult>();
            new Thread(() =>
            {
                try
                {
                    // The function runs on the new thread, and its return value or exception
                    // settles the task.
                    tcs.SetResult(function());
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            })
            {
                IsBackground = true
            }.Start();
            return tcs.Task;
        }

        //模拟async await
        public static Task Delay(int milliseconds)
        {
            var tcs = new TaskCompletionSource<object>();
            // AutoReset false makes Elapsed fire once. The handler disposes the timer and then
            // completes the task. milliseconds must be positive, or the Timer constructor throws.
            var timer = new System.Timers.Timer(milliseconds) { AutoReset = false };
            timer.Elapsed += (a, b) =>
            {
                timer.Dispose();
                tcs.SetResult(null);
            };
            timer.Start();
            return tcs.Task;
        }
    }
}
