using System.Xml.Serialization;
using ServerDataLib;




namespace RelayTimer.Data
{
    /// <summary>
    /// Root settings object. Each part is created with defaults, so a new instance never holds a
    /// null part.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// Device Configuration
        /// </summary>
        public DeviceConfig DeviceConfig = new DeviceConfig();
        /// <summary>
        /// Relay Bank with eight relays
        /// </summary>
        public RelayBank RelayBank = new RelayBank();
        /// <summary>
        /// Web Server Configuration
        /// </summary>
        public WebServerConfig WebServerConfig = new WebServerConfig();

    }
}
