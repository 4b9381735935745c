/*
 * Holds the single integer ConvertedTemp from a device reply. The value is filled from named
 * parameters or from a positional string list, and GetValue returns it for the one key that
 * GetNames lists.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.BRIRONORSensors
{
    public class ConvertAdcCountsToTempResp
    {
        public ConvertAdcCountsToTempResp()
        {

        }

        /// <summary>
        /// Scans every parameter for the exact, case-sensitive name ConvertedTemp and ignores all
        /// other names; a value that fails to parse stores 0.
        /// </summary>
        public ConvertAdcCountsToTempResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("ConvertedTemp"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    ConvertedTemp = res;
                }
            }
        }

        public ConvertAdcCountsToTempResp(List<string> parameters)
        {
            int convertedTemp;
            Int32.TryParse(parameters[0].Trim(), out convertedTemp);
            ConvertedTemp = convertedTemp;
        }

        public int ConvertedTemp { get; set; }

        public long GetValue(String type)
        {
            if (type == "ConvertedTemp")
            {
                return ConvertedTemp;
            }

            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>
            {
                "ConvertedTemp"
            };
        }
    }
}
