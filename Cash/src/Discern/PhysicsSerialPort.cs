namespace Cash.Discern
{
    /// <summary>
    /// RS232识别：the amount comes from the till's customer-display line on a physical COM port (DiscernInfo.SerialPortInfo);
    /// it is read, parsed and passed on to the customer display exactly as the virtual port's.
    /// </summary>
    public class PhysicsSerialPort : VirtualSerialPort
    {
    }
}
