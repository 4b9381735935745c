/*
 * Holds one learned flag for each of sensors 0 to 3; GetStatusResp sets them from the low four
 * bits of SensorsLearned, with bit 0 for sensor 0.
 */
namespace CmdSetApi.ViscTubeController
{
    public class SensorsLearnedBF
    {
        public SensorsLearnedBF(bool sen0Learn, bool sen1Learn, bool sen2Learn, bool sen3Learn)
        {
            Sen0Learn = sen0Learn;
            Sen1Learn = sen1Learn;
            Sen2Learn = sen2Learn;
            Sen3Learn = sen3Learn;
        }

        public bool Sen0Learn { get; set; }
        public bool Sen1Learn { get; set; }
        public bool Sen2Learn { get; set; }
        public bool Sen3Learn { get; set; }
    }
}
