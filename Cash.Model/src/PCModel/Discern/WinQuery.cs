/*
 * Holds a window handle, its DiscernWindowInfo and an integer number.
 */
using System;

namespace Cash.Model.PCModel.Discern
{
    ///<summary> 解析查询结果 </summary>
    public class WinQuery
    {
        public IntPtr intPtr;
        public DiscernWindowInfo Info;
        public int number;
    }
}
