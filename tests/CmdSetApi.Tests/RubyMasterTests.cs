/*
 * Checks the RubyMaster and RubyMaster daughter-board command sets on both links. The Master and
 * Daughter aliases keep their identically named response types, such as GetStatusResp, apart.
 * Replies cover signed and unsigned numbers, flag words, embedded text and a 20-field result
 * record. Requests check that enum, numeric and text arguments go out in declared order, with text
 * length-prefixed and hex-encoded over serial.
 */
using System.Linq;
using Xunit;
using Daughter = CmdSetApi.RubyMasterDaughterBoard;
using Master = CmdSetApi.RubyMaster;

namespace CmdSetApi.Tests
{
    public class RubyMasterTests : JobTests
    {
        public RubyMasterTests(BoardsFixture fixture) : base(fixture)
        {
        }

        [Theory]
        [InlineData("serial")]
        [InlineData("nabto")]
        public void MasterCommands(string link)
        {
            Use(link);
            // Serial carries the error and status words in hexadecimal, Nabto in decimal.
            Board.Replies[4] = new[] { "86400", IsSerial ? "401" : "1025", IsSerial ? "1005" : "4101", "129",
                "-350", "120", "900", "301", "44", "55", "2", "3", "4", "5", "6", "77" };
            // Reply order is ToolType 2, StressConstant 1000, StrainConstant 2000, ToolWeight 150,
            // ToolGap 3000, InertiaCorrection 40, so the signed weight sits between unsigned
            // constants.
            Board.Replies[4940] = new[] { "2", "1000", "2000", "150", "3000", "40" };
            Board.Replies[4954] = new[] { "77" };
            // Of the eighteen fields, 11 (binary 1011) is the option byte, giving Forceload,
            // Forcezero and Stoponfail set and StrainStress and Forceclean clear. The test
            // temperature list is embedded text, and 10, 5 and 4 are the unsigned frequency, dwell
            // and integral times.
            Board.Replies[4956] = new[] { "1", "2", "11", "-5", "120", Text("150 170"), "3", "60", "30", "1000", "900", "12", "10", "5", "4", "160", "7", "8" };
            Board.Replies[4961] = new[] { "1700000000", "3", Text("notes here"), Text("S-1"), Text("Ann"), "1700000100" };
            Board.Replies[6] = new[] { Text("Load sample"), Text("OK"), Text("Cancel"), Text("Retry"), Text("Skip") };
            // Replies 1 to 20 make every result field equal its position in the reply, so the two
            // assertions below check field order across signed and unsigned fields.
            Board.Replies[4955] = Enumerable.Range(0, 20).Select(i => (i + 1).ToString()).ToArray();
            RubyMasterCmdSetApi api = IsSerial ? new RubyMasterCmdSetApi(FinalAddress, BoardType, F.Serial) : new RubyMasterCmdSetApi(FinalAddress, SourceAddress, F.Nabto);
            string errorMsg;

            Master.GetStatusResp status;
            Assert.True(api.GetStatus(out status, out errorMsg), errorMsg);
            Assert.Equal(86400u, status.Time);
            Assert.Equal(new[] { true, false, false, true, false }, new[] { status.ErrorBits.Sdcardnotpresent, status.ErrorBits.Touch, status.ErrorBits.Rservo, status.ErrorBits.Rdaughter, status.ErrorBits.Centralbus });
            Assert.Equal(new[] { true, false, true, false, true, false }, new[] { status.StatusBits.Abort, status.StatusBits.Sampleloaded, status.StatusBits.Ready, status.StatusBits.Printready, status.StatusBits.Testrunning, status.StatusBits.Globalloaded });
            Assert.Equal(new[] { true, false, true, false }, new[] { status.InterpStat.AdcOverflow, status.InterpStat.AdcUnderflow, status.InterpStat.ExcessiveAbOutputLag, status.InterpStat.OnewireInterfaceTimeout });
            Assert.Equal(new[] { -350, 120, 900, 301, 44, 55, 2, 3, 4, 5 },
                new[] { status.InterpPos, status.ComparPos, status.NormalForce, status.MotorTemp, status.Strain, status.Stress, status.ToolType, status.TestEnum, status.TestSeq, status.MeasurementNum });
            Assert.Equal(new[] { 6u, 77u }, new[] { status.SubResultNum, status.testId });

            Master.GetToolParametersResp tool;
            Assert.True(api.GetToolParameters((Master.ToolTypeEnum)2, out tool, out errorMsg), errorMsg);
            AssertSent(4940, "2");
            Assert.Equal(new[] { 2, 150 }, new[] { tool.ToolType, tool.ToolWeight });
            Assert.Equal(new[] { 1000u, 2000u, 3000u, 40u }, new[] { tool.StressConstant, tool.StrainConstant, tool.ToolGap, tool.InertiaCorrection });

            Master.T315Resp test;
            // Enum cast 1 goes out as "1"; the four text arguments include a backslash and quotes,
            // which must arrive unchanged over Nabto.
            Assert.True(api.T315((Master.ToolTypeEnum)1, 11, 100, 120, "150 170", 2, 60, 30, 1000, 900, 12, 10, 5, 4, 160, 7, "S\\1", "Ann", "\"ok\"", out test, out errorMsg), errorMsg);
            // Serial lengths count hex digits: "150 170" has 7 characters so 14, S\1 and Ann have
            // 3 so 6, and the quoted ok has 4 so 8.
            string[] texts = IsSerial ? new[] { "14 31353020313730", "6 535C31", "6 416E6E", "8 226F6B22" } : new[] { "150 170", "S\\1", "Ann", "\"ok\"" };
            AssertSent(4954, "1", "11", "100", "120", texts[0], "2", "60", "30", "1000", "900", "12", "10", "5", "4", "160", "7", texts[1], texts[2], texts[3]);
            // T315's reply is only the test id, 77, the same id the following queries send.
            Assert.Equal(77u, test.testId);

            Master.GetT315ParametersResp parameters;
            Assert.True(api.GetT315Parameters(77, out parameters, out errorMsg), errorMsg);
            AssertSent(4956, "77");
            Assert.Equal(new[] { 1, 2, -5, 120, 3, 60, 30, 1000, 900, 12, 160, 7, 8 },
                new[] { parameters.ResultStatus, parameters.ToolType, parameters.LoadTemp, parameters.CleanTemp, parameters.TempTolerance, parameters.tempEquilTime, parameters.TempDelayTime,
                    parameters.TrimGap, parameters.TestGap, parameters.Target, parameters.PassFailTemp, parameters.Mod_Sin_Comparison, parameters.MeasurementNum });
            Assert.Equal(new[] { 10u, 5u, 4u }, new[] { parameters.resultFreq, parameters.DwellTime, parameters.IntegralTime });
            Assert.Equal("150 170", parameters.TestTempList);
            Assert.Equal(new[] { true, true, false, true, false },
                new[] { parameters.OptionByte.Forceload, parameters.OptionByte.Forcezero, parameters.OptionByte.StrainStress, parameters.OptionByte.Stoponfail, parameters.OptionByte.Forceclean });

            Master.GetTestMetaDataResp meta;
            Assert.True(api.GetTestMetaData(77, out meta, out errorMsg), errorMsg);
            Assert.Equal(new[] { 1700000000u, 1700000100u }, new[] { meta.DateTime, meta.SampleLoadTime });
            Assert.Equal(3, meta.TestEnum);
            Assert.Equal(new[] { "notes here", "S-1", "Ann" }, new[] { meta.rTestNotes, meta.rSampleID, meta.Operator });

            Master.GetUserPromptMessageResp prompt;
            Assert.True(api.GetUserPromptMessage(out prompt, out errorMsg), errorMsg);
            Assert.Equal(new[] { "Load sample", "OK", "Cancel", "Retry", "Skip" },
                new[] { prompt.rPromptMessage, prompt.rPromptResp1, prompt.rPromptResp2, prompt.rPromptResp3, prompt.rPromptResp4 });

            Master.GetTestResultResp result;
            Assert.True(api.GetTestResult(77, 1, 2, out result, out errorMsg), errorMsg);
            AssertSent(4955, "77", "1", "2");
            Assert.Equal(new[] { 1, 2, 8, 9, 15, 16, 17, 19, 20 },
                new[] { result.TestEnum, result.ResultStatus, result.resultModSin, result.resultMod_Sin, result.resultStrain, result.resultStress, result.resultTemp, result.MeasurementNum, result.Mod_Sin_Comparison });
            Assert.Equal(new[] { 3u, 4u, 5u, 6u, 7u, 10u, 11u, 12u, 13u, 14u, 18u },
                new[] { result.DateTime, result.resultFreq, result.resultGp, result.resultGpp, result.resultModulus, result.resultGap, result.resultNormalForce, result.resultPhase, result.resultRawPhase, result.ShearRate, result.Viscosity });

            // Stop's command has no reply set, so it must be refused.
            AssertRefused(api.Stop(out errorMsg), errorMsg);
        }

        [Theory]
        [InlineData("serial")]
        [InlineData("nabto")]
        public void DaughterBoardCommands(string link)
        {
            Use(link);
            // Amplitude and gTorque are read as signed and Freq and OscillationCount as unsigned,
            // from reply positions one, four, two and three.
            Board.Replies[0x4] = new[] { "-1200", "50", "31000", "-450" };
            // GetSavedTorque returns a start time and the samples as one embedded text string,
            // read back with its spaces intact.
            Board.Replies[0x753] = new[] { "5000", Text("12 14 11") };
            Board.Replies[0x64] = new string[0];
            RubyMasterDaughterBoardCmdSetApi api = IsSerial ? new RubyMasterDaughterBoardCmdSetApi(FinalAddress, BoardType, F.Serial) : new RubyMasterDaughterBoardCmdSetApi(FinalAddress, SourceAddress, F.Nabto);
            string errorMsg;

            Daughter.GetStatusResp status;
            Assert.True(api.GetStatus(out status, out errorMsg), errorMsg);
            Assert.Equal(new[] { -1200, -450 }, new[] { status.Amplitude, status.gTorque });
            Assert.Equal(new[] { 50u, 31000u }, new[] { status.Freq, status.OscillationCount });

            Daughter.GetSavedTorqueResp torque;
            Assert.True(api.GetSavedTorque(3, out torque, out errorMsg), errorMsg);
            AssertSent(0x753, "3");
            Assert.Equal(5000u, torque.StartingTime);
            Assert.Equal("12 14 11", torque.Samples);

            // The negative first argument goes out with its sign as "-300".
            Assert.True(api.SetMotor(-300, 25, out errorMsg), errorMsg);
            AssertSent(0x64, "-300", "25");

            // Brake has no reply set, so it must be refused.
            AssertRefused(api.Brake(out errorMsg), errorMsg);
        }
    }
}
