using System;
using System.IO;
using System.Linq;
using Cash.LogManager;
using Xunit;

namespace Enterprise.Tests.LogManager
{
    public class Log4NetManagerTests
    {
        private static string LerLog(string pasta)
        {
            log4net.LogManager.Flush(1000);
            var dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", pasta);
            return string.Concat(Directory.GetFiles(dir).Select(f =>
            {
                using (var s = new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var r = new StreamReader(s)) return r.ReadToEnd();
            }));
        }

        [Fact]
        public void InfoAndErrorLandInTheirConfiguredFiles()
        {
            var marca = Guid.NewGuid().ToString("N");
            Log4NetManager.WriteLog("pedido " + marca + " em https://api.exemplo.com/trade");
            Log4NetManager.ErrorLog("falha " + marca, new InvalidOperationException("erro " + marca));

            var info = LerLog("LogInfo");
            Assert.Contains("pedido " + marca + " em trade", info);
            var erro = LerLog("LogError");
            Assert.Contains("falha " + marca, erro);
            Assert.Contains("InvalidOperationException", erro);
            Assert.DoesNotContain("falha " + marca, info);
        }

        [Fact]
        public void NullMessageDoesNotThrow()
        {
            Log4NetManager.WriteLog(null);
        }

        [Fact]
        public void LongTerminalListResponsesAreNotLogged()
        {
            var marca = Guid.NewGuid().ToString("N");
            Log4NetManager.WriteLog("curta " + marca + "api/base/gettradeterminallist");
            Log4NetManager.WriteLog(marca + "api/base/gettradeterminallist" + new string('x', 10001));
            var info = LerLog("LogInfo");
            Assert.Contains("curta " + marca, info);
            Assert.DoesNotContain(marca + "api/base/gettradeterminallistxxx", info);
        }
    }
}
