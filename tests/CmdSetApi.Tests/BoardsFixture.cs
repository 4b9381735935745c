using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Board;
using Newtonsoft.Json;
using Xunit;

namespace CmdSetApi.Tests
{
    /// <summary>
    /// A socat pty pair: the board stand-in opens one end, SerialComm the other.
    /// </summary>
    public sealed class PtyPair : IDisposable
    {
        readonly Process m_socat;

        public PtyPair()
        {
            string dir = Directory.CreateTempSubdirectory("cmdsetapi-pty").FullName;
            BoardEnd = Path.Combine(dir, "board");
            HostEnd = Path.Combine(dir, "host");
            m_socat = Process.Start("socat", "pty,raw,echo=0,link=" + BoardEnd + " pty,raw,echo=0,link=" + HostEnd);
            for (int i = 0; i < 100 && !(File.Exists(BoardEnd) && File.Exists(HostEnd)); i++)
            {
                Thread.Sleep(50);
            }
        }

        public string BoardEnd { get; }
        public string HostEnd { get; }

        public void Dispose()
        {
            m_socat.Kill();
            m_socat.WaitForExit();
        }
    }

    /// <summary>
    /// Boards for every job test: one on a serial pty pair, opened by a SerialComm, and two Nabto
    /// boards on free loopback ports, listed in NABTO_LOCAL_DEVICES with one ID outside the two
    /// domains NabtoComm queries, and a NabtoComm paired with the first.
    /// </summary>
    public sealed class BoardsFixture : IDisposable
    {
        public const string DeviceId = "gateway.appmyproduct.com";
        public const string OtherDeviceId = "rheometer.p2p.daldatec.com";
        public const string ForeignDeviceId = "elsewhere.example.com";

        readonly PtyPair m_pty = new PtyPair();

        public BoardsFixture()
        {
            SerialBoard = new BoardStandIn();
            SerialBoard.StartSerial(m_pty.BoardEnd);
            Serial = new SerialComm();
            string errorMsg;
            if (!Serial.ConnectToPort(m_pty.HostEnd, out errorMsg))
            {
                throw new InvalidOperationException(errorMsg);
            }
            Serial.SerialCommPort.ReadTimeout = 5000;

            NabtoBoard = new BoardStandIn { DeviceName = "Gateway", DeviceType = "NabtoGateway" };
            NabtoBoard.StartNabto(0);
            OtherNabtoBoard = new BoardStandIn { DeviceName = "Rheometer", DeviceType = "RubyMaster" };
            OtherNabtoBoard.StartNabto(0);
            Environment.SetEnvironmentVariable("NABTO_LOCAL_DEVICES",
                DeviceId + "=127.0.0.1:" + NabtoBoard.Port + ";" +
                OtherDeviceId + "=127.0.0.1:" + OtherNabtoBoard.Port + ";" +
                ForeignDeviceId + "=127.0.0.1:" + OtherNabtoBoard.Port);

            Nabto = new NabtoComm(InterfacePath);
            Nabto.GetLocalDevices();
            Nabto.PairWithDevice(DeviceId, "Gateway");
        }

        public static string InterfacePath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "unabto_queries.xml"); }
        }

        public BoardStandIn SerialBoard { get; }
        public SerialComm Serial { get; }
        public BoardStandIn NabtoBoard { get; }
        public BoardStandIn OtherNabtoBoard { get; }
        public NabtoComm Nabto { get; }

        public void Dispose()
        {
            Serial.Close();
            Nabto.Dispose();
            m_pty.Dispose();
        }
    }

    [CollectionDefinition("Boards")]
    public class BoardsCollection : ICollectionFixture<BoardsFixture>
    {
    }

    /// <summary>
    /// Base of the job tests: each runs one command set on the link named "serial" or "nabto",
    /// against that link's board with a reply table of its own.
    /// </summary>
    [Collection("Boards")]
    public abstract class JobTests
    {
        protected const int FinalAddress = 2;
        protected const int BoardType = 7;
        protected const int SourceAddress = 1;

        protected readonly BoardsFixture F;
        protected BoardStandIn Board;
        protected bool IsSerial;

        protected JobTests(BoardsFixture fixture)
        {
            F = fixture;
        }

        /// <summary>
        /// Takes the link's board with an empty reply table and no requests.
        /// </summary>
        protected BoardStandIn Use(string link)
        {
            IsSerial = link == "serial";
            Board = IsSerial ? F.SerialBoard : F.NabtoBoard;
            Board.Replies.Clear();
            Board.Requests.Clear();
            if (IsSerial)
            {
                F.Serial.SerialCommPort.DiscardInBuffer();
            }
            else if (!F.Nabto.IsPaired)
            {
                F.Nabto.PairWithDevice(BoardsFixture.DeviceId, "Gateway");
            }
            return Board;
        }

        /// <summary>
        /// A byte-array value as each link carries it: "length text" on serial, the text on Nabto.
        /// </summary>
        protected string Text(string text)
        {
            return IsSerial ? text.Length + " " + text : text;
        }

        /// <summary>
        /// The command number and parameter values of the last request the board received.
        /// </summary>
        protected Tuple<int, string[]> LastSent()
        {
            string request = Board.Requests.Last();
            if (IsSerial)
            {
                string[] fields = request.Split(',').Select(f => f.Trim()).ToArray();
                Assert.Equal(FinalAddress + ", " + BoardType, fields[0] + ", " + fields[1]);
                return Tuple.Create(int.Parse(fields[2]), fields.Skip(3).ToArray());
            }
            string json = request.Substring(request.IndexOf("json=") + "json=".Length);
            NabtoCmdRequest sent = JsonConvert.DeserializeObject<DeviceGenericCmdResp>(json).request;
            Assert.Equal(FinalAddress + ", " + SourceAddress, sent.finalAddress + ", " + sent.sourceAddress);
            return Tuple.Create(sent.cmdNum, sent.parameters.Select(p => p.Value).ToArray());
        }

        protected void AssertSent(int cmdNum, params string[] values)
        {
            Tuple<int, string[]> sent = LastSent();
            Assert.Equal(cmdNum, sent.Item1);
            Assert.Equal(values, sent.Item2);
        }

        /// <summary>
        /// A refused command: "NAK : reason" on serial, the failing status on Nabto.
        /// </summary>
        protected void AssertRefused(bool success, string errorMsg)
        {
            Assert.False(success);
            Assert.Contains(IsSerial ? "NAK : " : "Unknown command", errorMsg);
        }
    }
}
