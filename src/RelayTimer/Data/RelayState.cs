namespace RelayTimer.Data
{
    /// <summary>
    /// Current status of a relay. A new relay is off.
    /// </summary>
    public class RelayState
    {
        public enumRelayStatus RelayStatus = enumRelayStatus.RelayOff;
    }
}
