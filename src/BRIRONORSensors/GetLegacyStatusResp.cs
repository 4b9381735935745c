/*
 * Captures four legacy readings from a device status reply: deflection, raw load, load and
 * temperature. Values come either from parameters matched by name or from a four-item list taken
 * by position. Each is later fetched by the same name through GetValue, and GetNames lists those
 * keys in the same order as the positional list.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.BRIRONORSensors
{
    public class GetLegacyStatusResp
    {
        public GetLegacyStatusResp()
        {

        }

        /// <summary>
        /// Unlike the list constructor, this one does not depend on parameter order. Any field
        /// whose name is absent keeps 0, and text that is not a valid Int32 also stores 0.
        /// </summary>
        public GetLegacyStatusResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("LegacyDeflection"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    LegacyDeflection = res;
                }
                if (param.Name.Equals("LegacyRawLoad"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    LegacyRawLoad = res;
                }
                if (param.Name.Equals("LegacyLoad"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    LegacyLoad = res;
                }
                if (param.Name.Equals("LegacyTemperature"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    LegacyTemperature = res;
                }
            }
        }

        /// <summary>
        /// The positional order is fixed: 0 deflection, 1 raw load, 2 load, 3 temperature. For
        /// example, ["10"," 20","30","-4"] gives LegacyRawLoad 20 and LegacyTemperature -4, while a
        /// list of three items throws on index 3.
        /// </summary>
        public GetLegacyStatusResp(List<string> parameters)
        {
            int legacyDeflection;
            Int32.TryParse(parameters[0].Trim(), out legacyDeflection);
            LegacyDeflection = legacyDeflection;
            int legacyRawLoad;
            Int32.TryParse(parameters[1].Trim(), out legacyRawLoad);
            LegacyRawLoad = legacyRawLoad;
            int legacyLoad;
            Int32.TryParse(parameters[2].Trim(), out legacyLoad);
            LegacyLoad = legacyLoad;
            int legacyTemp;
            Int32.TryParse(parameters[3].Trim(), out legacyTemp);
            LegacyTemperature = legacyTemp;
        }

        public int LegacyDeflection { get; set; }
        public int LegacyRawLoad { get; set; }
        public int LegacyLoad { get; set; }
        public int LegacyTemperature { get; set; }

        /// <summary>
        /// Int values widen to long unchanged, and an unknown name returns -1.
        /// </summary>
        public long GetValue(String type)
        {
            if (type == "LegacyDeflection")
            {
                return LegacyDeflection;
            }
            if (type == "LegacyRawLoad")
            {
                return LegacyRawLoad;
            }
            if (type == "LegacyLoad")
            {
                return LegacyLoad;
            }
            if (type == "LegacyTemperature")
            {
                return LegacyTemperature;
            }

            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>
            {
                "LegacyDeflection",
                "LegacyRawLoad",
                "LegacyLoad",
                "LegacyTemperature"
            };
        }
    }
}
