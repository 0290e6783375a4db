/*
 * Windows versions 0 to 4; WIN8 is 4, after WIN10, so the numbers do not follow release order.
 */
using System;

namespace Cash.Model.Enum
{
    public enum WinVersion
    {
        XP = 0,
        WIN7 =1,
        WIN7SP1 = 2,
        WIN10 =3,
        WIN8 = 4
    }
}
