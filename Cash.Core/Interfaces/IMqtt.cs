namespace Cash.Interfaces
{
    /// <summary>
    /// 订单推送的消息通道：Init 读参数，Connect 连上并订阅，CloseConnect 断开
    /// </summary>
    public interface IMqtt
    {
        void Init();
        void Connect();
        void CloseConnect();
    }
}
