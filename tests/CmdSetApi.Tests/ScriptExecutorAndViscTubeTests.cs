/*
 * Runs the script-executor and viscosity-tube-controller command APIs over both serial and Nabto
 * links, using the same pattern as the other job tests. Each test registers canned replies per
 * instruction number in Board.Replies and builds the API for the chosen link. It then checks the
 * outgoing arguments with AssertSent and the decoded response fields, including bit-flag words and
 * text values. Each test ends with a command that has no reply and must be refused.
 */
using Xunit;
using Script = CmdSetApi.ScriptExecutor;
using Tube = CmdSetApi.ViscTubeController;

namespace CmdSetApi.Tests
{
    public class ScriptExecutorAndViscTubeTests : JobTests
    {
        public ScriptExecutorAndViscTubeTests(BoardsFixture fixture) : base(fixture)
        {
        }

        [Theory]
        [InlineData("serial")]
        [InlineData("nabto")]
        public void ScriptExecutorCommands(string link)
        {
            Use(link);
            // These instructions return nothing, so an empty reply stands for success.
            foreach (int instruction in new[] { 1, 2, 30, 16, 1037 })
            {
                Board.Replies[instruction] = new string[0];
            }
            // Status word 6 (binary 110) is expected to leave Zero clear and set Cond and Error.
            // The last value, 3, is the current label number.
            Board.Replies[4] = new[] { "1024", "6", "3" };
            // The variables come back as the same text, with no conversion.
            Board.Replies[26] = new[] { "0A0B0C" };
            Board.Replies[1036] = new[] { "main" };
            Board.Replies[1038] = new[] { "4" };
            ScriptExecutorCmdSetApi api = IsSerial ? new ScriptExecutorCmdSetApi(FinalAddress, BoardType, F.Serial) : new ScriptExecutorCmdSetApi(FinalAddress, SourceAddress, F.Nabto);
            string errorMsg;

            Assert.True(api.loadc(1, -100, out errorMsg), errorMsg);
            AssertSent(1, "1", "-100");
            Assert.True(api.add(1, 2, out errorMsg), errorMsg);
            AssertSent(2, "1", "2");
            Assert.True(api.jmp(40, out errorMsg), errorMsg);
            AssertSent(30, "40");
            Assert.True(api.call(4, Script.paramLengthEnum.PARAMLENGTH_U16, 2, out errorMsg), errorMsg);
            // PARAMLENGTH_U16 goes out as 2, between the target 4 and the count 2.
            AssertSent(16, "4", "2", "2");

            Script.GetStatusResp status;
            Assert.True(api.GetStatus(out status, out errorMsg), errorMsg);
            Assert.Equal(1024u, status.ProgramCounter);
            Assert.Equal(new[] { false, true, true }, new[] { status.StatusRegister.Zero, status.StatusRegister.Cond, status.StatusRegister.Error });
            Assert.Equal(3, status.CurrLabelNum);

            Script.GetVarsResp vars;
            Assert.True(api.GetVars(out vars, out errorMsg), errorMsg);
            Assert.Equal("0A0B0C", vars.Vars);

            // Over serial the label travels hex-encoded; over Nabto a quote or backslash in it
            // reaches the board as the same text.
            Assert.True(api.SetLabel(3, "m\"a\\in", out errorMsg), errorMsg);
            // On serial each character becomes its byte in hex, so m, quote, a, backslash, i, n
            // gives 6D 22 61 5C 69 6E.
            AssertSent(1037, "3", IsSerial ? "6D22615C696E" : "m\"a\\in");
            Script.GetLabelResp label;
            Assert.True(api.GetLabel(3, out label, out errorMsg), errorMsg);
            AssertSent(1036, "3");
            // GetLabel returns the board's reply text, main, not the label sent earlier with
            // SetLabel.
            Assert.Equal("main", label.rLabelText);
            Script.GetNumLabelsResp labels;
            Assert.True(api.GetNumLabels(out labels, out errorMsg), errorMsg);
            Assert.Equal(4, labels.numlabels);

            AssertRefused(api.ret(out errorMsg), errorMsg);
        }

        [Theory]
        [InlineData("serial")]
        [InlineData("nabto")]
        public void TubeControllerCommands(string link)
        {
            Use(link);
            // The four values fill BoardType, BoardRev, BoardFWVersion and BoardSN in that order.
            Board.Replies[0] = new[] { "21", "2", "310", "9001" };
            // After CurrentCmd come five sensor words, one bit per sensor with sensor 0 in the
            // lowest bit. For example, 5 (binary 0101) marks sensors 0 and 2 covered, 10 (1010)
            // marks sensors 1 and 3 open, and 12 (1100) enables sensors 2 and 3. LastEfflux is
            // last.
            Board.Replies[4] = new[] { "16386", "5", "10", "1", "15", "12", "48000" };
            // The values are grouped per sensor as current, volt and power, for sensors 0 to 3.
            Board.Replies[5] = new[] { "11", "12", "13", "21", "22", "23", "31", "32", "33", "41", "42", "43" };
            Board.Replies[0x4003] = new[] { "500", "510", "520", "530" };
            Board.Replies[0x4001] = new string[0];
            ViscTubeControllerCmdSetApi api = IsSerial ? new ViscTubeControllerCmdSetApi(FinalAddress, BoardType, F.Serial) : new ViscTubeControllerCmdSetApi(FinalAddress, SourceAddress, F.Nabto);
            string errorMsg;

            Tube.GetBoardInfoResp info;
            Assert.True(api.GetBoardInfo(out info, out errorMsg), errorMsg);
            Assert.Equal(new[] { 21, 2, 310, 9001 }, new[] { info.BoardType, info.BoardRev, info.BoardFWVersion, info.BoardSN });

            Tube.GetStatusResp status;
            Assert.True(api.GetStatus(out status, out errorMsg), errorMsg);
            Assert.Equal(new[] { 16386u, 48000u }, new[] { status.CurrentCmd, status.LastEfflux });
            Assert.Equal(new[] { true, false, true, false }, new[] { status.SensorsCovered.Sen0Cov, status.SensorsCovered.Sen1Cov, status.SensorsCovered.Sen2Cov, status.SensorsCovered.Sen3Cov });
            Assert.Equal(new[] { false, true, false, true }, new[] { status.SensorsOpen.Sen0Open, status.SensorsOpen.Sen1Open, status.SensorsOpen.Sen2Open, status.SensorsOpen.Sen3Open });
            Assert.Equal(new[] { true, false, false, false }, new[] { status.SensorsShorted.Sen0Short, status.SensorsShorted.Sen1Short, status.SensorsShorted.Sen2Short, status.SensorsShorted.Sen3Short });
            Assert.Equal(new[] { true, true, true, true }, new[] { status.SensorsLearned.Sen0Learn, status.SensorsLearned.Sen1Learn, status.SensorsLearned.Sen2Learn, status.SensorsLearned.Sen3Learn });
            Assert.Equal(new[] { false, false, true, true }, new[] { status.SensorsEnabled.Sen0Ena, status.SensorsEnabled.Sen1Ena, status.SensorsEnabled.Sen2Ena, status.SensorsEnabled.Sen3Ena });

            Tube.GetDetailedStatusResp detailed;
            Assert.True(api.GetDetailedStatus(out detailed, out errorMsg), errorMsg);
            Assert.Equal(new[] { 11, 12, 13, 21, 22, 23, 31, 32, 33, 41, 42, 43 },
                new[] { detailed.Sensor0Current, detailed.Sensor0Volt, detailed.Sensor0Power, detailed.Sensor1Current, detailed.Sensor1Volt, detailed.Sensor1Power,
                    detailed.Sensor2Current, detailed.Sensor2Volt, detailed.Sensor2Power, detailed.Sensor3Current, detailed.Sensor3Volt, detailed.Sensor3Power });

            Tube.ApplyTripDeltaResp trips;
            Assert.True(api.ApplyTripDelta(-20, out trips, out errorMsg), errorMsg);
            // The negative delta travels as signed text.
            AssertSent(0x4003, "-20");
            Assert.Equal(new[] { 500, 510, 520, 530 }, new[] { trips.Sensor0AbsTrip, trips.Sensor1AbsTrip, trips.Sensor2AbsTrip, trips.Sensor3AbsTrip });

            Assert.True(api.TrainTubeSensors(75, out errorMsg), errorMsg);
            AssertSent(0x4001, "75");

            // The algorithm number is given as a cast integer, and its instruction has no
            // registered reply.
            AssertRefused(api.StartTiming((Tube.sensorAlgoNumEnum)1, out errorMsg), errorMsg);
        }
    }
}
