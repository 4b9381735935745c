/*
 * Carries the gain and offset pair for deflection scaling from a device reply, decoded either by
 * parameter name or by position. GetValue returns either value using the names from GetNames.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.BRIRONORSensors
{
    public class GetDeflectionScalingResp
    {
        public GetDeflectionScalingResp()
        {

        }

        /// <summary>
        /// Each parameter is checked against both names; if a name repeats, the last occurrence
        /// wins, and a missing name leaves its property at 0.
        /// </summary>
        public GetDeflectionScalingResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("DeflectionGain"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    DeflectionGain = res;
                }
                if(param.Name.Equals("DeflectionOffset"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    DeflectionOffset = res;
                }
            }
        }

        /// <summary>
        /// Expects gain at index 0 and offset at index 1; fewer than two entries throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public GetDeflectionScalingResp(List<string> parameters)
        {
            int deflectionG;
            Int32.TryParse(parameters[0].Trim(), out deflectionG);
            DeflectionGain = deflectionG;
            int deflectionOff;
            Int32.TryParse(parameters[1].Trim(), out deflectionOff);
            DeflectionOffset = deflectionOff;
        }

        public int DeflectionGain { get; set; }
        public int DeflectionOffset { get; set; }

        /// <summary>
        /// Unknown keys return -1.
        /// </summary>
        public long GetValue(String type)
        {
            if (type == "DeflectionGain")
            {
                return DeflectionGain;
            }
            if (type == "DeflectionOffset")
            {
                return DeflectionOffset;
            }

            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>
            {
                "DeflectionGain",
                "DeflectionOffset"
            };
        }
    }
}
