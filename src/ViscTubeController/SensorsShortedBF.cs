/*
 * Holds one shorted flag for each of sensors 0 to 3; GetStatusResp sets them from the low four
 * bits of SensorsShorted, with bit 0 for sensor 0.
 */
namespace CmdSetApi.ViscTubeController
{
    public class SensorsShortedBF
    {
        public SensorsShortedBF(bool sen0Short, bool sen1Short, bool sen2Short, bool sen3Short)
        {
            Sen0Short = sen0Short;
            Sen1Short = sen1Short;
            Sen2Short = sen2Short;
            Sen3Short = sen3Short;
        }

        public bool Sen0Short { get; set; }
        public bool Sen1Short { get; set; }
        public bool Sen2Short { get; set; }
        public bool Sen3Short { get; set; }
    }
}
