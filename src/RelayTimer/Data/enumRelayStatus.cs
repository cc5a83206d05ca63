namespace RelayTimer.Data
{
    /// <summary>
    /// On or off state of one relay.
    /// </summary>
    public enum enumRelayStatus
    {
        RelayOff,
        RelayOn
    }
}
