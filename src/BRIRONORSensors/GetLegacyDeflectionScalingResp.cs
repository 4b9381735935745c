/*
 * Has the same gain-and-offset shape as the deflection scaling reply, but holds the legacy fields.
 * Values come from named or positional parameters and are read back by the names GetNames lists.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.BRIRONORSensors
{
    public class GetLegacyDeflectionScalingResp
    {
        public GetLegacyDeflectionScalingResp()
        {

        }

        /// <summary>
        /// Names are matched exactly and case-sensitively; a value that Int32.TryParse rejects,
        /// such as "1.5" or "abc", becomes 0 instead of raising an error.
        /// </summary>
        public GetLegacyDeflectionScalingResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("LegacyDeflectionGain"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    LegacyDeflectionGain = res;
                }
                if (param.Name.Equals("LegacyDeflectionOffset"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    LegacyDeflectionOffset = res;
                }
            }
        }

        /// <summary>
        /// Position matters: index 0 is the gain and index 1 the offset, each trimmed before
        /// parsing, so " 12 " reads as 12.
        /// </summary>
        public GetLegacyDeflectionScalingResp(List<string> parameters)
        {
            int legacyDeflectionG;
            Int32.TryParse(parameters[0].Trim(), out legacyDeflectionG);
            LegacyDeflectionGain = legacyDeflectionG;
            int legacyDeflectionOff;
            Int32.TryParse(parameters[1].Trim(), out legacyDeflectionOff);
            LegacyDeflectionOffset = legacyDeflectionOff;

        }

        public int LegacyDeflectionGain { get; set; }
        public int LegacyDeflectionOffset { get; set; }

        /// <summary>
        /// Returns -1 for any name not in GetNames.
        /// </summary>
        public long GetValue(String type)
        {
            if (type == "LegacyDeflectionGain")
            {
                return LegacyDeflectionGain;
            }
            if (type == "LegacyDeflectionOffset")
            {
                return LegacyDeflectionOffset;
            }

            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>
            {
                "LegacyDeflectionGain",
                "LegacyDeflectionOffset"
            };
        }
    }
}
