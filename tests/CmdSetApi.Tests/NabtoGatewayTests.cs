/*
 * Checks the Nabto gateway command set on both links, covering bit-field status, numeric and text
 * replies, and outgoing text parameters. The wire form of outgoing text differs by link: plain
 * strings over Nabto, length-prefixed hex over serial.
 */
using CmdSetApi.Nabto;
using Xunit;

namespace CmdSetApi.Tests
{
    public class NabtoGatewayTests : JobTests
    {
        public NabtoGatewayTests(BoardsFixture fixture) : base(fixture)
        {
        }

        [Theory]
        [InlineData("serial")]
        [InlineData("nabto")]
        public void GatewayCommands(string link)
        {
            Use(link);
            // Status word 5, binary 101, sets Networkup and Apscandone but not Apscanrunning;
            // error word 1 sets Cmderror.
            Board.Replies[4] = new[] { "5", "1" };
            Board.Replies[0] = new[] { "12", "3", "105", "4711" };
            // Text replies come back as plain strings, so the address fields read exactly as
            // given.
            Board.Replies[8] = new[] { Text("1"), Text("10.0.0.5"), Text("255.255.255.0"), Text("10.0.0.1") };
            Board.Replies[9] = new[] { Text("gw.appmyproduct.com"), Text("Gateway one") };
            Board.Replies[7] = new string[0];
            Board.Replies[6] = new string[0];
            NabtoCmdSetApi api = IsSerial ? new NabtoCmdSetApi(FinalAddress, BoardType, F.Serial) : new NabtoCmdSetApi(FinalAddress, SourceAddress, F.Nabto);
            string errorMsg;

            GetStatusResp status;
            Assert.True(api.GetStatus(out status, out errorMsg), errorMsg);
            Assert.Equal(new[] { true, false, true, true },
                new[] { status.StatusBits.Networkup, status.StatusBits.Apscanrunning, status.StatusBits.Apscandone, status.ErrorBits.Cmderror });

            GetBoardInfoResp info;
            Assert.True(api.GetBoardInfo(out info, out errorMsg), errorMsg);
            Assert.Equal(new[] { 12, 3, 105, 4711 }, new[] { info.BoardType, info.BoardRev, info.BoardFWVersion, info.BoardSN });

            GetNetworkIPResp ip;
            Assert.True(api.GetNetworkIP(out ip, out errorMsg), errorMsg);
            // rNetworkMode is a string field, so the mode comes back as "1" rather than as an
            // enum.
            Assert.Equal(new[] { "1", "10.0.0.5", "255.255.255.0", "10.0.0.1" }, new[] { ip.rNetworkMode, ip.rNetworkIP, ip.rNetworkMask, ip.rNetworkGateway });

            GetNabtoDeviceIDResp id;
            Assert.True(api.GetNabtoDeviceID(out id, out errorMsg), errorMsg);
            Assert.Equal("gw.appmyproduct.com", id.rNabtoID);
            Assert.Equal("Gateway one", id.rNabtoDeviceName);

            // IPModeEnum value 1 goes out as its number.
            Assert.True(api.SetNetworkIP((IPModeEnum)1, "10.0.0.5", "255.255.255.0", "10.0.0.1", out errorMsg), errorMsg);
            if (IsSerial)
            {
                // Over serial the text travels hex-encoded, with the length of its encoding.
                AssertSent(7, "1", "16 31302E302E302E35", "26 3235352E3235352E3235352E30", "16 31302E302E302E31");
            }
            else
            {
                AssertSent(7, "1", "10.0.0.5", "255.255.255.0", "10.0.0.1");
            }

            // The password holds a quote and a backslash; over Nabto they must arrive unchanged,
            // and over serial its nine characters become 18 hex digits.
            Assert.True(api.ConnectAP("HomeNet", "se\"cret\\1", out errorMsg), errorMsg);
            AssertSent(6, IsSerial ? new[] { "14 486F6D654E6574", "18 736522637265745C31" } : new[] { "HomeNet", "se\"cret\\1" });

            GetCBusVerResp version;
            // No reply is set for GetCBusVer in this test, so it must be refused.
            AssertRefused(api.GetCBusVer(out version, out errorMsg), errorMsg);
        }
    }
}
