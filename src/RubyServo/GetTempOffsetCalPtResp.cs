/*
 * Holds the target temperature and set-point offset of a calibration-point reply, built from named
 * parameters or from two positional strings, and read back by name; unparsable text leaves a value
 * at 0.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.RubyServo
{
    public class GetTempOffsetCalPtResp
    {
        /// <summary>
        ///  constructor
        /// </summary>
        public GetTempOffsetCalPtResp()
        {

        }

        /// <summary>
        /// Name matching is exact and case-sensitive: other names are ignored, a missing one leaves
        /// its property at 0, and duplicates keep the last value.
        /// </summary>
        public GetTempOffsetCalPtResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("RTargetTemp"))
                {
                    int val = 0;
                    int.TryParse(param.Value, out val);
                    RTargetTemp = val;
                }

                if (param.Name.Equals("SetPtOffsetThou"))
                {
                    int val = 0;
                    int.TryParse(param.Value, out val);
                    SetPtOffsetThou = val;
                }
            }
        }

        /// <summary>
        /// Index 0 is the target temperature and index 1 the offset, matching GetNames order; a
        /// list shorter than two throws ArgumentOutOfRangeException.
        /// </summary>
        public GetTempOffsetCalPtResp(List<string> parameters)
        {
            int rTargetTemp = 0;
            int.TryParse(parameters[0].Trim(), out rTargetTemp);
            RTargetTemp = rTargetTemp;

            int setPtOffsetThou = 0;
            int.TryParse(parameters[1].Trim(), out setPtOffsetThou);
            SetPtOffsetThou = setPtOffsetThou;
        }

        public int RTargetTemp
        { get; set; }

        public int SetPtOffsetThou
        { get; set; }

        /// <summary>
        /// Get value based on type
        /// </summary>
        public Int64 GetValue(string type)
        {
            if (type == "RTargetTemp")
            {
                return RTargetTemp;
            }

            if (type == "SetPtOffsetThou")
            {
                return SetPtOffsetThou;
            }

            // Any name other than the two properties, including null, ends here.
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>
            {
                "RTargetTemp",
                "SetPtOffsetThou"
            };
        }

    }
}
