/*
 * Listens for pushed payment and member messages over MQTT and turns them into stored orders and
 * voice announcements. Connect drops any earlier client and has Init pick the broker, topic root
 * and credentials. It then keeps trying, on a background task, to connect and subscribe until one
 * attempt succeeds. Each incoming message raises the client's event, is parsed into the shared
 * mqtt field and is routed by msg_type. Payment pushes go through Pay into
 * OrderOperation.OrderWarehousing, and member pushes go through MemberPlay straight to SoundPlay.
 * When the link drops, the closed-connection handler loops on reconnect.
 */
using System;
using System.Configuration;
using System.Text;
using System.Threading;
using Cash.Core.Database.BLL;
using Cash.Core.Sound;
using Cash.Helper;
using Cash.Interfaces;
using Cash.LogManager;
using Cash.Model.PCModel;
using Cash.ViewModel.Setting.Print;
using Newtonsoft.Json;
using uPLibrary.Networking.M2Mqtt;
using uPLibrary.Networking.M2Mqtt.Messages;

namespace Cash.OrderManager
{
    public class MqttModular : IMqtt
    {
        private MqttClient client;
        /// <summary>
        /// Holds the last parsed message. The receive handler overwrites it for every message, and
        /// Pay reads it from here rather than from a parameter.
        /// </summary>
        private MqttParam mqtt;
        private string brokerUrl = "mqtest.broker.example";
        private string parentTopic = "mivedor_test";
        private string userName = "YOUR_ACCESS_KEY_ID";
        private string passWord = "YOUR_TEST_MQTT_PASSWORD";
        /// <summary>
        /// Base client id. Connect appends the terminal number to it, so Init must run before each
        /// attempt to restore this base.
        /// </summary>
        private string clientId = "GID_mivedor_test@@@";

        public MqttModular()
        {
        }

        /// <summary>
        /// Production settings are chosen only when the MqttType app setting is exactly "1"; a
        /// missing or different value falls back to the test settings. Both branches reset clientId
        /// to its base value, which Connect relies on before appending the terminal number.
        /// </summary>
        public void Init()
        {

            if (ConfigurationManager.AppSettings["MqttType"] == "1")
            {
                brokerUrl = "mq.broker.example";
                parentTopic = "mivedor";
                userName = "YOUR_ACCESS_KEY_ID";
                passWord = "YOUR_MQTT_PASSWORD";
                clientId = "GID_mivedor@@@";
                return;
            }
            brokerUrl = "mqtest.broker.example";
            parentTopic = "mivedor_test";
            userName = "YOUR_ACCESS_KEY_ID";
            passWord = "YOUR_TEST_MQTT_PASSWORD";
            clientId = "GID_mivedor_test@@@";
        }

        /// <summary>
        /// With no client yet this returns at once. Otherwise it disconnects the current client and
        /// detaches both handlers, so a repeated Connect starts from a client with nothing
        /// attached.
        /// </summary>
        public void  CloseConnect()
        {
            if (client == null) return;
            client.Disconnect();
            client.MqttMsgPublishReceived -= Client_MqttMsgPublishReceived;
            client.ConnectionClosed -= Client_ConnectionClosed;
        }

        /// <summary>
        /// Returns immediately. The connect loop runs on a background task and only logs when it
        /// succeeds, so callers cannot tell when the client is ready.
        /// </summary>
        public void Connect()
        {
            CloseConnect();
            Init();
            TaskExHelper.Run(() =>
            {
                while (true)
                {
                try
                {
                    var merchantInfoBLL = new MerchantInfoBLL();
                    // Each terminal gets its own client id, e.g. terminal_no "12345" gives
                    // "GID_mivedor_test@@@12345".
                    clientId += merchantInfoBLL.Query().terminal_no;
                    client = new MqttClient(brokerUrl);
                    client.MqttMsgPublishReceived += Client_MqttMsgPublishReceived;
                    client.ConnectionClosed += Client_ConnectionClosed;
                    // Passing false for cleanSession asks the broker to keep this client id's
                    // session across reconnects; 60 is the keep-alive period in seconds.
                    client.Connect(clientId, userName, passWord, false, 60);
                    string[] topics = {$"{parentTopic}/subDemo1", $"{parentTopic}/subDemo2/level3"};
                    // A zeroed array gives both topics QoS 0 (at most once delivery). Its length
                    // must match the topics array.
                    byte[] qos = new byte[2];
                    client.Subscribe(topics, qos);
                    break;
                }
                catch (Exception ex)
                {
                    // A failed first connect is logged and retried once a second, with clientId reset by Init.
                    Log4NetManager.ErrorLog("MQ启动失败", ex);
                    Init();
                    Thread.Sleep(1000);
                }
                }
                Log4NetManager.WriteLog("MQTT成功");
            });
        }

        /// <summary>
        /// Runs when the link drops and blocks that thread while it retries the same client id and
        /// credentials every second until IsConnected turns true. It reconnects the existing client
        /// object and does not call Subscribe again.
        /// </summary>
        private void Client_ConnectionClosed(object sender, EventArgs e)
        {
            Log4NetManager.WriteLog("MQTT已离线");
            while (!client.IsConnected)
            {
                try
                {
                    client.Connect(clientId, userName, passWord, false, 60);
                    if (client.IsConnected)
                    {
                        Log4NetManager.WriteLog("MQTT重连成功");
                        break;
                    }
                }
                catch (Exception ex)
                {
                    Log4NetManager.WriteLog("MQTT重连失败，1S后尝试重连:ErrorMsg:" + ex.Message);
                }
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Only msg_type "4" and "7" are acted on. Any other type, an empty payload or an empty
        /// msg_content is dropped after the raw text has been logged. Any exception is logged and
        /// not passed on to the client.
        /// </summary>
        private void Client_MqttMsgPublishReceived(object Sender, MqttMsgPublishEventArgs e)
        {
            try
            {
                // The payload is decoded as UTF-8 first. If the JSON does not parse, it is decoded
                // again with the system default code page. A second failure lands in the outer
                // catch.
                var message = Encoding.UTF8.GetString(e.Message);
                Log4NetManager.WriteLog("MQTT收到消息" + message + "线程id" + Thread.CurrentThread.ManagedThreadId);
                if (string.IsNullOrEmpty(message)) return;
                // Cleared first so that a parse returning null cannot leave the previous message
                // in place for Pay.
                mqtt = null;
                try
                {
                    mqtt = JsonConvert.DeserializeObject<MqttParam>(message);
                }
                catch (Exception ex)
                {
                    message = Encoding.Default.GetString(e.Message);
                    mqtt = JsonConvert.DeserializeObject<MqttParam>(message);
                    Log4NetManager.WriteLog("MQTT消息解析失败：" + ex.Message + "转换默认编码:" + message);
                }

                if (mqtt == null) return;
                if (string.IsNullOrEmpty(mqtt.msg_content)) return;
                if (mqtt.msg_type == "4")
                {
                    // Pay takes its data from the mqtt field assigned just above, not from a
                    // parameter.
                    Pay();
                }
                else if (mqtt.msg_type == "7")
                {
                    MemberPlay(mqtt);
                }
            }
            catch (Exception ex)
            {
                Log4NetManager.ErrorLog("MQTT接收消息异常", ex);
            }
        }

        /// <summary>
        /// 会员播报
        /// </summary>
        /// <param name="mqttParam"></param>
        private void MemberPlay(MqttParam mqttParam)
        {
            try
            {
                // A zero or negative consume_type announces nothing. Values 1 to 4 pick a phrase
                // for recharge success, balance payment success, recharge cancelled and payment
                // cancelled. A larger value leaves the phrase empty, but the amount is still
                // queued.
                if (mqttParam.consume_type <= 0)
                {
                    return;
                }
                string playMsg = "";
                switch (mqttParam.consume_type)
                {
                    case 1:
                        playMsg = "会员充值成功";
                        break;
                    case 2:
                        playMsg = "会员余额支付成功";
                        break;
                    case 3:
                        playMsg = "会员取消充值";
                        break;
                    case 4:
                        playMsg = "会员取消支付";
                        break;
                }
                var play = new System.Collections.Generic.List<Model.Struct.StructModel.PlayStruct>();
                play.Add(new Model.Struct.StructModel.PlayStruct() { msg = playMsg });
                // The amount is spoken only when total_fee is present, as a money item after the
                // phrase.
                if (!string.IsNullOrEmpty(mqttParam.total_fee))
                {
                    play.Add(new Model.Struct.StructModel.PlayStruct() { msg = mqttParam.total_fee, is_money = true });
                }
                // The cache file name joins a millisecond timestamp with the current thread id, so
                // announcements made at the same moment on different threads get distinct mp3
                // files.
                var mp3playpath = PathHelper.ApplicationData() + "\\Cash3\\voice_broadcast_cache\\Member"+ DateTime.Now.ToString("yyyyMMddHHmmssfff") + Thread.CurrentThread.ManagedThreadId + ".mp3";
                 // A null out_trade_no is passed on as an empty string.
                 SoundPlay.Play(play,mqttParam.out_trade_no??"", mp3playpath);
            }
            catch (Exception ex)
            {
                Log4NetManager.WriteLog($"会员播报失败：{ex}");
            }
        }

        /// <summary>
        /// 事务性消息业务数据
        /// </summary>
        private void Pay()
        {
            // Messages without an order number are ignored. A notice containing the cancel-payment
            // phrase is announced with its amount and returns without storing an order.
            if (string.IsNullOrEmpty(mqtt.out_trade_no)) return;
            if (!string.IsNullOrEmpty(mqtt.msg_content) && mqtt.msg_content.Contains("取消支付"))
            {
                var play = new System.Collections.Generic.List<Model.Struct.StructModel.PlayStruct>();
                play.Add(new Model.Struct.StructModel.PlayStruct() { msg = "顾客取消支付" });
                play.Add(new Model.Struct.StructModel.PlayStruct() { msg = mqtt.total_fee, is_money = true });
                SoundPlay.Play(play, mqtt.out_trade_no, "");
                return;
            }

            // The pushed order is stored with is_push true, which makes OrderWarehousing fetch
            // full details from the server before any popup or receipt. No query model is passed.
            OrderModel orderInfo = new OrderModel();
            orderInfo.out_trade_no = mqtt.out_trade_no;
            orderInfo.is_push = true;
            orderInfo.terminal_trace = mqtt.terminal_trace;

            orderInfo.total_fee = mqtt.total_fee;
            orderInfo.is_print = false;
            // Refund text is checked before pre-authorisation text, so a message containing both
            // becomes type 2. Anything else, for example a plain payment notice, becomes type 1.
            if (!string.IsNullOrWhiteSpace(mqtt.msg_content) && mqtt.msg_content.Contains("退款"))
                orderInfo.order_type = 2;
            else if (!string.IsNullOrWhiteSpace(mqtt.msg_content) && mqtt.msg_content.Contains("预授权"))
                orderInfo.order_type = 3;
            else
                orderInfo.order_type = 1;
            new OrderOperation().OrderWarehousing(orderInfo);
        }

        /// <summary>
        /// 扫码点单打印
        /// </summary>
        /// <param name="mqttParam"></param>
        private void ScanPrint(MqttParam mqttParam)
        {
            // Nothing prints when the default printer is of type Default, or when both scan-order
            // options are off. Bill type 0 needs the settle option and type 1 the kitchen option.
            // Any other bill_type prints whenever either option is on, since the earlier check
            // already ruled out both being off.
            var printBll = new PrinterConfigBLL();
            var printDefault = printBll.GetDefaultPrinter();
            if (printDefault.print_type == (int)Cash.Model.Enum.PrinterType.Default) return;

            var printModel = printBll.GetScanInfo();
            if (!printModel.is_scancode_settle && !printModel.is_scancode_kitchen) return;
            var returnData = JsonConvert.DeserializeObject<ScanOrderPrintInfo>(mqttParam.msg_content);
            if (returnData == null) return;
            if (returnData.bill_type == 0)//客户联
            {
                if (!printModel.is_scancode_settle) return;
            }
            else if (returnData.bill_type == 1)//厨房联
            {
                if (!printModel.is_scancode_kitchen) return;
            }
            ScanOrderPrint print = new ScanOrderPrint();
            print.Print(returnData);
        }
    }
}
