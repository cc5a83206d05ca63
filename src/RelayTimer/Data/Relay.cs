namespace RelayTimer.Data
{
    /// <summary>
    /// One relay of the bank. It runs in auto (timer) mode until it is switched by hand.
    /// </summary>
    public class Relay
    {
        public int Id;
        public string Name;
        public RelayState Status = new RelayState();
        public OverrideSetting OverrideSetting = new OverrideSetting();
        public bool IsAutoMode = true;

        public void TurnOnRelayManually()
        {
            Status.RelayStatus = enumRelayStatus.RelayOn;
            IsAutoMode = false;
        }

        public void TurnOffRelayManually()
        {
            Status.RelayStatus = enumRelayStatus.RelayOff;
            IsAutoMode = false;
        }

        public void Invert()
        {
            Status.RelayStatus = Status.RelayStatus == enumRelayStatus.RelayOn ? enumRelayStatus.RelayOff : enumRelayStatus.RelayOn;
        }

        public void SwitchToAutomode()
        {
            IsAutoMode = true;
        }

        /// <summary>
        /// Resets the settings to those of a new relay; Id and Name stay.
        /// </summary>
        public void Clear()
        {
            Status = new RelayState();
            OverrideSetting = new OverrideSetting();
            IsAutoMode = true;
        }
    }
}
