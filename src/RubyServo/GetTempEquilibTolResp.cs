/*
 * Holds the three values of a temperature-equilibrium reply, filled either by matching named
 * parameters or by reading three strings in fixed order, and read back by name through GetValue
 * and GetNames. Text that fails to parse leaves the matching property at 0.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.RubyServo
{
    public class GetTempEquilibTolResp
    {
        /// <summary>
        ///  constructor
        /// </summary>
        public GetTempEquilibTolResp()
        {

        }

        /// <summary>
        /// Names are compared exactly and case-sensitively; unknown names are skipped, a missing
        /// name leaves its property at 0, and a repeated name keeps the last value.
        /// </summary>
        public GetTempEquilibTolResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("RTempEquilibTime"))
                {
                    uint val = 0;
                    // UInt32.TryParse rejects negative text such as "-3", so the time becomes 0
                    // instead.
                    UInt32.TryParse(param.Value, out val);
                    RTempEquilibTime = val;
                }

                if (param.Name.Equals("RTempEquilibTolLower"))
                {
                    int val = 0;
                    int.TryParse(param.Value, out val);
                    RTempEquilibTolLower = val;
                }

                if (param.Name.Equals("RTempEquilibTolUpper"))
                {
                    int val = 0;
                    int.TryParse(param.Value, out val);
                    RTempEquilibTolUpper = val;
                }
            }
        }

        /// <summary>
        /// Reads by position, in the same order GetNames returns, and throws
        /// ArgumentOutOfRangeException for fewer than three items; for example [" 30 ", "-5", "x"]
        /// gives 30, -5 and 0.
        /// </summary>
        public GetTempEquilibTolResp(List<string> parameters)
        {
            uint rTempEquilibTime = 0;
            UInt32.TryParse(parameters[0].Trim(), out rTempEquilibTime);
            RTempEquilibTime = rTempEquilibTime;

            int rTempEquilibTolLower = 0;
            int.TryParse(parameters[1].Trim(), out rTempEquilibTolLower);
            RTempEquilibTolLower = rTempEquilibTolLower;

            int rTempEquilibTolUpper = 0;
            int.TryParse(parameters[2].Trim(), out rTempEquilibTolUpper);
            RTempEquilibTolUpper = rTempEquilibTolUpper;
        }

        public uint RTempEquilibTime
        { get; set; }

        public int RTempEquilibTolLower
        { get; set; }

        public int RTempEquilibTolUpper
        { get; set; }

        /// <summary>
        /// Get value based on type
        /// </summary>
        public Int64 GetValue(string type)
        {
            // Returning Int64 keeps uint times above int.MaxValue positive, e.g. 4294967295, and
            // any name not listed here returns -1.
            if (type == "RTempEquilibTime")
            {
                return RTempEquilibTime;
            }

            if (type == "RTempEquilibTolLower")
            {
                return RTempEquilibTolLower;
            }

            if (type == "RTempEquilibTolUpper")
            {
                return RTempEquilibTolUpper;
            }

            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>
            {
                "RTempEquilibTime",
                "RTempEquilibTolLower",
                "RTempEquilibTolUpper"
            };
        }
    }
}
