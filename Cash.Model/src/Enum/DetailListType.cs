/*
 * Numbers three detail list kinds from 1 to 3.
 */
using System;

namespace Cash.Model.Enum
{
    public enum DetailListType
    {
        ///交易
        Transaction = 1,
        ///预授权
        Pre = 2,
        ///统计
        Summary =3
    }
}
