/*
 * Decodes the load gain and offset from a device reply, by parameter name or by position. Callers
 * read either value back through GetValue using the keys from GetNames.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.BRIRONORSensors
{
    public class GetLoadScalingResp
    {
        public GetLoadScalingResp()
        {

        }

        /// <summary>
        /// Only LoadGain and LoadOffset are taken; a missing name leaves 0, and a value that fails
        /// to parse also becomes 0.
        /// </summary>
        public GetLoadScalingResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("LoadGain"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    LoadGain = res;
                }
                if (param.Name.Equals("LoadOffset"))
                {
                    int res;
                    Int32.TryParse(param.Value, out res);
                    LoadOffset = res;
                }
            }
        }

        /// <summary>
        /// Gain must be at index 0 and offset at index 1; a shorter list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public GetLoadScalingResp(List<string> parameters)
        {
            int loadG;
            Int32.TryParse(parameters[0].Trim(), out loadG);
            LoadGain = loadG;
            int loadOffset;
            Int32.TryParse(parameters[1].Trim(), out loadOffset);
            LoadOffset = loadOffset;
        }

        public int LoadGain { get; set; }
        public int LoadOffset { get; set; }

        /// <summary>
        /// Any other key returns -1.
        /// </summary>
        public long GetValue(String type)
        {
            if (type == "LoadGain")
            {
                return LoadGain;
            }
            if (type == "LoadOffset")
            {
                return LoadOffset;
            }

            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>
            {
                "LoadGain",
                "LoadOffset"
            };
        }
    }
}
