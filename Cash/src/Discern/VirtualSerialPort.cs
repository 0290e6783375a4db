/*
 * Reads text from a configured serial input port, extracts a money amount from it, and raises
 * OnSuccess with that amount. It can also forward the raw text to a second port. Start loads the
 * settings through DiscernBLL, stops if the input settings are unusable, and calls Stop to release
 * earlier ports. It then opens the input port, plus the output port when its name contains "com".
 * Incoming data is handled on the SerialPort event thread. Suspend and Restore only toggle a flag
 * that makes incoming data be ignored, while Stop detaches the handler and closes and discards
 * both ports.
 */
using System;
using Cash.Common.Global;
using Cash.LogManager;
using Cash.Model.PCModel;
using System.IO.Ports;
using System.Threading;
using Cash.Core.Database.BLL;
using System.Globalization;
using Cash.Common;

namespace Cash.Discern
{

    public class VirtualSerialPort : Discern
    {
        /// <summary>
        /// Both fields are null after Stop. spOut also stays null when the configured output name
        /// does not contain "com".
        /// </summary>
        private SerialPort spInput;
        private SerialPort spOut;

        private DiscernModel DiscernInfo;
        public override event EventHandler OnSuccess;

        /// <summary>
        /// Set by Suspend, cleared by Start and Restore, and read only at the top of
        /// CommDataReceived.
        /// </summary>
        private bool suspend;

        public override void Start()
        {
            suspend = false;
            DiscernInfo = new DiscernBLL().QueryDiscernInfo();
            // Virtualcheck returns true for unusable settings, so true means give up. This check
            // runs before Stop, so rejected settings leave any previously opened ports running.
            if (Virtualcheck(DiscernInfo.SerialPortInfo))
            {
                Log4NetManager.ErrorLog("虚拟串口开启失败，原因：数据异常", null);
                return;
            }
            //尝试关闭串口
            Stop();
            try
            {
                // Ports are only built when null; the ports closed above were set to null, so a
                // second Start builds and opens them again with the current settings.
                if (spInput == null)
                {
                    spInput = new SerialPort();
                    //设置串口名称
                    spInput.PortName = DiscernInfo.SerialPortInfo.input_port;
                    //设置串口波特率
                    spInput.BaudRate = DiscernInfo.SerialPortInfo.baudrate;
                    //设置串口数据位
                    spInput.DataBits = 8;
                    //设置串口停止位
                    spInput.StopBits = StopBits.One;
                    //设置串口检验校验方式
                    spInput.Parity = Parity.None;
                    //设置传输读取延时
                    spInput.ReadTimeout = 3000;
                    //设置传输写出延时
                    spInput.WriteTimeout = 3000;
                    //设置单次传输数据量
                    spInput.ReceivedBytesThreshold = 1;
                    //注册DataReceived事件
                    spInput.DataReceived += new SerialDataReceivedEventHandler(CommDataReceived);
                    //打开串口
                    spInput.Open();
                }

                if (spOut == null)
                {
                    // The search ignores case and culture, so "COM3" and "com3" both pass. A blank
                    // name or one without "com" leaves spOut unset.
                    CompareInfo compare = CultureInfo.InvariantCulture.CompareInfo;

                    //输出端口名称包含com时创建串口对象
                    if (!string.IsNullOrEmpty(DiscernInfo.SerialPortInfo.output_port) && compare.IndexOf(DiscernInfo.SerialPortInfo.output_port, "com", CompareOptions.IgnoreCase) != -1)
                    {
                        spOut = new SerialPort();
                        //设置串口名称
                        spOut.PortName = DiscernInfo.SerialPortInfo.output_port;
                        //设置串口波特率
                        spOut.BaudRate = DiscernInfo.SerialPortInfo.baudrate;
                        //设置串口数据位
                        spOut.DataBits = 8;
                        //设置串口停止位
                        spOut.StopBits = StopBits.One;
                        //设置串口检验校验方式
                        spOut.Parity = Parity.None;
                        //设置传输读取延时
                        spOut.ReadTimeout = 3000;
                        //设置传输写出延时
                        spOut.WriteTimeout = 3000;
                        // No handler is attached to spOut; only Send uses it, and only for
                        // writing.
                        spOut.Open();
                    }

                }
            }
            catch (Exception Ex)
            {
                // Ports created before the failure stay in their fields. The Stop call at the next
                // Start is what closes and clears them.
                Log4NetManager.ErrorLog("虚拟串口异常", Ex);
                return;
            }
        }

        /// <summary>
        /// Returns true when the settings cannot be used: no port info, an empty input port name,
        /// or a baud rate of zero or less. The output port and its name are not checked here.
        /// </summary>
        private bool Virtualcheck(SerialPortInfo obj)
        {
            if (obj == null)
            {
                return true;
            }
            if (string.IsNullOrEmpty(obj.input_port))
            {
                return true;
            }
            if (obj.baudrate <= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// SerialPort raises this on a secondary thread, not the UI thread, so OnSuccess handlers
        /// run on that thread too.
        /// </summary>
        private void CommDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (suspend)
            {
                return;
            }
            //延时300毫秒
            Thread.Sleep(300);
            // The 300 ms pause before reading lets more of a message arrive, so a message that
            // triggers several events (the threshold is 1 byte) can be read in one go.
            try
            {
                //读取串口缓冲数据
                int n = spInput.BytesToRead;
                // BytesToRead is sampled once; bytes that arrive after this point wait for a later
                // event.
                var buf = new byte[n];
                spInput.Read(buf, 0, n);
                // A multi-byte UTF-8 character split between two reads decodes as replacement
                // characters in both halves.
                string msg = System.Text.Encoding.UTF8.GetString(buf, 0, n);

                Log4NetManager.WriteLog("虚拟串口收到数据" + msg);

                string strMoney = Cash.Common.Discern.AnalysisMoney(msg);
                Log4NetManager.WriteLog("串口数据解析金额为" + strMoney);

                if (!string.IsNullOrEmpty(strMoney))
                {
                    // The amount travels as the event's sender argument, and the event args are
                    // null.
                    OnSuccess?.Invoke(strMoney, null);
                }

                // Forwarding depends only on this global flag, not on whether an amount was found,
                // so unparsed text is forwarded too.
                if (GlobalData.SendSerialPort)
                {
                    Send(msg);
                }

            }
            catch (Exception Ex)
            {
                Log4NetManager.ErrorLog("虚拟串口数据接收错误", Ex);
            }
        }

        private void Send(string msg)
        {
            Log4NetManager.WriteLog("虚拟串口转发数据【" + msg + "】到客显");
            spOut.Write(msg);
            // Anything the output port has received is thrown away after each write.
            spOut.DiscardInBuffer();
        }

        /// <summary>
        /// Each port is detached, closed if open and set to null. A second call therefore does
        /// nothing, and a later Start builds fresh ports.
        /// </summary>
        public override void Stop()
        {
            if (spInput != null)
            {
                spInput.DataReceived -= CommDataReceived;
                if (spInput.IsOpen)
                {
                    spInput.Close();
                }
                spInput = null;
            }
            if (spOut != null)
            {
                spOut.DataReceived -= CommDataReceived;
                if (spOut.IsOpen)
                {
                    spOut.Close();
                }
                spOut= null;
            }
        }


        /// <summary>
        /// Ports stay open while suspended. Bytes that arrive meanwhile stay in the input buffer
        /// and are read together with the next data received after Restore.
        /// </summary>
        public override void Suspend()
        {
            suspend = true;
        }

        public override void Restore()
        {
            suspend = false;
        }
    }
}
