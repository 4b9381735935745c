/*
 * Carries three EEPROM error flags as plain booleans; the constructor sets each one, and the
 * properties can be changed later.
 */
namespace CmdSetApi.ViscTubeController
{
    public class ErrorWordBF
    {
        public ErrorWordBF(bool eepromCrc, bool eepromRw, bool eepromFull)
        {
            EepromCrc = eepromCrc;
            EepromRw = eepromRw;
            EepromFull = eepromFull;
        }

        public bool EepromCrc { get; set; }
        public bool EepromRw { get; set; }
        public bool EepromFull { get; set; }
    }
}
