/*
 * Tests the relay data: switching relays singly and all together, inversion, the auto-mode flag,
 * clearing, copying override settings, the byte pattern of the bank, and an XML round trip of a
 * whole Configuration. StatusOf reads one relay's status through the bank indexer. The tests treat
 * the indexer as zero-based, with the index equal to the relay's Id.
 */
using System.IO;
using System.Xml.Serialization;
using RelayTimer.Data;
using Xunit;

namespace RelayTimer.Tests
{
    public class DataTests
    {
        static enumRelayStatus StatusOf(RelayBank bank, int id)
        {
            return bank[id].Status.RelayStatus;
        }

        [Fact]
        public void TurnsOneRelayAndAllRelaysOnAndOff()
        {
            RelayBank bank = new RelayBank();
            bank.TurnOnRelay(2);
            Assert.Equal(enumRelayStatus.RelayOn, StatusOf(bank, 2));
            // Turning on one relay leaves its neighbours off.
            Assert.Equal(enumRelayStatus.RelayOff, StatusOf(bank, 3));
            bank.TurnOffRelay(2);
            Assert.Equal(enumRelayStatus.RelayOff, StatusOf(bank, 2));

            bank.TurnAllRelayOn();
            // Assert.All checks every element of Relays, so each relay must follow the bulk call.
            Assert.All(bank.Relays, r => Assert.Equal(enumRelayStatus.RelayOn, r.Status.RelayStatus));
            bank.TurnAllRelayOff();
            Assert.All(bank.Relays, r => Assert.Equal(enumRelayStatus.RelayOff, r.Status.RelayStatus));
        }

        [Fact]
        public void InvertFlipsEveryRelay()
        {
            RelayBank bank = new RelayBank();
            bank.TurnOnRelay(0);
            // Relay 0 was on and relay 7 off; after inversion relay 0 is off and relay 7 is on.
            bank.InvertRelays();
            Assert.Equal(enumRelayStatus.RelayOff, StatusOf(bank, 0));
            Assert.Equal(enumRelayStatus.RelayOn, StatusOf(bank, 7));
        }

        [Fact]
        public void ManualSwitchLeavesAutoModeUntilSetBack()
        {
            RelayBank bank = new RelayBank();
            Assert.True(bank[1].IsAutoMode);
            bank.TurnOnRelay(1);
            Assert.False(bank[1].IsAutoMode);
            // SetToAutoMode only restores the flag; the status set by hand stays on.
            bank.SetToAutoMode();
            Assert.True(bank[1].IsAutoMode);
            Assert.Equal(enumRelayStatus.RelayOn, StatusOf(bank, 1));
        }

        [Fact]
        public void ClearResetsSettingsButKeepsIdAndName()
        {
            RelayBank bank = new RelayBank();
            bank.TurnOnRelay(4);
            bank.Clear();
            Assert.Equal(enumRelayStatus.RelayOff, StatusOf(bank, 4));
            Assert.True(bank[4].IsAutoMode);
            Assert.Equal(4, bank[4].Id);
            // Names are one-based, so index 4 is named Relay 5, and Clear keeps it.
            Assert.Equal("Relay 5", bank[4].Name);
        }

        [Fact]
        public void EachRelayGetsItsOwnCopyOfTheOverrideSetting()
        {
            RelayBank bank = new RelayBank();
            OverrideSetting setting = new OverrideSetting();
            bank.ApplyOverrideSettingToAllRelays(setting);
            Assert.NotNull(bank[0].OverrideSetting);
            // The bank stores copies, not the passed object, and a separate copy for each relay,
            // so changing one relay's setting leaves the others alone.
            Assert.NotSame(setting, bank[0].OverrideSetting);
            Assert.NotSame(bank[0].OverrideSetting, bank[1].OverrideSetting);
        }

        [Fact]
        public void PatternIsReadFromAndWrittenToTheBank()
        {
            Configuration config = new Configuration();
            config.RelayBank.TurnOnRelay(1);
            config.RelayBank.TurnOnRelay(3);
            // Relay index i maps to bit i, lowest first. Relays 1 and 3 give binary 00001010 =
            // 0x0A; inverting all eight gives 11110101 = 0xF5.
            Assert.Equal(0x0A, config.RelayBank.GetRelayPattern().Pattern);
            config.RelayBank.InvertRelays();
            Assert.Equal(0xF5, config.RelayBank.GetRelayPattern().Pattern);

            RelayPattern ptn = new RelayPattern();
            // 0x81 is binary 10000001, bits 0 and 7, so relays 0 and 7 turn on and relay 1 turns
            // off.
            ptn.Pattern = 0x81;
            config.RelayBank.SetRelayPattern(ptn);
            Assert.Equal(enumRelayStatus.RelayOn, StatusOf(config.RelayBank, 0));
            Assert.Equal(enumRelayStatus.RelayOff, StatusOf(config.RelayBank, 1));
            Assert.Equal(enumRelayStatus.RelayOn, StatusOf(config.RelayBank, 7));
        }

        [Fact]
        public void NewConfigurationHasAllPartsAndSurvivesXmlRoundTrip()
        {
            Configuration config = new Configuration();
            Assert.NotNull(config.DeviceConfig);
            Assert.NotNull(config.WebServerConfig);
            // RelaysCount sets the length of Relays, and the names follow the index.
            Assert.Equal(RelayBank.RelaysCount, config.RelayBank.Relays.Length);
            for (int i = 0; i < RelayBank.RelaysCount; i++)
                Assert.Equal("Relay " + (i + 1), config.RelayBank[i].Name);

            config.RelayBank.TurnOnRelay(6);
            config.RelayBank[6].Name = "Pump";
            XmlSerializer serializer = new XmlSerializer(typeof(Configuration));
            StringWriter text = new StringWriter();
            // The bank is written to a string and read back, so relay 6's new name and on state
            // must survive serialization. Relay 5 shows that no other relay came back on.
            serializer.Serialize(text, config);
            Configuration read = (Configuration)serializer.Deserialize(new StringReader(text.ToString()));

            Assert.Equal(RelayBank.RelaysCount, read.RelayBank.Relays.Length);
            Assert.Equal("Pump", read.RelayBank[6].Name);
            Assert.Equal(enumRelayStatus.RelayOn, StatusOf(read.RelayBank, 6));
            Assert.Equal(enumRelayStatus.RelayOff, StatusOf(read.RelayBank, 5));
        }
    }
}
