/*
 * xUnit theories run two command-set APIs over each link named in the theory data, here serial and
 * Nabto. Each test calls Use(link), then fills Board.Replies under the same integer keys that
 * AssertSent checks. It then builds the API with the constructor that IsSerial selects and runs
 * its commands in order. The tests check both the typed reply objects parsed from the canned
 * strings and the arguments each command is recorded as sending. The last call in each test is
 * expected to be refused.
 */
using Xunit;
using BRIRONOR = CmdSetApi.BRIRONOR;
using Sensors = CmdSetApi.BRIRONORSensors;

namespace CmdSetApi.Tests
{
    /// <summary>
    /// The namespace aliases keep types that share a name apart, such as the two GetStatusResp
    /// classes.
    /// </summary>
    public class BRIRONORTests : JobTests
    {
        public BRIRONORTests(BoardsFixture fixture) : base(fixture)
        {
        }

        /// <summary>
        /// Each InlineData row runs the whole sequence once, so identical replies must parse
        /// identically over both links.
        /// </summary>
        [Theory]
        [InlineData("serial")]
        [InlineData("nabto")]
        public void BRIRONORCommands(string link)
        {
            // This call comes first, and IsSerial, read below, decides which API constructor is
            // used.
            Use(link);
            // The fields appear positionally in the assertions below. -120, 35, 2200 and 251
            // become the deflection, force and temperature values; 1002 becomes CurrentCmd; and 3,
            // 7 and 500 become TestState, LegacyCurentLoadItr and LegacyLoadDuration.
            Board.Replies[4] = new[] { "9", "6", "-120", "35", "2200", "251", "1002", "3", "7", "500", "10" };
            Board.Replies[8] = new[] { "410", "3000", "2950", "-15", "13" };
            Board.Replies[10] = new[] { "1024", "-8" };
            // An empty reply serves a command whose result is only checked through the arguments
            // it sent.
            Board.Replies[7] = new string[0];
            Board.Replies[20] = new string[0];
            // The serial constructor takes BoardType as its second argument, and the Nabto
            // constructor takes SourceAddress.
            BRIRONORCmdSetApi api = IsSerial ? new BRIRONORCmdSetApi(FinalAddress, BoardType, F.Serial) : new BRIRONORCmdSetApi(FinalAddress, SourceAddress, F.Nabto);
            string errorMsg;

            BRIRONOR.GetStatusResp status;
            Assert.True(api.GetStatus(out status, out errorMsg), errorMsg);
            Assert.Equal(new[] { true, false, false, true },
                new[] { status.StatusBits.Programming, status.StatusBits.Cbusdebug, status.StatusBits.Expbusdebug, status.StatusBits.Init });
            Assert.Equal(new[] { false, true, true, false },
                new[] { status.ErrorBits.Flashfail, status.ErrorBits.Sensormia, status.ErrorBits.Frontpanelmia, status.ErrorBits.Pidfail });
            Assert.Equal(new[] { -120, 35, 2200, 251, 3, 7, 500 },
                new[] { status.deflectionAbs, status.deflectionRel, status.force, status.temperature, status.TestState, status.LegacyCurentLoadItr, status.LegacyLoadDuration });
            Assert.Equal(1002u, status.CurrentCmd);
            Assert.Equal(new[] { false, true, false, true },
                new[] { status.WDstatus.Centralbus, status.WDstatus.Expbus, status.WDstatus.Datamonger, status.WDstatus.Bbrlegacyresponse });

            BRIRONOR.GetLegacyStatusResp legacy;
            Assert.True(api.GetLegacyStatus(out legacy, out errorMsg), errorMsg);
            Assert.Equal(new[] { 410, 3000, 2950, -15 }, new[] { legacy.LegacyDeflection, legacy.LegacyRawLoad, legacy.LegacyLoad, legacy.LegacyTemperature });
            BRIRONOR.LegacyStatusFlagsBF flags = legacy.LegacyStatusFlags;
            Assert.Equal(new[] { true, false, true, true, false, false, false },
                new[] { flags.RemoteFlag, flags.LoadFlag, flags.CoolEn, flags.HeatEn, flags.AdcStreamEn, flags.AdcOneShot, flags.Rawload });

            BRIRONOR.GetLoadScalingResp scaling;
            Assert.True(api.GetLoadScaling(out scaling, out errorMsg), errorMsg);
            Assert.Equal(new[] { 1024, -8 }, new[] { scaling.LoadGain, scaling.LoadOffset });

            // Sensor index 2 is cast directly to SensorEnum, and AssertSent expects it as "2",
            // followed by the two scaling values in the order they were passed.
            Assert.True(api.SetSensorScaling((BRIRONOR.SensorEnum)2, 1500, -40, out errorMsg), errorMsg);
            AssertSent(7, "2", "1500", "-40");
            Assert.True(api.SetBathTemp(3750, out errorMsg), errorMsg);
            AssertSent(20, "3750");

            AssertRefused(api.SavePID(out errorMsg), errorMsg);
        }

        [Theory]
        [InlineData("serial")]
        [InlineData("nabto")]
        public void SensorsCommands(string link)
        {
            Use(link);
            // The -120, 35, 2200 and 251 fields reappear in the deflection, force and temperature
            // assertions, and 17 reappears as CurrentCmd.
            Board.Replies[4] = new[] { "5", "10", "-120", "35", "2200", "251", "17" };
            Board.Replies[51] = new string[0];
            // These values equal the ones written through key 51, so the get that follows the set
            // reads back 120, 15, 4 and 50 as unsigned values.
            Board.Replies[52] = new[] { "120", "15", "4", "50" };
            // ConvertAdcCountsToTemp takes its result from this single field, which is asserted as
            // -2150 below.
            Board.Replies[16] = new[] { "-2150" };
            Board.Replies[1002] = new string[0];
            BRIRONORSensorsCmdSetApi api = IsSerial ? new BRIRONORSensorsCmdSetApi(FinalAddress, BoardType, F.Serial) : new BRIRONORSensorsCmdSetApi(FinalAddress, SourceAddress, F.Nabto);
            string errorMsg;

            Sensors.GetStatusResp status;
            Assert.True(api.GetStatus(out status, out errorMsg), errorMsg);
            Assert.Equal(new[] { true, false, true }, new[] { status.WatchDogStatus.Expbus, status.WatchDogStatus.Lmp90100, status.WatchDogStatus.Watchdog });
            Assert.Equal(new[] { false, true, false, true }, new[] { status.ErrorBits.Lvdt, status.ErrorBits.Rtd, status.ErrorBits.Loadcell, status.ErrorBits.Eeprom });
            Assert.Equal(new[] { -120, 35, 2200, 251 }, new[] { status.deflectionAbs, status.deflectionRel, status.force, status.temperature });
            Assert.Equal(17u, status.CurrentCmd);

            Assert.True(api.SetPIDValues(120, 15, 4, 50, out errorMsg), errorMsg);
            AssertSent(51, "120", "15", "4", "50");
            Sensors.GetPIDValuesResp pid;
            Assert.True(api.GetPIDValues(out pid, out errorMsg), errorMsg);
            AssertSent(52);
            Assert.Equal(new[] { 120u, 15u, 4u, 50u }, new[] { pid.PGain, pid.IGain, pid.DGain, pid.PIDRate });

            Sensors.ConvertAdcCountsToTempResp converted;
            Assert.True(api.ConvertAdcCountsToTemp(812, out converted, out errorMsg), errorMsg);
            AssertSent(16, "812");
            Assert.Equal(-2150, converted.ConvertedTemp);

            Assert.True(api.EnableDebugOut(Sensors.DebugOutputEnum.DEBUGOUTPUT_RTT, Sensors.DebugLevelEnum.DEBUGLEVEL_WARNING, out errorMsg), errorMsg);
            // This fixes the sent form of DEBUGOUTPUT_RTT as "2" and of DEBUGLEVEL_WARNING as "3".
            AssertSent(1002, "2", "3");

            AssertRefused(api.SetLED(80, out errorMsg), errorMsg);
        }
    }
}
