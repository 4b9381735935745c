/*
 * Holds one open flag for each of sensors 0 to 3; GetStatusResp sets them from the low four bits
 * of SensorsOpen, with bit 0 for sensor 0.
 */
namespace CmdSetApi.ViscTubeController
{
    public class SensorsOpenBF
    {
        public SensorsOpenBF(bool sen0Open, bool sen1Open, bool sen2Open, bool sen3Open)
        {
            Sen0Open = sen0Open;
            Sen1Open = sen1Open;
            Sen2Open = sen2Open;
            Sen3Open = sen3Open;
        }

        public bool Sen0Open { get; set; }
        public bool Sen1Open { get; set; }
        public bool Sen2Open { get; set; }
        public bool Sen3Open { get; set; }
    }
}
