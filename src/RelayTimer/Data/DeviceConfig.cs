namespace RelayTimer.Data
{
    /// <summary>
    /// Settings of the relay board, saved as part of the Configuration.
    /// </summary>
    public class DeviceConfig
    {
    }
}
