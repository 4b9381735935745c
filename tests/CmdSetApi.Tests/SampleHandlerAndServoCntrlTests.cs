/*
 * Drives the sample-handler and servo-controller command APIs against the shared test boards over
 * both the serial and the Nabto link. Each test first selects a link with Use, then fills
 * Board.Replies, keyed by instruction number, with the values the board will answer. It then
 * builds the API with the constructor that fits that link and calls its commands. The checks cover
 * both directions: how reply values are decoded into response fields and flags, and, through
 * AssertSent, which instruction and argument texts went out.
 */
using System.Linq;
using Xunit;
using Handler = CmdSetApi.SampleHandler;
using Servo = CmdSetApi.ServoCntrl;

namespace CmdSetApi.Tests
{
    public class SampleHandlerAndServoCntrlTests : JobTests
    {
        public SampleHandlerAndServoCntrlTests(BoardsFixture fixture) : base(fixture)
        {
        }

        [Theory]
        [InlineData("serial")]
        [InlineData("nabto")]
        public void SampleHandlerCommands(string link)
        {
            // The instruction-4 status reply gives each axis position followed by that axis's
            // status word, as the expected positions 1, 2, 3 and 4 show. Hex 45 and decimal 69 are
            // the same value, as are 84 and 132, 22 and 34, and 48 and 72. The final 1 is the word
            // that sets Preheatinstalled.
            Use(link);
            // Serial carries the four axis status words in hexadecimal, Nabto in decimal.
            Board.Replies[4] = new[] { "450", "3", "500", "1", IsSerial ? "45" : "69", "2", IsSerial ? "84" : "132", "3", IsSerial ? "22" : "34", "4", IsSerial ? "48" : "72", "1", "1" };
            // The first value, 197, is the axis options word that is decoded into six flags. The
            // rest fill HomeOffset through MaxAcceleration in the order they are asserted.
            Board.Replies[10] = new[] { "197", "-100", "250", "10", "20", "30", "4000", "9000" };
            // An empty reply suits MoveAxis and SetPreheatTemp, which return only success.
            Board.Replies[7] = new string[0];
            Board.Replies[9] = new string[0];
            // The serial constructor takes the board type, while the Nabto one takes a source
            // address.
            SampleHandlerCmdSetApi api = IsSerial ? new SampleHandlerCmdSetApi(FinalAddress, BoardType, F.Serial) : new SampleHandlerCmdSetApi(FinalAddress, SourceAddress, F.Nabto);
            string errorMsg;

            Handler.GetStatusResp status;
            // errorMsg is the assertion message, so a failed call shows the API's own reason.
            Assert.True(api.GetStatus(out status, out errorMsg), errorMsg);
            Assert.Equal(new[] { 450, 3, 500, 1, 2, 3, 4, 1 },
                new[] { status.PreHeatTemp, status.Stability, status.TargetTemp, status.PosTrans, status.PosHeat, status.PosElv, status.PosRot, status.SamplePres });
            Assert.Equal(new[] { true, false, true, false, true, false },
                new[] { status.StatTrans.AxisError, status.StatTrans.HomingError, status.StatTrans.IsInstalled, status.StatTrans.IsMoving, status.StatTrans.HasHomed, status.StatTrans.InHomePosition });
            Assert.Equal(new[] { false, true, false, true }, new[] { status.StatHeat.AxisError, status.StatHeat.IsInstalled, status.StatHeat.HasHomed, status.StatHeat.InHomePosition });
            Assert.Equal(new[] { false, true, false, true }, new[] { status.StatElv.AxisError, status.StatElv.HomingError, status.StatElv.IsInstalled, status.StatElv.IsMoving });
            Assert.Equal(new[] { false, true, false, true }, new[] { status.StatRotate.IsInstalled, status.StatRotate.IsMotorized, status.StatRotate.IsMoving, status.StatRotate.HasHomed });
            Assert.True(status.StatusBits.Preheatinstalled);

            Handler.GetAxisParametersResp axis;
            Assert.True(api.GetAxisParameters(Handler.TargetAxisEnum.TARGETAXIS_ELEVATE, out axis, out errorMsg), errorMsg);
            // The elevate axis goes out as argument 2.
            AssertSent(10, "2");
            Assert.Equal(new[] { true, false, true, true, true, false },
                new[] { axis.AxisOptions.HomeHardstop, axis.AxisOptions.Centerhomeflag, axis.AxisOptions.IncrementCw, axis.AxisOptions.Microstepping0, axis.AxisOptions.Microstepping1, axis.AxisOptions.Microstepping2 });
            Assert.Equal(new[] { -100, 250, 10, 20, 30 }, new[] { axis.HomeOffset, axis.HomeVelocity, axis.IdleCurrent, axis.WeakCurrent, axis.StrongCurrent });
            Assert.Equal(new[] { 4000u, 9000u }, new[] { axis.MaxVelocity, axis.MaxAcceleration });

            Assert.True(api.MoveAxis(Handler.TargetAxisEnum.TARGETAXIS_ROTATE, 5, out errorMsg), errorMsg);
            // The rotate axis goes out as 3, followed by the step value 5 unchanged.
            AssertSent(7, "3", "5");
            Assert.True(api.SetPreheatTemp(450, out errorMsg), errorMsg);
            AssertSent(9, "450");

            // No reply is registered for HomeAll's instruction, and the test expects that call to
            // be refused.
            AssertRefused(api.HomeAll(out errorMsg), errorMsg);
        }

        // A serial board that gives no reply within the port's read timeout.
        [Fact]
        public void SilentSerialBoardGivesFalseWithMessage()
        {
            // Nothing writes to the pseudo-terminal's other end, so every read on the host end can
            // only time out.
            using (var pty = new PtyPair())
            {
                var serial = new SerialComm();
                string errorMsg;
                Assert.True(serial.ConnectToPort(pty.HostEnd, out errorMsg), errorMsg);
                // A short 200 ms timeout keeps the test quick.
                serial.SerialCommPort.ReadTimeout = 200;
                Handler.GetStatusResp status;
                // A timeout must end in false with a non-empty message, not in an exception.
                Assert.False(new SampleHandlerCmdSetApi(FinalAddress, BoardType, serial).GetStatus(out status, out errorMsg));
                Assert.NotEqual("", errorMsg);
                // The port is closed inside the using block, so it is released before the
                // pseudo-terminal pair is disposed.
                serial.Close();
            }
        }

        [Theory]
        [InlineData("serial")]
        [InlineData("nabto")]
        public void ServoControllerCommands(string link)
        {
            Use(link);
            // The order is CntrlMode, FollowingError, error word 5, status word 6, target, PV,
            // stability. Word 5 (binary 101) is expected to set HomeError and ActuatorError. Word
            // 6 (110) is expected to set IsActuatorEnabled and IsControlling.
            Board.Replies[8192] = new[] { "1", "-15", "5", "6", "2000", "1985", "3" };
            Board.Replies[8194] = new string[0];
            Board.Replies[8197] = new string[0];
            Board.Replies[8203] = new string[0];
            // A negative gain checks that the reply is read as a signed value.
            Board.Replies[8201] = new[] { "-42" };
            Board.Replies[8218] = new[] { "12", "3000" };
            ServoCntrlCmdSetApi api = IsSerial ? new ServoCntrlCmdSetApi(FinalAddress, BoardType, F.Serial) : new ServoCntrlCmdSetApi(FinalAddress, SourceAddress, F.Nabto);
            string errorMsg;

            Servo.GetServoStatusResp status;
            Assert.True(api.GetServoStatus(1, out status, out errorMsg), errorMsg);
            AssertSent(8192, "1");
            Assert.Equal(new[] { 1, -15, 2000, 1985, 3 }, new[] { status.CntrlMode, status.FollowingError, status.CurrentTargetVal, status.CurrentPV, status.Stability });
            Assert.Equal(new[] { true, false, true, false }, new[] { status.ErrorBits.HomeError, status.ErrorBits.SensorError, status.ErrorBits.ActuatorError, status.ErrorBits.NotHomed });
            Assert.Equal(new[] { false, true, true, false }, new[] { status.StatusBits.HasHomed, status.StatusBits.IsActuatorEnabled, status.StatusBits.IsControlling, status.StatusBits.InDeadband });

            Assert.True(api.EnableActuator(1, out errorMsg), errorMsg);
            AssertSent(8194, "1");
            Assert.True(api.SetPointControl(1, -2500, out errorMsg), errorMsg);
            AssertSent(8197, "1", "-2500");
            Assert.True(api.SetPVBounds(1, Servo.PidModeEnum.PIDMODE_SET_POINT, -50, 50, out errorMsg), errorMsg);
            // The set-point PID mode goes out as 1, between the index and the two bounds.
            AssertSent(8203, "1", "1", "-50", "50");
            // Only Nabto requests carry named, typed parameters, so this check is skipped on
            // serial.
            if (!IsSerial)
            {
                // The first value is the servo index, sent as such.
                Assert.Contains("{\"name\":\"ServoIndex\", \"value\":\"1\", \"type\":" + (int)CmdParamTypes.UINT8, Board.Requests.Last());
            }

            Servo.GetPGainResp gain;
            Assert.True(api.GetPGain(1, Servo.PidModeEnum.PIDMODE_SET_POINT, out gain, out errorMsg), errorMsg);
            AssertSent(8201, "1", "1");
            Assert.Equal(-42, gain.PGainResp);

            Servo.GetStabilityParamsResp stability;
            Assert.True(api.GetStabilityParams(1, Servo.PidModeEnum.PIDMODE_RATE, out stability, out errorMsg), errorMsg);
            // The rate PID mode goes out as 0.
            AssertSent(8218, "1", "0");
            Assert.Equal(new[] { 12u, 3000u }, new[] { stability.StabilityTolResp, stability.StabilityTimeResp });

            // FindHome has no registered reply, so it is expected to be refused.
            AssertRefused(api.FindHome(1, out errorMsg), errorMsg);
        }
    }
}
