/*
 * Holds the seven flags decoded from the StatTrans word. GetStatusResp passes bits 0, 1, 2, 3, 5,
 * 6 and 7 to the constructor in parameter order, and GetValue reads them under StatTrans keys. The
 * constructor only copies its arguments.
 */
namespace CmdSetApi.SampleHandler
{
    public class StatTransBF
    {

        public StatTransBF(bool axisError, bool homingError, bool isInstalled, bool isMotorized, bool isMoving, bool hasHomed, bool inHomePosition)
        {
            AxisError = axisError;
            HomingError = homingError;
            IsInstalled = isInstalled;
            IsMotorized = isMotorized;
            IsMoving = isMoving;
            HasHomed = hasHomed;
            InHomePosition = inHomePosition;
        }

        public bool AxisError { get; set; }

        public bool HomingError { get; set; }

        public bool IsInstalled { get; set; }

        public bool IsMotorized { get; set; }

        public bool IsMoving { get; set; }

        public bool HasHomed { get; set; }

        public bool InHomePosition { get; set; }

    } // class StatTransBF
} // namespace CmdSetApi.SampleHandler
