/*
 * Holds a single settable flag, which GetStatusResp sets from bit 0 of its StatusBits value.
 */
namespace CmdSetApi.SampleHandler
{
    public class StatusBitsBF
    {

        public StatusBitsBF(bool preheatinstalled)
        {
            Preheatinstalled = preheatinstalled;
        }

        public bool Preheatinstalled { get; set; }

    } // class StatusBitsBF
} // namespace CmdSetApi.SampleHandler
