/*
 * Holds one enabled flag for each of sensors 0 to 3; GetStatusResp sets them from the low four
 * bits of SensorsEnabled, bit 0 for sensor 0.
 */
namespace CmdSetApi.ViscTubeController
{
    public class SensorsEnabledBF
    {
        public SensorsEnabledBF(bool sen0Ena, bool sen1Ena, bool sen2Ena, bool sen3Ena)
        {
            Sen0Ena = sen0Ena;
            Sen1Ena = sen1Ena;
            Sen2Ena = sen2Ena;
            Sen3Ena = sen3Ena;
        }

        public bool Sen0Ena { get; set; }
        public bool Sen1Ena { get; set; }
        public bool Sen2Ena { get; set; }
        public bool Sen3Ena { get; set; }
    }
}
