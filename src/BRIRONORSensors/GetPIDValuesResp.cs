/*
 * Holds the three PID gains and the PID rate from a device reply as unsigned 32-bit values. They
 * are filled from named parameters or from a four-item positional list. GetValue returns each one
 * by the name GetNames lists.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.BRIRONORSensors
{
    public class GetPIDValuesResp
    {
        public GetPIDValuesResp()
        {

        }

        /// <summary>
        /// UInt32.TryParse rejects negative text, so a value such as "-5" stores 0, as does any
        /// other value that does not parse; missing names also stay 0.
        /// </summary>
        public GetPIDValuesResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("PGain"))
                {
                    uint res;
                    UInt32.TryParse(param.Value, out res);
                    PGain = res;
                }
                if (param.Name.Equals("IGain"))
                {
                    uint res;
                    UInt32.TryParse(param.Value, out res);
                    IGain = res;
                }
                if (param.Name.Equals("DGain"))
                {
                    uint res;
                    UInt32.TryParse(param.Value, out res);
                    DGain = res;
                }
                if (param.Name.Equals("PIDRate"))
                {
                    uint res;
                    UInt32.TryParse(param.Value, out res);
                    PIDRate = res;
                }
            }
        }

        public GetPIDValuesResp(List<string> parameters)
        {
            uint pGain;
            UInt32.TryParse(parameters[0].Trim(), out pGain);
            PGain = pGain;
            uint iGain;
            UInt32.TryParse(parameters[1].Trim(), out iGain);
            IGain = iGain;
            uint dGain;
            UInt32.TryParse(parameters[2].Trim(), out dGain);
            DGain = dGain;
            // This local shadows the property of the same name, so the assignment below needs
            // this. to reach the property.
            uint PIDRate;
            UInt32.TryParse(parameters[3].Trim(), out PIDRate);
            this.PIDRate = PIDRate;
        }

        public uint PGain { get; set; }
        public uint IGain { get; set; }
        public uint DGain { get; set; }
        public uint PIDRate { get; set; }

        /// <summary>
        /// A long can hold every uint value, so 4294967295 comes back positive; unknown names
        /// return -1.
        /// </summary>
        public long GetValue(String type)
        {
            if (type == "PGain")
            {
                return PGain;
            }
            if (type == "IGain")
            {
                return IGain;
            }
            if (type == "DGain")
            {
                return DGain;
            }
            if (type == "PIDRate")
            {
                return PIDRate;
            }

            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>
            {
                "PGain",
                "IGain",
                "DGain",
                "PIDRate"
            };
        }
    }
}
