/*
 * Three button kinds: pay print, query print and automatic amount recognition.
 */
using System;

namespace Cash.Model.Enum
{
    public enum BtnStyle
    {
        PayPrint = 1,
        QueryPrint = 2,
        AutomaticallyIdentifyAmount = 3
    }
}
