/*
 * Holds the legacy temperature gain and offset from a device reply and returns them by name. The
 * named-parameter and positional constructors fill the same two properties.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.BRIRONORSensors
{
    public class GetLegacyTempScalingResp
    {
        public GetLegacyTempScalingResp()
        {

        }

        /// <summary>
        /// Both checks run for every parameter, so a later duplicate replaces an earlier value, and
        /// parse failures store 0.
        /// </summary>
        public GetLegacyTempScalingResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("LegacyTempGain"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    LegacyTempGain = res;
                }
                if (param.Name.Equals("LegacyTempOffset"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    LegacyTempOffset = res;
                }
            }
        }

        /// <summary>
        /// Index 0 is the gain and index 1 the offset; surrounding whitespace is trimmed, and a
        /// list shorter than two entries throws.
        /// </summary>
        public GetLegacyTempScalingResp(List<string> parameters)
        {
            int legacyTempG;
            Int32.TryParse(parameters[0].Trim(), out legacyTempG);
            LegacyTempGain = legacyTempG;
            int legacyTempOff;
            Int32.TryParse(parameters[1].Trim(), out legacyTempOff);
            LegacyTempOffset = legacyTempOff;
        }

        public int LegacyTempGain { get; set; }
        public int LegacyTempOffset { get; set; }

        /// <summary>
        /// Names outside GetNames return -1.
        /// </summary>
        public long GetValue(String type)
        {
            if (type == "LegacyTempGain")
            {
                return LegacyTempGain;
            }
            if (type == "LegacyTempOffset")
            {
                return LegacyTempOffset;
            }

            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>
            {
                "LegacyTempGain",
                "LegacyTempOffset"
            };
        }
    }
}
