// Stand-in for the payment platform (an outside service) that the cashier's ServerManager calls.
// PAYMENTS HERE ARE NOT REAL: no money moves. It answers login, store binding, barcode trades, queries,
// cancels, refunds, pre-authorisations, Huabei installments, member recharge, balance payments and refunds, shift
// statistics and handover history, SMS codes (written to the console, not sent), password changes and the update
// check from what it was sent and what it keeps in memory, with the accounts, stores and members read from platform.json.
// Listens on 127.0.0.1 only.
using System;
using System.IO;
using System.Threading;

namespace PayPlatform
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8810;
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "platform.json");
            using (var server = new PlatformServer(Platform.Load(data), port))
            {
                server.Start();
                Console.WriteLine("PayPlatform (stand-in, payments are not real) on http://127.0.0.1:" + port + "/");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
