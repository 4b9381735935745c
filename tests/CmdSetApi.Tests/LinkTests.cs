/*
 * Tests the two transports directly, below the command-set APIs: NabtoComm for discovery, pairing
 * and sending against the fixture's Nabto boards, and SerialComm over a pseudo-terminal pair with
 * a BoardStandIn on the far end. The Nabto tests show that sending needs a prior PairWithDevice
 * and that a failed send drops the pairing, so calls must go discover, pair, send.
 */
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using Board;
using Xunit;

namespace CmdSetApi.Tests
{
    [Collection("Boards")]
    public class LinkTests
    {
        readonly BoardsFixture F;

        public LinkTests(BoardsFixture fixture)
        {
            F = fixture;
        }

        /// <summary>
        /// Builds a DeviceGenericCmd URL for deviceId whose JSON request has no parameters and
        /// declares one response parameter, CBusVersion; source 1 and final 2 are fixed.
        /// </summary>
        static string GenericCmd(string deviceId, int cmdNum, string cmdName)
        {
            return "nabto://" + deviceId + "/DeviceGenericCmd.json?json={\"request\":{\"sourceAddress\":1, \"finalAddress\":2, \"cmdNum\":" + cmdNum +
                ", \"cmdName\":\"" + cmdName + "\", \"params\": [], \"rParams\": [{\"name\":\"CBusVersion\", \"type\":1, \"isBinary\":0}]}}";
        }

        [Fact]
        public void NabtoLinkFindsBoardsPairsAndSends()
        {
            F.NabtoBoard.Replies[1] = new[] { "3" };
            using (var comm = new NabtoComm(BoardsFixture.InterfacePath))
            {
                DeviceGenericCmdResp resp;
                string errorMsg;
                Assert.False(comm.SendCommand(GenericCmd(BoardsFixture.DeviceId, 1, "GetCBusVer"), out resp, out errorMsg));
                Assert.Equal("Nabto : No device connected.", errorMsg);

                List<NabtoDevice> devices = comm.GetLocalDevices();
                // Results are ordered before comparing, so the test does not depend on the order
                // in which boards are discovered.
                Assert.Equal(new[] { BoardsFixture.DeviceId + " Gateway NabtoGateway", BoardsFixture.OtherDeviceId + " Rheometer RubyMaster" },
                    devices.Select(d => d.device_id + " " + d.device_name + " " + d.device_type).OrderBy(d => d));

                Assert.True(comm.PairWithDevice(BoardsFixture.DeviceId, "Gateway"));
                Assert.True(comm.SendCommand(GenericCmd(BoardsFixture.DeviceId, 1, "GetCBusVer"), out resp, out errorMsg), errorMsg);
                Assert.Equal("GetCBusVer", resp.request.cmdName);
                Assert.Equal(1, resp.response.responseStatus);
                Assert.Equal("CBusVersion", resp.response.responseParameters.Single().Name);
                Assert.Equal("3", resp.response.responseParameters.Single().Value);

                // SendCommandAsync returns nothing to wait on, so the test polls the board's
                // request log up to 100 times at 50 ms, about five seconds.
                comm.SendCommandAsync(GenericCmd(BoardsFixture.DeviceId, 2, "FireAndForget"));
                for (int i = 0; i < 100 && !F.NabtoBoard.Requests.Any(r => r.Contains("FireAndForget")); i++)
                {
                    Thread.Sleep(50);
                }
                Assert.Contains(F.NabtoBoard.Requests, r => r.Contains("FireAndForget"));
            }
        }

        [Fact]
        public void NabtoFailureDropsThePairingAndScanDropsUnlistedBoards()
        {
            // NABTO_LOCAL_DEVICES holds a semicolon-separated device list; it is saved so the
            // finally block can restore it for the other tests sharing the fixture.
            string listed = System.Environment.GetEnvironmentVariable("NABTO_LOCAL_DEVICES");
            using (var comm = new NabtoComm(BoardsFixture.InterfacePath))
            {
                Assert.Equal(2, comm.GetLocalDevices().Count);
                Assert.True(comm.PairWithDevice(BoardsFixture.DeviceId, "Gateway"));

                // The board cannot read this request and closes without answering.
                DeviceGenericCmdResp resp;
                string errorMsg;
                Assert.False(comm.SendCommand("nabto://" + BoardsFixture.DeviceId + "/DeviceGenericCmd.json?json={", out resp, out errorMsg));
                Assert.StartsWith("Nabto : ", errorMsg);
                // The failed send leaves the connection unpaired, so even a well-formed command
                // afterwards reports no device.
                Assert.False(comm.IsPaired);
                Assert.False(comm.SendCommand(GenericCmd(BoardsFixture.DeviceId, 1, "GetCBusVer"), out resp, out errorMsg));
                Assert.Equal("Nabto : No device connected.", errorMsg);

                try
                {
                    // Narrowing the list to its first entry must make a fresh scan drop the second
                    // board it found before.
                    System.Environment.SetEnvironmentVariable("NABTO_LOCAL_DEVICES", listed.Split(';')[0]);
                    Assert.Equal(new[] { BoardsFixture.DeviceId }, comm.GetLocalDevices().Select(d => d.device_id));
                }
                finally
                {
                    System.Environment.SetEnvironmentVariable("NABTO_LOCAL_DEVICES", listed);
                }
            }
        }

        [Fact]
        public void SerialLinkRoundTrip()
        {
            using (var pty = new PtyPair())
            {
                var board = new BoardStandIn();
                board.Replies[1] = new[] { "3" };
                board.StartSerial(pty.BoardEnd);

                var serial = new SerialComm();
                Assert.Equal(SerialPort.GetPortNames(), serial.GetCommPorts());
                string errorMsg;
                Assert.True(serial.ConnectToPort(pty.HostEnd, out errorMsg), errorMsg);
                // A long timeout covers the board's reply: it answers "5, 9, 1" with "$5, 1, ACK,
                // 3", echoing the first field and command 1, then the parameter set in Replies[1].
                serial.SerialCommPort.ReadTimeout = 5000;
                Assert.True(serial.WriteToPort("5, 9, 1\n", out errorMsg), errorMsg);
                Assert.Equal("$5, 1, ACK, 3", serial.ReadLineFromPort());
                Assert.Equal("5, 9, 1", board.Requests.Single());
                // With nothing left to read, the short timeout makes ReadLineFromPort return an
                // empty string instead of blocking.
                serial.SerialCommPort.ReadTimeout = 100;
                Assert.Equal("", serial.ReadLineFromPort());
                serial.Close();
                Assert.False(serial.IsOpen);
                Assert.False(serial.WriteToPort("5, 9, 1\n", out errorMsg));
                Assert.StartsWith("Error writing to port.", errorMsg);

                // Connecting to a path that does not exist fails with a message rather than
                // throwing.
                Assert.False(new SerialComm().ConnectToPort(pty.HostEnd + ".missing", out errorMsg));
                Assert.StartsWith("Error connecting to port.", errorMsg);
            }
        }
    }
}
