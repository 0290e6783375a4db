// Stands in for the hhdspmcLib COM library (serial port monitoring, a device driver library).
// Only the types the cashier names are here; they do nothing, since no port is monitored.
namespace Interop.hhdspmcLib
{
    /// <summary>所有的端口监测器</summary>
    public class Monitoring
    {
    }

    /// <summary>具体的端口监测器</summary>
    public class SerialMonitor
    {
    }
}
