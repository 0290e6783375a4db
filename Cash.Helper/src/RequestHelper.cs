/*
 * Turns a raw JSON response string into a typed result model, using the shared BaseModel fields to
 * decide success. ResponseCheck starts from a failure result that carries the network-error
 * message and reads only the base codes first. It deserializes the full type T only when both
 * codes report success, and any parse failure is logged and leaves success false.
 */
using Cash.Model;
using Cash.Model.Enum;
using Newtonsoft.Json;
using System;
using System.Security.Cryptography;
using System.Web;

namespace Cash.Helper
{
    public static class RequestHelper
    {
        private static readonly string server_err_msg = "网络异常";

        public static T ResponseCheck<T>(this string str) where T : BaseModel, new()
        {
            T t = new T() { success = false, return_msg = server_err_msg };
            if (string.IsNullOrEmpty(str))
                return t;

            BaseModel model = null;
            try
            {
                // Parsing as BaseModel first lets the codes be read even when the rest of the body
                // does not fit T.
                model = JsonConvert.DeserializeObject<BaseModel>(str);
            }
            catch (Exception ex)
            {
                LogManager.Log4NetManager.ErrorLog("基础请求响应判断异常", ex);
            }
            if (model == null)
                return t;

            // The codes and message are copied so that a failure result still tells the caller
            // what the server answered.
            t.return_code = model.return_code;
            t.result_code = model.result_code;
            t.return_msg = model.return_msg;
            // Success requires both return_code and result_code to be "01". Any other pair returns
            // the failure object holding the server's codes and message.
            if (model.return_code == "01" && model.result_code == "01")
            {
                try
                {
                    // This replaces t with a fresh object, so success has to be set again right
                    // after.
                    t = JsonConvert.DeserializeObject<T>(str);
                    t.success = true;
                }
                catch (Exception ex)
                {
                    LogManager.Log4NetManager.ErrorLog("请求反序列化失败,请求数据为:" + str, ex);
                    // The copied codes stay, but the message falls back to the generic one because
                    // the body could not be read as T.
                    t.return_msg = server_err_msg;
                }
                return t;
            }
            else
                return t;
        }
    }
}
