/*
 * Holds six option flags as settable booleans. GetAxisParametersResp fills them, in constructor
 * order, from bits 0, 1, 2, 6, 7 and 8 of the axis options word. The constructor only copies its
 * arguments and checks none of them.
 */
namespace CmdSetApi.SampleHandler
{
    public class AxisOptionsBF
    {

        public AxisOptionsBF(bool homeHardstop, bool centerhomeflag, bool incrementCw, bool microstepping0, bool microstepping1, bool microstepping2)
        {
            HomeHardstop = homeHardstop;
            Centerhomeflag = centerhomeflag;
            IncrementCw = incrementCw;
            Microstepping0 = microstepping0;
            Microstepping1 = microstepping1;
            Microstepping2 = microstepping2;
        }

        public bool HomeHardstop { get; set; }

        public bool Centerhomeflag { get; set; }

        public bool IncrementCw { get; set; }

        public bool Microstepping0 { get; set; }

        public bool Microstepping1 { get; set; }

        public bool Microstepping2 { get; set; }

    } // class AxisOptionsBF
} // namespace CmdSetApi.SampleHandler
