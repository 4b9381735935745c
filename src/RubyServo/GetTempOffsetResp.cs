/*
 * Holds a temperature-offset reply made of a calibration flag, the target temperature and the
 * set-point offset, all as int. Values come from named parameters or from three positional
 * strings. GetValue and GetNames expose them by name, in the same order the positional constructor
 * reads them.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.RubyServo
{
    public class GetTempOffsetResp
    {
        /// <summary>
        ///  constructor
        /// </summary>
        public GetTempOffsetResp()
        {

        }

        /// <summary>
        /// Each parameter is checked against all three names with case-sensitive Equals; unmatched
        /// names are dropped, absent ones stay 0, and a repeated name overwrites the earlier value.
        /// </summary>
        public GetTempOffsetResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("IsTempCaled"))
                {
                    int val = 0;
                    int.TryParse(param.Value, out val);
                    IsTempCaled = val;
                }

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

        public GetTempOffsetResp(List<string> parameters)
        {
            // Index 0 is the flag, 1 the target temperature and 2 the offset; a shorter list
            // throws ArgumentOutOfRangeException, and text such as "1.5" fails int parsing and
            // yields 0.
            int isTempCaled = 0;
            int.TryParse(parameters[0].Trim(), out isTempCaled);
            IsTempCaled = isTempCaled;

            int rTargetTemp = 0;
            int.TryParse(parameters[1].Trim(), out rTargetTemp);
            RTargetTemp = rTargetTemp;

            int setPtOffsetThou = 0;
            int.TryParse(parameters[2].Trim(), out setPtOffsetThou);
            SetPtOffsetThou = setPtOffsetThou;
        }

        public int IsTempCaled
        { get; set; }

        public int RTargetTemp
        { get; set; }

        public int SetPtOffsetThou
        { get; set; }

        /// <summary>
        /// Get value based on type
        /// </summary>
        public Int64 GetValue(string type)
        {
            if (type == "IsTempCaled")
            {
                return IsTempCaled;
            }

            if (type == "RTargetTemp")
            {
                return RTargetTemp;
            }

            if (type == "SetPtOffsetThou")
            {
                return SetPtOffsetThou;
            }

            // Reached for any name outside the three above, including null.
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>
            {
                "IsTempCaled",
                "RTargetTemp",
                "SetPtOffsetThou"
            };
        }
    }
}
