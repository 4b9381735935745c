/*
 * Decodes the legacy load gain and offset from a device reply, from either named parameters or a
 * two-item positional list, and exposes both by name through GetValue and GetNames.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.BRIRONORSensors
{
    public class GetLegacyLoadScalingResp
    {
        public GetLegacyLoadScalingResp()
        {

        }

        /// <summary>
        /// Parameters with other names are skipped; a repeated name overwrites the earlier value,
        /// and a name that never appears stays 0.
        /// </summary>
        public GetLegacyLoadScalingResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("LegacyLoadGain"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    LegacyLoadGain = res;
                }
                if (param.Name.Equals("LegacyLoadOffset"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    LegacyLoadOffset = res;
                }
            }
        }

        /// <summary>
        /// Reads exactly indexes 0 and 1 as gain and then offset; extra entries are ignored and a
        /// shorter list throws.
        /// </summary>
        public GetLegacyLoadScalingResp(List<string> parameters)
        {
            int legacyLoadG;
            Int32.TryParse(parameters[0].Trim(), out legacyLoadG);
            LegacyLoadGain = legacyLoadG;
            int legacyLoadOff;
            Int32.TryParse(parameters[1].Trim(), out legacyLoadOff);
            LegacyLoadOffset = legacyLoadOff;
        }

        public int LegacyLoadGain { get; set; }
        public int LegacyLoadOffset { get; set; }

        /// <summary>
        /// Keys are compared with ordinal, case-sensitive equality, and keys that match neither
        /// name yield -1.
        /// </summary>
        public long GetValue(String type)
        {
            if (type == "LegacyLoadGain")
            {
                return LegacyLoadGain;
            }
            if (type == "LegacyLoadOffset")
            {
                return LegacyLoadOffset;
            }

            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>
            {
                "LegacyLoadGain",
                "LegacyLoadOffset"
            };
        }
    }
}
