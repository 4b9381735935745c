/*
 * Checks the RubyServo command set on both links. It covers a 17-field status reply packed with
 * flag words, and motion and temperature-offset commands whose arguments must go out in order. It
 * also covers force and raw-temperature queries read from canned replies.
 */
using CmdSetApi.RubyServo;
using Xunit;

namespace CmdSetApi.Tests
{
    public class RubyServoTests : JobTests
    {
        public RubyServoTests(BoardsFixture fixture) : base(fixture)
        {
        }

        [Theory]
        [InlineData("serial")]
        [InlineData("nabto")]
        public void ServoCommands(string link)
        {
            Use(link);
            // Serial carries the switch, over-temperature, error and status words in hexadecimal,
            // Nabto in decimal.
            Board.Replies[4100] = new[] { "2500", "2600", "2700", "2800", "3000", "3100", "2", "131", "-500", "20",
                IsSerial ? "48" : "72", "9", IsSerial ? "20000004" : "536870916", "4100", "1", IsSerial ? "a" : "10", "45" };
            // Empty replies acknowledge the move, home and set-offset commands, which return no
            // parameters.
            Board.Replies[20481] = new string[0];
            Board.Replies[20482] = new string[0];
            Board.Replies[36865] = new string[0];
            Board.Replies[4101] = new[] { "1", "3000", "-25" };
            Board.Replies[4108] = new[] { "-120", "500000", "499000" };
            Board.Replies[4110] = new[] { "11", "12", "13", "14", "15" };
            RubyServoCmdSetApi api = IsSerial ? new RubyServoCmdSetApi(FinalAddress, BoardType, F.Serial) : new RubyServoCmdSetApi(FinalAddress, SourceAddress, F.Nabto);
            string errorMsg;

            GetStatusResp status;
            Assert.True(api.GetStatus(150, 1, out status, out errorMsg), errorMsg);
            AssertSent(4100, "150", "1");
            Assert.Equal(new[] { 2500, 2600, 2700, 2800, 3000, 3100, 2, -500, 20, 1, 45 },
                new[] { status.TempAmbient, status.TempBlock, status.TempSample, status.TempClamshell, status.SetPtSample, status.SetPtClamshell,
                    status.LiftPos, status.ZAxisAbsPos, status.ZAxisRelPos, status.SetPtSampleStatus, status.TempETA });
            Assert.Equal(4100u, status.CurrentCmd);
            Assert.Equal(new[] { true, true, false, false, true },
                new[] { status.ZAxisStatus.LeadscrewCaled, status.ZAxisStatus.HasHomed, status.ZAxisStatus.HomeError, status.ZAxisStatus.GapZeroedAtTemp, status.ZAxisStatus.GapStable });
            Assert.Equal(new[] { false, true, false, true, false },
                new[] { status.SwitchInputs.LiftMidSw, status.SwitchInputs.OvenFullyClosed, status.SwitchInputs.OvenOpenRight, status.SwitchInputs.PressureGood, status.SwitchInputs.Extra1 });
            Assert.Equal(new[] { true, false, false, true }, new[] { status.OverTempInputs.Block, status.OverTempInputs.Heatsink1, status.OverTempInputs.Heatsink2, status.OverTempInputs.Oven });
            Assert.Equal(new[] { false, true, false, true, false },
                new[] { status.ErrorFlags.EepromRwFail, status.ErrorFlags.PumpFailure, status.ErrorFlags.SupplyError12v, status.ErrorFlags.ZaxisOvertravel, status.ErrorFlags.ZaxisStalled });
            Assert.Equal(new[] { false, true, false, true, false },
                new[] { status.statbits.OvenPidEn, status.statbits.BlockPidEn, status.statbits.SamplePidEn, status.statbits.AtomCaled, status.statbits.InterpCaled });

            // Enum casts go out as their numbers, ahead of the two numeric arguments.
            Assert.True(api.AxisMove((StageTargetEnum)1, 200, 50, out errorMsg), errorMsg);
            AssertSent(20481, "1", "200", "50");
            Assert.True(api.HomeAxis((StageTargetEnum)2, (DirectionEnum)1, out errorMsg), errorMsg);
            AssertSent(20482, "2", "1");

            // Setting and reading the offset use separate commands, 36865 and 4101;
            // GetTempOffset's reply is canned, so it does not depend on the earlier set.
            Assert.True(api.SetTempOffset(3000, -25, out errorMsg), errorMsg);
            AssertSent(36865, "3000", "-25");
            GetTempOffsetResp offset;
            Assert.True(api.GetTempOffset(3000, out offset, out errorMsg), errorMsg);
            AssertSent(4101, "3000");
            Assert.Equal(new[] { 1, 3000, -25 }, new[] { offset.IsTempCaled, offset.RTargetTemp, offset.SetPtOffsetThou });

            GetNForceInfoResp force;
            // Only the force reading is signed; 500000 and 499000 are read as unsigned times.
            Assert.True(api.GetNForceInfo(out force, out errorMsg), errorMsg);
            Assert.Equal(-120, force.currNForce);
            Assert.Equal(new[] { 500000u, 499000u }, new[] { force.currSysTime, force.lastNForceUpdate });

            GetRawTemperaturesResp raw;
            Assert.True(api.GetRawTemperatures(out raw, out errorMsg), errorMsg);
            // Reply order puts clamshell before sample here, unlike GetStatus, so 13 lands in
            // RawTempClamshell and 14 in RawTempSample.
            Assert.Equal(new[] { 11, 12, 13, 14, 15 }, new[] { raw.RawTempAmbient, raw.RawTempBlock, raw.RawTempClamshell, raw.RawTempSample, raw.LastAppliedSampOffset });

            // ZAxisCal has no reply set, so it must be refused.
            AssertRefused(api.ZAxisCal(out errorMsg), errorMsg);
        }
    }
}
