/*
 * Holds three flags, Networkup, Apscanrunning and Apscandone, set together by the constructor and
 * each writable afterward.
 */
namespace CmdSetApi.Nabto
{
    public class StatusBitsBF
    {
        public StatusBitsBF(bool networkup, bool apscanrunning, bool apscandone)
        {
            this.Networkup = networkup;
            this.Apscanrunning = apscanrunning;
            this.Apscandone = apscandone;
        }

        public bool Networkup
        {
            get; set;
        }
        public bool Apscanrunning
        {
            get; set;
        }
        public bool Apscandone
        {
            get; set;
        }
    }
}
