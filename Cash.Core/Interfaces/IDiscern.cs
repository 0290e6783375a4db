namespace Cash.Interfaces
{
    /// <summary>
    /// 一种金额识别方式的设置页：Check 检查输入（不通过时 Msg 为原因），Save 保存
    /// </summary>
    public interface IDiscern
    {
        string Msg { get; }
        bool Check();
        void Save();
    }
}
