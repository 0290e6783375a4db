// Stand-in for the payment platform: the HTTP side (HttpListener on 127.0.0.1), one POST a call, the call's
// name the last path segment, the body a flat JSON object of strings, the answer JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace PayPlatform
{
    public class PlatformServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Platform platform;
        private Thread thread;

        public PlatformServer(Platform platform, int port)
        {
            this.platform = platform;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Loop) { IsBackground = true };
            thread.Start();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            var request = JsonConvert.DeserializeObject<Dictionary<string, string>>(body) ?? new Dictionary<string, string>();
            string method = context.Request.Url.Segments[context.Request.Url.Segments.Length - 1];
            var result = platform.Call(method, request);
            byte[] answer = result == null ? new byte[0] : Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(result));
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = answer.Length;
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
