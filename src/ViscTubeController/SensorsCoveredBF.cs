/*
 * Holds one covered flag for each of sensors 0 to 3; GetStatusResp sets them from bits 0x01, 0x02,
 * 0x04 and 0x08 of one status value.
 */
namespace CmdSetApi.ViscTubeController
{
    public class SensorsCoveredBF
    {
        public SensorsCoveredBF(bool sen0Cov, bool sen1Cov, bool sen2Cov, bool sen3Cov)
        {
            Sen0Cov = sen0Cov;
            Sen1Cov = sen1Cov;
            Sen2Cov = sen2Cov;
            Sen3Cov = sen3Cov;
        }

        public bool Sen0Cov { get; set; }
        public bool Sen1Cov { get; set; }
        public bool Sen2Cov { get; set; }
        public bool Sen3Cov { get; set; }
    }
}
