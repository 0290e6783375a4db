/*
 * Plain struct of five private int fields, kept in declaration order.
 */
namespace Cash.ViewModel.Setting.Print
{
    #region 结构体
    public struct OVERLAPPED
    {
        int Internal;
        int InternalHeigh;
        int Offset;
        int OffsetHigh;
        int HEvent;
    }
    #endregion
}
