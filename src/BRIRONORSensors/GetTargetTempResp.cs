/*
 * Holds the current and legacy target temperatures from a device reply, parsed by parameter name
 * or from a two-item positional list. GetValue returns each by name, using the keys GetNames
 * returns.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.BRIRONORSensors
{
    public class GetTargetTempResp
    {
        public GetTargetTempResp()
        {

        }

        /// <summary>
        /// Parameters with other names are skipped. A missing name leaves its property at 0, and a
        /// repeated name keeps the last value.
        /// </summary>
        public GetTargetTempResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("CurrentTargetTemp"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    CurrentTargetTemp = res;
                }
                if (param.Name.Equals("LegacyTargetTemp"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    LegacyTargetTemp = res;
                }
            }
        }

        /// <summary>
        /// Index 0 is the current target and index 1 the legacy one; each is trimmed, and a shorter
        /// list throws.
        /// </summary>
        public GetTargetTempResp(List<string> parameters)
        {
            int currentTargetTemp;
            Int32.TryParse(parameters[0].Trim(), out currentTargetTemp);
            CurrentTargetTemp = currentTargetTemp;
            int legacyTargetTemp;
            Int32.TryParse(parameters[1].Trim(), out legacyTargetTemp);
            LegacyTargetTemp = legacyTargetTemp;
        }

        public int CurrentTargetTemp { get; set; }
        public int LegacyTargetTemp { get; set; }

        /// <summary>
        /// Unknown names return -1.
        /// </summary>
        public long GetValue(String type)
        {
            if (type == "CurrentTargetTemp")
            {
                return CurrentTargetTemp;
            }
            if (type == "LegacyTargetTemp")
            {
                return LegacyTargetTemp;
            }

            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>
            {
                "CurrentTargetTemp",
                "LegacyTargetTemp"
            };
        }
    }
}
