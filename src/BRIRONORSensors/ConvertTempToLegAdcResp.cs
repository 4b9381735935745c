/*
 * Wraps the one integer ConvertLegAdcCounts from a device reply, parsed from named or positional
 * parameters, and returns it by name through GetValue, with GetNames listing that single key.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.BRIRONORSensors
{
    public class ConvertTempToLegAdcResp
    {
        public ConvertTempToLegAdcResp()
        {

        }

        public ConvertTempToLegAdcResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if(param.Name.Equals("ConvertLegAdcCounts"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    ConvertLegAdcCounts = res;
                }
            }
        }

        /// <summary>
        /// Only the first list entry is read, after trimming whitespace; an empty list throws, and
        /// text that does not parse leaves the value at 0.
        /// </summary>
        public ConvertTempToLegAdcResp(List<string> parameters)
        {
            int convertLegAdcCounts;
            Int32.TryParse(parameters[0].Trim(), out convertLegAdcCounts);
            ConvertLegAdcCounts = convertLegAdcCounts;
        }

        public int ConvertLegAdcCounts { get; set; }

        /// <summary>
        /// Any key other than ConvertLegAdcCounts, including the same text in other casing, returns
        /// -1.
        /// </summary>
        public long GetValue(String type)
        {
            if (type == "ConvertLegAdcCounts")
            {
                return ConvertLegAdcCounts;
            }

            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>
            {
                "ConvertLegAdcCounts"
            };
        }
    }
}
