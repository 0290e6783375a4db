/*
 * Numbers activation and setup steps from 1 to 8, skipping 5.
 */
using System;

namespace Cash.Model.Enum
{
    public enum ActivationStyle
    {
        Activation = 1,
        Printer = 2,
        Cashquicken = 3,
        Collection = 4,
        Shortcutkey = 6,
        Other = 7,
        Complete = 8
    }
}
