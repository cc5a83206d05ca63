/*
 * Holds eight Relay objects and applies bulk operations to them by looping over positions 0 to 7.
 * Relay i is created with Id i and the display name "Relay i+1", so Id and array position agree
 * unless the array or an element is replaced through Relays or the indexer. Conversion to and from
 * a RelayPattern maps relay position i to bit number i of the pattern byte.
 */
namespace RelayTimer.Data
{
    /// <summary>
    /// RelayBank class is used for managing a group of eight relay.
    /// </summary>
    public class RelayBank 
    {
        public const int RelaysCount = 8;

        private Relay[] mRelays = new Relay[RelaysCount];
        public Relay[] Relays
        {
            get { return mRelays; }
            set { mRelays = value; }
        }

        public RelayBank()
        {
            for (int i = 0; i < RelaysCount; i++)
            {
                 mRelays[i] = new Relay();
                 mRelays[i].Id = i;
                 mRelays[i].Name = string.Format("Relay {0}", i+1);
            }
        }

        /// <summary>
        /// Clear all the relay settings
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < RelaysCount; i++)
            {
                mRelays[i].Clear();
            }
        }

        /// <summary>
        /// Switch all relays to Auto mode.
        /// </summary>
        public void SetToAutoMode()
        {
            for (int i = 0; i < RelaysCount; i++)
            {
                mRelays[i].SwitchToAutomode();
            }
        }

        /// <summary>
        /// Each relay receives the result of its own Clone call rather than the argument object
        /// itself.
        /// </summary>
        public void ApplyOverrideSettingToAllRelays(OverrideSetting setting)
        {
            for (int i = 0; i < RelaysCount; i++)
            {
                mRelays[i].OverrideSetting = setting.Clone();
            }
        }


        /// <summary>
        /// Looks up by array position, not by Relay.Id. With the default array, positions outside 0
        /// to 7 throw IndexOutOfRangeException.
        /// </summary>
        public Relay this[int id]
        {
            get {
                    return mRelays[id] ;
                }
            set { 
                    mRelays[id] = value; 
                }
        }
        public void TurnAllRelayOff()
        {
            for (int i = 0; i < RelaysCount; i++)
            {
                mRelays[i].TurnOffRelayManually();
            }
        }

        public void TurnAllRelayOn()
        {
            for (int i = 0; i < RelaysCount; i++)
            {
                mRelays[i].TurnOnRelayManually();
            }
        }


        public void TurnOnRelay(int relayId)
        {
            mRelays[relayId].TurnOnRelayManually();
        }

        public void TurnOffRelay(int relayId)
        {
            mRelays[relayId].TurnOffRelayManually();
        }

        /// <summary>
        /// make all relays invert their status.
        /// </summary>
        public void InvertRelays()
        {
            for (int i = 0; i < RelaysCount; i++)
            {
                mRelays[i].Invert();
            }
        }


        public RelayPattern GetRelayPattern()
        {
            RelayPattern ptn = new RelayPattern();
            for (int i = 0; i < RelaysCount; i++)
            {
                ptn.SetRelayStatus((byte)i, mRelays[i].Status.RelayStatus);
            }
            return ptn;
        }

        /// <summary>
        /// Any status other than RelayOn turns the relay off. Both cases go through the manual
        /// on/off path used by TurnOnRelay and TurnOffRelay; for example, a pattern with only bit 3
        /// set turns relay 3 on and the other seven off.
        /// </summary>
        public void SetRelayPattern(RelayPattern ptn)
        {
            for (int i = 0; i < RelaysCount; i++)
            {
                enumRelayStatus status = ptn.GetRelayStatus((byte)i);
                if (status == enumRelayStatus.RelayOn)
                {
                    TurnOnRelay(i);
                }
                else
                {
                    TurnOffRelay(i);
                }
            }
        }
    }
}
