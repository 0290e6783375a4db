using System;
using System.Runtime.InteropServices;

namespace hhdspmcLib
{
    /// <summary>OnWrite Delegate</summary>
    [TypeIdentifier("dd962786-3734-4be3-b375-5e6f3fd37e37", "hhdspmcLib._IMonitoringEvents_OnWriteEventHandler")]
    public delegate void _IMonitoringEvents_OnWriteEventHandler([In] DateTime time, [In] Array array);
}
