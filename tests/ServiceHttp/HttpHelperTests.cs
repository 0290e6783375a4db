using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Cash.Common.Global;
using Cash.Service.Http;
using Xunit;

namespace Enterprise.Tests.ServiceHttp
{
    /// <summary>Each test talks to an HttpListener of its own on 127.0.0.1.</summary>
    public class HttpHelperTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string baseUrl;

        static HttpHelperTests()
        {
            CashCommon.CashHome.Ensure();
        }

        public HttpHelperTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            baseUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch { return; }
                var req = ctx.Request;
                string body = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
                byte[] reply;
                switch (req.Url.AbsolutePath)
                {
                    case "/fail":
                        ctx.Response.StatusCode = 500;
                        reply = Encoding.UTF8.GetBytes("boom");
                        break;
                    case "/gb":
                        reply = Encoding.GetEncoding("GB2312").GetBytes("收款成功");
                        break;
                    case "/file":
                        reply = new byte[5000];
                        for (int i = 0; i < reply.Length; i++) reply[i] = (byte)(i % 251);
                        break;
                    default:
                        reply = Encoding.UTF8.GetBytes("  " + req.HttpMethod + "|" + req.ContentType + "|" + req.RawUrl + "|" + body + "\r\n");
                        break;
                }
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            }
        }

        [Fact]
        public void GetDecodesGb2312AndGivesEmptyOnServerError()
        {
            Assert.Equal("收款成功", HttpHelper.HttpGet(baseUrl + "gb"));
            Assert.Equal("", HttpHelper.HttpGet(baseUrl + "fail"));
        }

        [Fact]
        public void PostSendsTheParametersAsJson()
        {
            var dic = new Dictionary<string, string> { { "terminal", "T1" }, { "total_fee", "1250" } };
            string expected = "POST|application/json|/pay|{\"terminal\":\"T1\",\"total_fee\":\"1250\"}";
            Assert.Equal(expected, HttpHelper.HttpPost(baseUrl + "pay", dic));
            Assert.Equal("  " + expected + "\r\n", new HttpHelper().HttpPostAsync(baseUrl + "pay", dic, 5000));
            Assert.Equal("", HttpHelper.HttpPost(baseUrl + "fail", dic));
        }

        [Fact]
        public void AsyncPostDoesNotReturnThePreviousBodyWhenTheNextCallFails()
        {
            var helper = new HttpHelper();
            var dic = new Dictionary<string, string> { { "a", "1" } };
            Assert.NotEqual("", helper.HttpPostAsync(baseUrl + "pay", dic, 5000));
            Assert.Equal("", helper.HttpPostAsync(baseUrl + "fail", dic, 5000));
        }

        [Fact]
        public void DownloadsAFileAndReportsAFailedOne()
        {
            string dir = Path.Combine(Path.GetTempPath(), "cashdl" + Guid.NewGuid().ToString("N"));
            try
            {
                Assert.True(HttpHelper.DownloadFile(baseUrl + "file", dir, "brand.mp3?v=2"));
                byte[] saved = File.ReadAllBytes(dir + "\\brand.mp3");
                Assert.Equal(5000, saved.Length);
                Assert.Equal((byte)(4999 % 251), saved[4999]);
                Assert.False(HttpHelper.DownloadFile(baseUrl + "fail", dir, "other.mp3"));
            }
            finally
            {
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
                if (File.Exists(dir + "\\brand.mp3")) File.Delete(dir + "\\brand.mp3");
                if (File.Exists(dir + "\\other.mp3")) File.Delete(dir + "\\other.mp3");
            }
        }

        [Fact]
        public void PostGoesThroughTheProxyTheSettingsTurnOn()
        {
            // Loopback addresses always bypass a proxy, so the proxy is a plain TCP listener on
            // 127.0.0.1 and the target a name that only the proxy ever sees.
            var proxy = new TcpListener(IPAddress.Loopback, 0);
            proxy.Start();
            string requestLine = null;
            var serve = new Thread(() =>
            {
                using (var client = proxy.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    requestLine = reader.ReadLine();
                    byte[] ok = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 7\r\nConnection: close\r\n\r\nproxied");
                    stream.Write(ok, 0, ok.Length);
                }
            }) { IsBackground = true };
            serve.Start();
            try
            {
                GlobalData.Network_agent = true;
                GlobalData.Proxy_server = "127.0.0.1";
                GlobalData.Proxy_server_port = ((IPEndPoint)proxy.LocalEndpoint).Port.ToString();
                Assert.Equal("proxied", HttpHelper.HttpPost("http://cash-api.test/pay", new Dictionary<string, string> { { "a", "1" } }));
                Assert.Equal("POST http://cash-api.test/pay HTTP/1.1", requestLine);
            }
            finally
            {
                GlobalData.Network_agent = false;
                GlobalData.Proxy_server = null;
                GlobalData.Proxy_server_port = null;
                proxy.Stop();
            }
        }
    }
}
