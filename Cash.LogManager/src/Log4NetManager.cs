/*
 * Static helpers send plain messages to the "loginfo" logger and error reports to the "logerror"
 * logger. WriteLog filters and strips a message before logging it at info level, while ErrorLog
 * picks a format from which of its two arguments are present and uses BeautyErrorMsg to render any
 * exception.
 */
using log4net;
using System;

namespace Cash.LogManager
{
    /// <summary>
    /// 日志帮助类
    /// </summary>
    public class Log4NetManager
    {
        #region properties 

        //record infomation
        private static readonly ILog _loginfo = log4net.LogManager.GetLogger("loginfo");

        //record error
        private static readonly ILog _logerror = log4net.LogManager.GetLogger("logerror");       

        //filter html url
        private static readonly string pattern = @"((http://)|(https://))?([a-zA-Z0-9]([a-zA-Z0-9\-]{0,61}[a-zA-Z0-9])?\.)+[a-zA-Z]{2,6}(/)";



        #endregion

        #region method
        /// <summary>
        /// WriteLog
        /// </summary>
        /// <param name="info"></param>
        public static void WriteLog(string info)
        {
            //过滤请求地址且长度超过1万的记录
            if (!string.IsNullOrEmpty(info) && info.IndexOf("api/base/gettradeterminallist") > -1 && info.Length > 1 * 10000)
            {
                // Messages over 10,000 characters that mention this path are dropped whole, not
                // shortened.
                return;
            }
            //过滤url
            string msg = System.Text.RegularExpressions.Regex.Replace(info ?? string.Empty, pattern, "");
            if (_loginfo.IsInfoEnabled)
            {
                _loginfo.Info(msg);
            }
        }

        /// <summary>
        /// ErrorLog
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ex"></param>
        public static void ErrorLog(string info, Exception ex)
        {
            // When info is empty and ex is null, none of the branches match and nothing is logged.
            if (!string.IsNullOrEmpty(info) && ex == null)
            {
                _logerror.ErrorFormat("【附加信息】: {0}\r\n", info);
            }
            else if (!string.IsNullOrEmpty(info) && ex != null)
            {
                _logerror.ErrorFormat("【附加信息】: {0}{1}\r\n", info, BeautyErrorMsg(ex));
            }
            else if (string.IsNullOrEmpty(info) && ex != null)
            {
                _logerror.Error(BeautyErrorMsg(ex));
            }
        }
        /// <summary>
        /// 格式化异常信息
        /// </summary>
        /// <param name="ex"></param>
        /// <returns></returns>
        private static string BeautyErrorMsg(Exception ex)
        {
            // The leading newline puts the exception sections on a new line after the info text in
            // ErrorLog.
            return string.Format("\n【异常类型】：{0} \n【异常信息】：{1} \n【堆栈调用】：{2} \n",
                ex.GetType().Name,
                ex.ToString(),
                ex.StackTrace);
        }


        #endregion



    }
}
