/*
 * Carries three raw readings from a device reply as signed integers: deflection, load and
 * temperature. They are filled either from named parameters or from a three-item list in that
 * order. GetValue returns each by name, using the keys GetNames lists.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.BRIRONORSensors
{
    public class GetRawReadingsResp
    {
        public GetRawReadingsResp()
        {

        }

        /// <summary>
        /// Matching is exact and case-sensitive, so a parameter named rawload is ignored and
        /// RawLoad stays 0.
        /// </summary>
        public GetRawReadingsResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("RawDeflection"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    RawDeflection = res;
                }
                if (param.Name.Equals("RawLoad"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    RawLoad = res;
                }
                if (param.Name.Equals("RawTemp"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    RawTemp = res;
                }
            }
        }

        /// <summary>
        /// Index 0 is deflection, 1 load and 2 temperature; each entry is trimmed first, and text
        /// that is not a valid Int32 stores 0.
        /// </summary>
        public GetRawReadingsResp(List<string> parameters)
        {
            int rawDeflection;
            Int32.TryParse(parameters[0].Trim(), out rawDeflection);
            RawDeflection = rawDeflection;
            int rawLoad;
            Int32.TryParse(parameters[1].Trim(), out rawLoad);
            RawLoad = rawLoad;
            int rawTemp;
            Int32.TryParse(parameters[2].Trim(), out rawTemp);
            RawTemp = rawTemp;
        }

        public int RawDeflection { get; set; }
        public int RawLoad { get; set; }
        public int RawTemp { get; set; }

        /// <summary>
        /// Unknown names return -1.
        /// </summary>
        public long GetValue(String type)
        {
            if (type == "RawDeflection")
            {
                return RawDeflection;
            }
            if (type == "RawLoad")
            {
                return RawLoad;
            }
            if (type == "RawTemp")
            {
                return RawTemp;
            }

            return -1;
        }

        /// <summary>
        /// The key order matches the positional constructor.
        /// </summary>
        public List<string> GetNames()
        {
            return new List<string>
            {
                "RawDeflection",
                "RawLoad",
                "RawTemp"
            };
        }
    }
}
