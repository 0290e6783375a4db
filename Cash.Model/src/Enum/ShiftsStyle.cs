/*
 * Handover view: collection or pre-auth, each as statistics or detail.
 */
using System;

namespace Cash.Model.Enum
{
    public enum ShiftsStyle
    {
        CollectStatistics = 0,
        CollectDetail =1,
        PreStatistics = 2,
        PreDetail =3
    }
}
