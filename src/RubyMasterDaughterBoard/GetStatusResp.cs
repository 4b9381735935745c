/*
 * Holds a status reply of amplitude, frequency, oscillation count and torque, filled either from
 * named parameters or from four positional serial fields in that order. GetValue returns each of
 * the four by name as a long, and GetNames lists the same four names, so a caller can walk
 * GetNames and read each value through GetValue.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.RubyMasterDaughterBoard
{
    public class GetStatusResp
    {
        public GetStatusResp()
        {
        }

        /// <summary>
        /// Names match exactly and case-sensitively; unknown names are skipped, and absent ones
        /// keep 0.
        /// </summary>
        public GetStatusResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("Amplitude"))
                {
                    int res;
                    // A failed parse leaves 0 rather than throwing.
                    int.TryParse(param.Value, out res);
                    Amplitude = res;
                }
                else if (param.Name.Equals("Freq"))
                {
                    uint res;
                    uint.TryParse(param.Value, out res);
                    Freq = res;
                }
                else if (param.Name.Equals("OscillationCount"))
                {
                    uint res;
                    uint.TryParse(param.Value, out res);
                    OscillationCount = res;
                }

                else if (param.Name.Equals("gTorque"))
                {
                    int res;
                    int.TryParse(param.Value, out res);
                    gTorque = res;
                }
            }
        }
        /// <summary>
        /// A list shorter than four fields throws from the indexer.
        /// </summary>
        public GetStatusResp(List<string> parameters)
        {
            int res;
            int.TryParse(parameters[0].Trim(), out res);
            Amplitude = res;

            uint freq;
            uint.TryParse(parameters[1].Trim(), out freq);
            Freq = freq;

            uint oscillationCount;
            uint.TryParse(parameters[2].Trim(), out oscillationCount);
            OscillationCount = oscillationCount;

            int gTorque;
            int.TryParse(parameters[3].Trim(), out gTorque);
            // this. is needed because the local gTorque hides the property.
            this.gTorque = gTorque;
        }

        public int Amplitude { get; set; }
        public uint Freq { get; set; }
        public uint OscillationCount { get; set; }
        public int gTorque { get; set; }



        /// <summary>
        /// Returning long lets the int and uint fields share one type and keeps -1 free as the
        /// not-found marker, since no uint widens to a negative value.
        /// </summary>
        public long GetValue(string type)
        {
            if (type == "Amplitude")
            {
                return Amplitude;
            }
            else if (type == "Freq")
            {
                return Freq;
            }
            else if (type == "OscillationCount")
            {
                return OscillationCount;
            }
            else if (type == "gTorque")
            {
                return gTorque;
            }
            else
            {
                return -1;
            }
        }
        public List<string> GetNames()
        {
            List<string> names = new List<string>() { "Amplitude", "Freq", "OscillationCount", "gTorque" };
            return names;
        }
    }
}
