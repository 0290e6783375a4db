/*
 * Declares a COM-imported event interface with OnChange at dispatch id 1, and a delegate taking a
 * time and byte array.
 */
using System;
using System.Runtime.InteropServices;

namespace Interop.hhdspmcLib
{
    [ComImport, Guid("C5BA9A45-0F61-4BA6-9CCC-7E5959C6DFA9")]
    public interface _ISerialMonitorEvents
    {
        [DispId(1)]
        void OnChange();
    }

    public delegate void _IMonitoringEvents_OnWriteEventHandler([In] DateTime time, [In] byte[] array);
}
