/*
 * Sends HTTP POST requests whose body is a string dictionary serialized as JSON, sends HTTP GET
 * requests, and downloads files, all through HttpWebRequest, logging each exchange through
 * Log4NetManager. The static helpers block on the response directly. HttpPostAsync starts the
 * request asynchronously, then blocks on an AutoResetEvent until Compleate reads the body and
 * signals, or until the timeout runs out. The event also serves as the lock guarding resStr and
 * pendingRequest, and Compleate writes or signals only for the request that pendingRequest names.
 * Each method changes process-wide ServicePointManager settings, and these also affect requests
 * made elsewhere in the process.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Collections.Generic;
using Cash.LogManager;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Threading;
using Newtonsoft.Json;
using Cash.Common.Global;


namespace Cash.Service.Http
{
    /// <summary>
    /// The static methods keep no state. HttpPostAsync and Compleate share the three instance
    /// fields below, and each HttpPostAsync call resets all three.
    /// </summary>
    public class HttpHelper
    {
        /// <summary>
        /// Starts unsignaled. Compleate sets it and it wakes one waiter, then returns to
        /// unsignaled; it is also the lock object for resStr and pendingRequest.
        /// </summary>
        private AutoResetEvent autoResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Holds the body read by Compleate for the current call; cleared at the start of each
        /// call, so a call that never got a response returns "".
        /// </summary>
        private string resStr = "";
        /// <summary>
        /// The request of the call now waiting in HttpPostAsync; callbacks for other requests are ignored.
        /// </summary>
        private HttpWebRequest pendingRequest;

        /// <summary>
        /// 异步 请求
        /// </summary>
        public string HttpPostAsync(string url, Dictionary<string, string> dic, int timeout = 20000)
        {
            HttpWebRequest request = null;
            HttpWebResponse httpWebResponse = null;
            var date =DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff");
            // Clearing pendingRequest under the lock means a late callback from an earlier
            // timed-out call no longer matches, so it can neither write resStr nor signal. Reset
            // discards any signal left from before.
            lock (autoResetEvent)
            {
                pendingRequest = null;
                resStr = "";
                autoResetEvent.Reset();
            }
            try
            {
                GC.Collect();
                // This limit is process-wide and applies to service points created after it is
                // set.
                ServicePointManager.DefaultConnectionLimit = 512;
                if (url.ToLower().StartsWith("https"))
                {
                    // Installed only for URLs starting with "https" in any case, but it stays on
                    // ServicePointManager for every later request in the process.
                    ServicePointManager.ServerCertificateValidationCallback =
                        new RemoteCertificateValidationCallback(CheckValidationResult);
                }
                request = (HttpWebRequest) WebRequest.Create(url);
                request.KeepAlive = false;
                request.Method = "POST";
                request.Timeout = timeout;
                request.ContentType = "application/json";
                // Sends the body at once instead of waiting for a 100 Continue reply.
                request.ServicePoint.Expect100Continue = false;
                request.ServicePoint.ConnectionLimit = 65500;
                request.UseDefaultCredentials = true;
                // For example {"a":"1"} is 9 UTF-8 bytes, so ContentLength is 9. ContentLength
                // must be set before GetRequestStream, and it must equal the bytes written.
                byte[] bs = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dic));
                request.ContentLength = bs.Length;
                // The proxy must be chosen before GetRequestStream opens the connection.
                SettingServerProxy(request);
                using (Stream reqStream = request.GetRequestStream())
                {
                    reqStream.Write(bs, 0, bs.Length);
                    reqStream.Close();
                }
                // Assigned before BeginGetResponse because the callback may run on another thread
                // before that call returns.
                pendingRequest = request;
                httpWebResponse = request.BeginGetResponse(Compleate, request) as HttpWebResponse;
            }
            catch (WebException ex)
            {
                // Only WebException is caught. If it is thrown before pendingRequest is assigned,
                // nothing will signal, so the wait below runs for the full timeout and "" is
                // returned.
                Log4NetManager.ErrorLog("【请求地址】：" + url + ";【请求参数】" + JsonConvert.SerializeObject(dic) + ";\r\n【请求异常】：" + ex.Message, ex);
            }

            // request.Timeout does not bound the asynchronous response, so this wait is the real
            // limit: 20000 ms by default.
            autoResetEvent.WaitOne(timeout);

            try
            {
                if (httpWebResponse != null)
                {
                    httpWebResponse.Close();
                }
            }
            catch
            {
            }
            try
            {
                if (request != null)
                {
                    // After a timeout this aborts the request still in flight. Its callback then
                    // fails and still matches pendingRequest, so it sets the event, and the next
                    // call's Reset clears that leftover signal.
                    request.Abort();
                }
            }
            catch
            {
            }
            return resStr;


        }

        /// <summary>
        /// Callback for BeginGetResponse. AsyncState carries the request so EndGetResponse runs on
        /// the same object. The body is stored untrimmed, unlike in HttpPost.
        /// </summary>
        public void Compleate(IAsyncResult asyncResult)
        {
            HttpWebRequest request = null;
            HttpWebResponse httpWebResponse = null;

            try
            {
                request = asyncResult.AsyncState as HttpWebRequest;
                httpWebResponse = request.EndGetResponse(asyncResult) as HttpWebResponse;
                using (StreamReader sr = new StreamReader(httpWebResponse.GetResponseStream()))
                {
                    var body = sr.ReadToEnd();
                    // The comparison runs under the lock so the body cannot be stored for a call
                    // that has already returned or been replaced.
                    lock (autoResetEvent)
                    {
                        if (request == pendingRequest)
                        {
                            resStr = body;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog("【请求异常】：" + ex.Message, ex);
            }
            finally
            {
                // Signaling in finally releases the waiter on failure too, so HttpPostAsync
                // returns "" at once instead of waiting out the timeout.
                lock (autoResetEvent)
                {
                    if (request == pendingRequest)
                    {
                        autoResetEvent.Set();
                    }
                }
                if (httpWebResponse != null)
                {
                    httpWebResponse.Close();
                }
                if (request != null)
                {
                    request.Abort();
                }
            }

        }



        /// <summary>
        /// Synchronous POST that logs the request and the trimmed response. Exceptions other than
        /// WebException propagate after the finally block cleans up.
        /// </summary>
        public static string HttpPost(string url, Dictionary<string, string> dic, int timeout = 10000)
        {
            var result = "";
            HttpWebRequest request = null;
            HttpWebResponse httpWebResponse = null;
            var date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff");
            try
            {
                GC.Collect();
                ServicePointManager.DefaultConnectionLimit = 512;
                if (url.ToLower().StartsWith("https"))
                {
                    ServicePointManager.ServerCertificateValidationCallback =
                        new RemoteCertificateValidationCallback(CheckValidationResult);
                }
                request = (HttpWebRequest) WebRequest.Create(url);
                request.KeepAlive = false;
                request.Method = "POST";
                request.Timeout = timeout;
                request.ContentType = "application/json";
                request.ServicePoint.Expect100Continue = false;
                request.ServicePoint.ConnectionLimit = 65500;
                request.UseDefaultCredentials = true;
                byte[] bs = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(dic));
                request.ContentLength = bs.Length;
                SettingServerProxy(request);
                using (Stream reqStream = request.GetRequestStream())
                {
                    reqStream.Write(bs, 0, bs.Length);
                    reqStream.Close();
                }
                // GetResponse throws WebException for error status codes such as 404 or 500, so
                // their bodies are logged only as the exception message and "" is returned.
                httpWebResponse = request.GetResponse() as HttpWebResponse;
                using (StreamReader sr = new StreamReader(httpWebResponse.GetResponseStream()))
                {
                    result = sr.ReadToEnd().Trim();
                }
                Log4NetManager.WriteLog("【发起时间】" + date + "\n【请求地址】" + url + ";\n【请求参数】" + JsonConvert.SerializeObject(dic) + ";\n【响应数据】" + result);
                return result;
            }
            catch (WebException ex)
            {
                Log4NetManager.ErrorLog("【发起时间】" + date + "\n【请求地址】：" + url + ";【请求参数】" + JsonConvert.SerializeObject(dic) + ";\r\n【请求异常】：" + ex.Message, ex);
            }
            finally
            {
                if (httpWebResponse != null)
                {
                    httpWebResponse.Close();
                }
                if (request != null)
                {
                    request.Abort();
                }
            }
            return result;
        }

        /// <summary>
        /// 执行一个HTTP GET请求
        /// </summary>
        /// <param name="url"></param>
        public static string HttpGet(string url)
        {
            GC.Collect();
            ServicePointManager.DefaultConnectionLimit = 512;
            if (url.ToLower().StartsWith("https"))
            {
                ServicePointManager.ServerCertificateValidationCallback =
                    new RemoteCertificateValidationCallback(CheckValidationResult);
            }
            var result = "";
            HttpWebRequest request = null;
            StreamReader reader = null;
            Stream readerStream = null;
            HttpWebResponse httpWebResponse = null;
            var date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff");
            try
            {
                request = (HttpWebRequest) WebRequest.Create(url);
                request.Method = "GET";
                request.ContentType = "application/json";
                // A null UserAgent sends no User-Agent header.
                request.UserAgent = null;
                request.Timeout = 10000;
                httpWebResponse = (HttpWebResponse) request.GetResponse();
                readerStream = httpWebResponse.GetResponseStream();
                reader = new StreamReader(readerStream, Encoding.GetEncoding("GB2312"));
                result = reader.ReadToEnd();
                Log4NetManager.WriteLog("【发起时间】" + date + "\n【请求地址】" + url + ";\n【响应数据】" + result);
            }
            catch (WebException ex)
            {
                Log4NetManager.ErrorLog("【请求地址】：" + url + ";\r\n【请求异常】：" + ex.Message, ex);
            }
            finally
            {
                // Closes in reverse order of opening. The request is aborted last so that any
                // connection still held is released.
                if (reader != null)
                {
                    reader.Close();
                }
                if (readerStream != null)
                {
                    readerStream.Close();
                }
                if (httpWebResponse != null)
                {
                    httpWebResponse.Close();
                }
                if (request != null)
                {
                    request.Abort();
                }
                
            }
            return result;
        }
        /// <summary>
        /// 设置代理服务器
        /// </summary> 
        /// <param name="request">Request请求对象</param>
        public static void SettingServerProxy(HttpWebRequest request)
        {
            //如果启用了网络代理
            if (GlobalData.Network_agent && !string.IsNullOrEmpty(GlobalData.Proxy_server) && !string.IsNullOrEmpty(GlobalData.Proxy_server_port))
            {
                try
                {
                	// A port that fails to parse, such as "80a", throws here.
                	request.Proxy = new WebProxy(GlobalData.Proxy_server,Int32.Parse(GlobalData.Proxy_server_port));
                }
                catch (Exception ex)
                {
                    Log4NetManager.ErrorLog("代理服务器设置失败", ex);
                    // A null Proxy makes the request connect directly with no proxy at all,
                    // instead of using the default one.
                    request.Proxy = null;
                }
            }
        }
         


        /// <summary>
        /// 文件下载
        /// </summary>
        /// <param name="url"></param>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool DownloadFile(string url, string filePath, string fileName)
        {
            HttpWebRequest httpWebRequest = null;
            HttpWebResponse webResponse = null;
            Stream stream = null;

            ServicePointManager.DefaultConnectionLimit = 512;
            if (url.ToLower().StartsWith("https"))
            {
                ServicePointManager.ServerCertificateValidationCallback =
                    new RemoteCertificateValidationCallback(CheckValidationResult);
            }
            try
            {
                // For example, filePath "C:\d" with fileName "a.zip?v=2" gives "C:\d\a.zip?v=2".
                // The check below strips the query part, giving "C:\d\a.zip".
                var path = filePath+ "\\" + fileName;
                if (!Directory.Exists(filePath)) Directory.CreateDirectory(filePath);

                httpWebRequest = (HttpWebRequest)WebRequest.Create(new Uri(url));
                httpWebRequest.Timeout = 10000; 
                httpWebRequest.KeepAlive = false; 
                // This lowers the process-wide limit from 512 to 50 for service points created
                // afterwards.
                ServicePointManager.DefaultConnectionLimit = 50;
                webResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                stream = webResponse.GetResponseStream();
                int bufferSize = 2048;
                int size;
                byte[] buffer = new byte[bufferSize]; 
                // The first chunk is read before the file is opened, so a failure on that first
                // read leaves no file behind.
                size = stream.Read(buffer, 0, bufferSize);
                // FileMode.Create truncates any existing file of that name.
                var fileStream = new FileStream((path.Contains("?") ? path.Split('?')[0] : path), FileMode.Create);
                // Stream.Read returns 0 only at the end of the body. Each pass writes just the
                // size bytes actually read, up to 2048.
                while (size > 0)
                {
                    fileStream.Write(buffer, 0, size);
                    size = stream.Read(buffer, 0, bufferSize);
                }

                stream.Close();
                fileStream.Close();
                webResponse.Close();
                return true;
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog("请求地址：" + url + ";\r\n请求异常：" + ex.Message, ex);
                return false;
            }
            finally
            {
                if (httpWebRequest != null)
                {
                    httpWebRequest.Abort();
                }
                if (webResponse != null)
                {
                    webResponse.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Accepts a certificate only when no SSL policy error was reported for its chain, its name
        /// or its availability.
        /// </summary>
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain,
            SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }
}
