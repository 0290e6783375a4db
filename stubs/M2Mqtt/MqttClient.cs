// Stand-in for the M2Mqtt library's MqttClient (not served by NuGet), written from its callers: an MQTT 3.1.1
// client over TCP port 1883 that connects, subscribes, answers keep-alive, hands each PUBLISH it receives to
// MqttMsgPublishReceived (acknowledging QoS 1) and raises ConnectionClosed when the broker goes away.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using uPLibrary.Networking.M2Mqtt.Messages;

namespace uPLibrary.Networking.M2Mqtt
{
    public class MqttClient
    {
        public delegate void MqttMsgPublishEventHandler(object sender, MqttMsgPublishEventArgs e);
        public delegate void ConnectionClosedEventHandler(object sender, EventArgs e);

        public event MqttMsgPublishEventHandler MqttMsgPublishReceived;
        public event ConnectionClosedEventHandler ConnectionClosed;

        private readonly string host;
        private readonly int port;
        private TcpClient tcp;
        private Stream stream;
        private Timer ping;
        private readonly object writeLock = new object();
        private ushort packetId;
        private volatile bool closing;

        public bool IsConnected { get; private set; }

        public MqttClient(string brokerHostName, int brokerPort = 1883)
        {
            host = brokerHostName;
            port = brokerPort;
        }

        /// <summary>
        /// CONNECT; returns the broker's CONNACK return code (0 = accepted)
        /// </summary>
        public byte Connect(string clientId, string username, string password, bool cleanSession, ushort keepAlivePeriod)
        {
            closing = false;
            tcp = new TcpClient(host, port);
            stream = tcp.GetStream();
            var body = new List<byte>();
            body.AddRange(Str("MQTT"));
            body.Add(4);
            byte flags = (byte)((cleanSession ? 0x02 : 0) | (username != null ? 0x80 : 0) | (password != null ? 0x40 : 0));
            body.Add(flags);
            body.Add((byte)(keepAlivePeriod >> 8));
            body.Add((byte)keepAlivePeriod);
            body.AddRange(Str(clientId));
            if (username != null) body.AddRange(Str(username));
            if (password != null) body.AddRange(Str(password));
            Send(0x10, body);
            int type = stream.ReadByte();
            byte[] ack = Read(ReadLength());
            if (type != 0x20 || ack.Length < 2) throw new IOException("MQTT broker did not answer CONNECT");
            IsConnected = ack[1] == 0;
            if (IsConnected)
            {
                new Thread(Receive) { IsBackground = true }.Start();
                if (keepAlivePeriod > 0)
                    ping = new Timer(_ => Try(() => Send(0xC0, new List<byte>())), null, keepAlivePeriod * 1000, keepAlivePeriod * 1000);
            }
            return ack[1];
        }

        public ushort Subscribe(string[] topics, byte[] qosLevels)
        {
            var body = new List<byte>();
            ushort id = ++packetId;
            body.Add((byte)(id >> 8));
            body.Add((byte)id);
            for (int i = 0; i < topics.Length; i++)
            {
                body.AddRange(Str(topics[i]));
                body.Add(qosLevels[i]);
            }
            Send(0x82, body);
            return id;
        }

        public void Disconnect()
        {
            closing = true;
            Try(() => Send(0xE0, new List<byte>()));
            Close();
        }

        private void Receive()
        {
            try
            {
                while (true)
                {
                    int header = stream.ReadByte();
                    if (header < 0) break;
                    byte[] body = Read(ReadLength());
                    if ((header & 0xF0) != 0x30) continue;
                    int qos = (header >> 1) & 3;
                    int topicLength = (body[0] << 8) | body[1];
                    string topic = Encoding.UTF8.GetString(body, 2, topicLength);
                    int offset = 2 + topicLength;
                    if (qos > 0)
                    {
                        Send(0x40, new List<byte> { body[offset], body[offset + 1] });
                        offset += 2;
                    }
                    var message = new byte[body.Length - offset];
                    Array.Copy(body, offset, message, 0, message.Length);
                    MqttMsgPublishReceived?.Invoke(this, new MqttMsgPublishEventArgs(topic, message, (byte)qos));
                }
            }
            catch (Exception) { }
            Close();
            if (!closing) ConnectionClosed?.Invoke(this, EventArgs.Empty);
        }

        private void Close()
        {
            IsConnected = false;
            ping?.Dispose();
            tcp?.Close();
        }

        private void Send(byte header, List<byte> body)
        {
            var packet = new List<byte> { header };
            int length = body.Count;
            do
            {
                byte b = (byte)(length % 128);
                length /= 128;
                packet.Add(length > 0 ? (byte)(b | 0x80) : b);
            } while (length > 0);
            packet.AddRange(body);
            lock (writeLock)
                stream.Write(packet.ToArray(), 0, packet.Count);
        }

        private int ReadLength()
        {
            int length = 0, multiplier = 1, b;
            do
            {
                b = stream.ReadByte();
                if (b < 0) throw new IOException("MQTT connection closed");
                length += (b & 0x7F) * multiplier;
                multiplier *= 128;
            } while ((b & 0x80) != 0);
            return length;
        }

        private byte[] Read(int count)
        {
            var buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0) throw new IOException("MQTT connection closed");
                read += n;
            }
            return buffer;
        }

        private static IEnumerable<byte> Str(string s)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(s);
            var result = new List<byte> { (byte)(bytes.Length >> 8), (byte)bytes.Length };
            result.AddRange(bytes);
            return result;
        }

        private static void Try(Action action)
        {
            try { action(); } catch (Exception) { }
        }
    }
}

namespace uPLibrary.Networking.M2Mqtt.Messages
{
    public class MqttMsgPublishEventArgs : EventArgs
    {
        public MqttMsgPublishEventArgs(string topic, byte[] message, byte qosLevel)
        {
            Topic = topic;
            Message = message;
            QosLevel = qosLevel;
        }

        public string Topic { get; }
        public byte[] Message { get; }
        public byte QosLevel { get; }
    }
}
