using System.Xml.Serialization;

namespace RelayTimer.Data
{
    /// <summary>
    /// This class is for saving relay ON OFF pattern
    /// </summary>
    public class RelayPattern
    {
        /// <summary>
        /// One bit per relay id, set meaning on, enough for the eight relays of a RelayBank. A new
        /// pattern has every relay off.
        /// </summary>
        public byte Pattern = 0x00;

        public enumRelayStatus GetRelayStatus(byte id)
        {
            return ByteLib.GetBit(Pattern, id) == 1 ? enumRelayStatus.RelayOn : enumRelayStatus.RelayOff;
        }

        public void SetRelayStatus(byte id, enumRelayStatus status)
        {
            Pattern = ByteLib.SetBit(Pattern, id, status == enumRelayStatus.RelayOn );
        }

    }
}
