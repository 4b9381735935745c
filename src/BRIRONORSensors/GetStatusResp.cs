/*
 * Decodes a device status reply into two groups of flags and five numeric readings. The watchdog
 * status and error bits arrive as integers and are split bit by bit into a WatchDogStatusBF and an
 * ErrorBitsBF, while the other fields are parsed directly. Both constructors decode the same way,
 * one by parameter name and one from a seven-item positional list. GetValue flattens the result so
 * each flag or reading can be read by a dotted or plain name from GetNames, with each flag
 * reported as 1 or 0.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.BRIRONORSensors
{
    public class GetStatusResp
    {
        public GetStatusResp()
        {

        }

        /// <summary>
        /// Parameters can come in any order. A field whose name never appears keeps its default,
        /// which for WatchDogStatus and ErrorBits is null.
        /// </summary>
        public GetStatusResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("WatchDogStatus"))
                {
                    int wds;
                    Int32.TryParse(param.Value, out wds);
                    // Each flag shifts its bit down to position 0 and masks it with 1, so
                    // comparing with 1 tests just that bit. For example, 5 (binary 101) gives
                    // expbus true, lmp90100 false and watchdog true; bits above bit 2 are ignored.
                    bool expbus = (wds & (1 << 0)) == 1;
                    bool lmp90100 = ((wds >> 1) & (1 << 0)) == 1;
                    bool watchdog = ((wds >> 2) & (1 << 0)) == 1;
                    WatchDogStatus = new WatchDogStatusBF(expbus, lmp90100, watchdog);
                }
                if (param.Name.Equals("ErrorBits"))
                {
                    int eb;
                    Int32.TryParse(param.Value, out eb);
                    // Bits 0 to 3 map to lvdt, rtd, loadcell and eeprom; for example, 10 (binary
                    // 1010) sets only rtd and eeprom. A value that does not parse gives 0, so
                    // every flag is false.
                    bool lvdt = (eb & (1 << 0)) == 1;
                    bool rtd = ((eb >> 1) & (1 << 0)) == 1;
                    bool loadcell = ((eb >> 2) & (1 << 0)) == 1;
                    bool eeprom = ((eb >> 3) & (1 << 0)) == 1;
                    ErrorBits = new ErrorBitsBF(lvdt, rtd, loadcell, eeprom);
                }
                if (param.Name.Equals("deflectionAbs"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    deflectionAbs = res;
                }
                if (param.Name.Equals("deflectionRel"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    deflectionRel = res;
                }
                if (param.Name.Equals("force"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    force = res;
                }
                if (param.Name.Equals("temperature"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    temperature = res;
                }
                if (param.Name.Equals("CurrentCmd"))
                {
                    // CurrentCmd is parsed as unsigned, so negative text yields 0.
                    uint res;
                    UInt32.TryParse(param.Value, out res);
                    CurrentCmd = res;
                }
            }
        }

        /// <summary>
        /// The positional order is fixed: watchdog status, error bits, absolute deflection,
        /// relative deflection, force, temperature, then current command at index 6. A list with
        /// fewer than seven entries throws.
        /// </summary>
        public GetStatusResp(List<string> parameters)
        {
            int watchDogStatus;
            Int32.TryParse(parameters[0].Trim(), out watchDogStatus);
            bool expbus = (watchDogStatus & (1 << 0)) == 1;
            bool lmp90100 = ((watchDogStatus >> 1) & (1 << 0)) == 1;
            bool watchdog = ((watchDogStatus >> 2) & (1 << 0)) == 1;
            WatchDogStatus = new WatchDogStatusBF(expbus, lmp90100, watchdog);

            int er;
            Int32.TryParse(parameters[1].Trim(), out er);
            bool lvdt = (er & (1 << 0)) == 1;
            bool rtd = ((er >> 1) & (1 << 0)) == 1;
            bool loadcell = ((er >> 2) & (1 << 0)) == 1;
            bool eeprom = ((er >> 3) & (1 << 0)) == 1;
            ErrorBits = new ErrorBitsBF(lvdt, rtd, loadcell, eeprom);

            // These locals share names with properties, which is why the assignments use the this.
            // prefix.
            int deflectionAbs;
            Int32.TryParse(parameters[2].Trim(), out deflectionAbs);
            this.deflectionAbs = deflectionAbs;

            int deflectionRel;
            Int32.TryParse(parameters[3].Trim(), out deflectionRel);
            this.deflectionRel = deflectionRel;

            int force;
            Int32.TryParse(parameters[4].Trim(), out force);
            this.force = force;

            int temp;
            Int32.TryParse(parameters[5].Trim(), out temp);
            temperature = temp;

            uint currentCmd;
            UInt32.TryParse(parameters[6].Trim(), out currentCmd);
            CurrentCmd = currentCmd;
        }

        public WatchDogStatusBF WatchDogStatus { get; set; }
        public ErrorBitsBF ErrorBits { get; set; }
        public int deflectionAbs { get; set; }
        public int deflectionRel { get; set; }
        public int force { get; set; }
        public int temperature { get; set; }
        public uint CurrentCmd { get; set; }

        /// <summary>
        /// The flag keys dereference WatchDogStatus and ErrorBits. They throw
        /// NullReferenceException if the parameterless constructor was used, or if the
        /// named-parameter constructor never saw those fields. Numbers widen to long, and any
        /// unknown key returns -1.
        /// </summary>
        public long GetValue(String type)
        {
            if (type == "WatchDogStatus.Expbus")
            {
                return WatchDogStatus.Expbus ? 1 : 0;
            }
            if (type == "WatchDogStatus.Lmp90100")
            {
                return WatchDogStatus.Lmp90100 ? 1 : 0;
            }
            if (type == "WatchDogStatus.Watchdog")
            {
                return WatchDogStatus.Watchdog ? 1 : 0;
            }
            if (type == "ErrorBits.Lvdt")
            {
                return ErrorBits.Lvdt ? 1 : 0;
            }
            if (type == "ErrorBits.Rtd")
            {
                return ErrorBits.Rtd ? 1 : 0;
            }
            if (type == "ErrorBits.Loadcell")
            {
                return ErrorBits.Loadcell ? 1 : 0;
            }
            if (type == "ErrorBits.Eeprom")
            {
                return ErrorBits.Eeprom ? 1 : 0;
            }
            if (type == "deflectionAbs")
            {
                return deflectionAbs;
            }
            if (type == "deflectionRel")
            {
                return deflectionRel;
            }
            if (type == "force")
            {
                return force;
            }
            if (type == "temperature")
            {
                return temperature;
            }
            if (type == "CurrentCmd")
            {
                return CurrentCmd;
            }

            return -1;
        }

        /// <summary>
        /// The key order follows the positional list, with each bit-field expanded into one entry
        /// per flag.
        /// </summary>
        public List<string> GetNames()
        {
            return new List<string>
            {
                "WatchDogStatus.Expbus",
                "WatchDogStatus.Lmp90100",
                "WatchDogStatus.Watchdog",
                "ErrorBits.Lvdt",
                "ErrorBits.Rtd",
                "ErrorBits.Loadcell",
                "ErrorBits.Eeprom",
                "deflectionAbs",
                "deflectionRel",
                "force",
                "temperature",
                "CurrentCmd"
            };
        }
    }
}
