/*
 * Plain holder for the three watchdog flags that GetStatusResp decodes from bits 0 to 2 of the
 * WatchDogStatus integer.
 */
using Newtonsoft.Json;

namespace CmdSetApi.BRIRONORSensors
{
    public class WatchDogStatusBF
    {
        public WatchDogStatusBF(bool expbus, bool lmp90100, bool watchdog)
        {
            Expbus = expbus;
            Lmp90100 = lmp90100;
            Watchdog = watchdog;
        }

        public bool Expbus { get; set; }
        public bool Lmp90100 { get; set; }
        public bool Watchdog { get; set; }
    }
}
