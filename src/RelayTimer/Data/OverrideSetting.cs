namespace RelayTimer.Data
{
    /// <summary>
    /// Setting that overrides a relay's timer; RelayBank gives each relay its own copy.
    /// </summary>
    public class OverrideSetting
    {
        public OverrideSetting Clone()
        {
            return (OverrideSetting)MemberwiseClone();
        }
    }
}
