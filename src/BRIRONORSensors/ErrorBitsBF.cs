/*
 * Plain holder for four error flags, one per bit, which GetStatusResp decodes from the ErrorBits
 * integer of a status reply.
 */
namespace CmdSetApi.BRIRONORSensors
{
    public class ErrorBitsBF
    {
        public ErrorBitsBF(bool lvdt, bool rtd, bool loadcell, bool eeprom)
        {
            Lvdt = lvdt;
            Rtd = rtd;
            Loadcell = loadcell;
            Eeprom = eeprom;
        }

        public bool Lvdt { get; set; }
        public bool Rtd { get; set; }
        public bool Loadcell { get; set; }
        public bool Eeprom { get; set; }
    }
}
