/*
 * Member identified by phone (0), channel user ID (1) or OUT_USER_ID (2).
 */
using System;

namespace Cash.Model.Enum
{
    public enum MemberUserType
    {
        PHONE = 0,
        CHANNEL_USER_ID = 1,
        OUT_USER_ID = 2
    }
}
