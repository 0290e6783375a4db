/*
 * Holds a single server setting, the protocol version, as a string.
 */
namespace Cash.Model.PCModel
{
    public class ServerConfig
    {
        public string ProtocolVersion { get; set; }
    }
    
}
