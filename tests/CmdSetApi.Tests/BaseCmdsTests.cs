/*
 * Exercises the base and front-panel command sets against a board that answers from canned
 * replies. Each test fills Board.Replies, keyed by command number, with the response parameters to
 * return, then calls the API. It checks the parsed response and, through AssertSent, the command
 * number and parameter strings sent. Theories run once per link: IsSerial decides whether the API
 * is built over F.Serial with BoardType or over F.Nabto with SourceAddress.
 */
using CmdSetApi.BaseCmds;
using CmdSetApi.BRIRONORFrontPanel;
using Xunit;

namespace CmdSetApi.Tests
{
    public class BaseCmdsTests : JobTests
    {
        public BaseCmdsTests(BoardsFixture fixture) : base(fixture)
        {
        }

        [Theory]
        [InlineData("serial")]
        [InlineData("nabto")]
        public void BaseCommands(string link)
        {
            Use(link);
            // GetBoardInfo (command 0) reads five parameters; only the product name goes through
            // Text, and it comes back as the bare string asserted below.
            Board.Replies[0] = new[] { "12", "3", "105", "4711", Text("Tube Viscometer") };
            Board.Replies[1] = new[] { "2" };
            Board.Replies[2] = new[] { "400000" };
            Board.Replies[3] = new[] { "25" };
            BaseCmdsCmdSetApi api = IsSerial ? new BaseCmdsCmdSetApi(FinalAddress, BoardType, F.Serial) : new BaseCmdsCmdSetApi(FinalAddress, SourceAddress, F.Nabto);
            string errorMsg;

            GetBoardInfoResp info;
            Assert.True(api.GetBoardInfo(out info, out errorMsg), errorMsg);
            AssertSent(0);
            Assert.Equal(new[] { 12, 3, 105, 4711 }, new[] { info.BoardType, info.BoardRev, info.BoardFWVersion, info.BoardSN });
            Assert.Equal("Tube Viscometer", info.ProductName);

            GetCBusVerResp version;
            Assert.True(api.GetCBusVer(out version, out errorMsg), errorMsg);
            AssertSent(1);
            Assert.Equal(2, version.CBusVersion);

            GetCBusMaxFreqResp frequency;
            Assert.True(api.GetCBusMaxFreq(out frequency, out errorMsg), errorMsg);
            AssertSent(2);
            Assert.Equal(400000u, frequency.CBusMaxFrequency);

            GetCBusMinAckDelayResp delay;
            Assert.True(api.GetCBusMinAckDelay(out delay, out errorMsg), errorMsg);
            AssertSent(3);
            Assert.Equal(25, delay.CBusMinAckDel);

            // An empty array is a reply with no response parameters, which is all ResetCPU
            // expects; BOOTTYPE_IDLE goes out as "1".
            Board.Replies[7] = new string[0];
            Assert.True(api.ResetCPU(BootTypeEnum.BOOTTYPE_IDLE, out errorMsg), errorMsg);
            AssertSent(7, "1");

            // With command 7's reply removed the same call must now fail, so the success above
            // depended on that entry.
            Board.Replies.TryRemove(7, out _);
            AssertRefused(api.ResetCPU(BootTypeEnum.BOOTTYPE_NORMAL, out errorMsg), errorMsg);
        }

        [Fact]
        public void SerialReplyWithAnotherCountIsRefused()
        {
            Use("serial");
            // Both replies carry the wrong count: two where GetBoardInfo reads five, and two where
            // GetCBusVer reads one.
            Board.Replies[0] = new[] { "12", "3" };
            Board.Replies[1] = new[] { "2", "3" };
            var api = new BaseCmdsCmdSetApi(FinalAddress, BoardType, F.Serial);
            string errorMsg;

            GetBoardInfoResp info;
            Assert.False(api.GetBoardInfo(out info, out errorMsg));
            Assert.Equal("Invalid number of response parameters", errorMsg);
            GetCBusVerResp version;
            Assert.False(api.GetCBusVer(out version, out errorMsg));
            // The two commands fail with different messages; this one embeds the raw serial reply
            // line, ending in the two parameters after ACK.
            Assert.Equal("Serial Response Error : $2, 1, ACK, 2, 3", errorMsg);
        }

        [Theory]
        [InlineData("serial")]
        [InlineData("nabto")]
        public void FrontPanelCommands(string link)
        {
            Use(link);
            // Input word 5 is binary 0101, so FlowGood and RemoteSwitchAct are set; output word 10
            // is 1010, so LoadRelay and LocalLed are set; the last four values are the duties and
            // DAC millivolts in reply order.
            Board.Replies[4] = new[] { "5", "10", "300", "400", "1500", "2500" };
            Board.Replies[5] = new string[0];
            Board.Replies[6] = new string[0];
            Board.Replies[7] = new string[0];
            BRIRONORFrontPanelCmdSetApi api = IsSerial ? new BRIRONORFrontPanelCmdSetApi(FinalAddress, BoardType, F.Serial) : new BRIRONORFrontPanelCmdSetApi(FinalAddress, SourceAddress, F.Nabto);
            string errorMsg;

            GetStatusResp status;
            Assert.True(api.GetStatus(out status, out errorMsg), errorMsg);
            Assert.Equal(new[] { true, false, true, false },
                new[] { status.InputStates.FlowGood, status.InputStates.ThermostatGood, status.InputStates.RemoteSwitchAct, status.InputStates.LoadSwitchAct });
            Assert.Equal(new[] { false, true, false, true },
                new[] { status.OutputStates.ZeroRelay, status.OutputStates.LoadRelay, status.OutputStates.RemoteLed, status.OutputStates.LocalLed });
            Assert.Equal(new[] { 300, 400, 1500, 2500 }, new[] { status.CurrCoolDuty, status.CurrHeatDuty, status.CurrDACP8mV, status.CurrDACP9mV });

            Assert.True(api.SetDacOutputVoltage(1200, 3300, out errorMsg), errorMsg);
            AssertSent(5, "1200", "3300");
            Assert.True(api.SetPwmOutputs(40, 60, out errorMsg), errorMsg);
            AssertSent(6, "40", "60");
            // CLOSE goes out as "1", and the cast 3 passes through as its number.
            Assert.True(api.SetLoadlActuation(LocalButtonPressEnum.CLOSE, (LoadActuationValueEnum)3, out errorMsg), errorMsg);
            AssertSent(7, "1", "3");

            // SetRemoteActuation's command has no reply set here, so it must be refused.
            AssertRefused(api.SetRemoteActuation(1, out errorMsg), errorMsg);
        }
    }
}
