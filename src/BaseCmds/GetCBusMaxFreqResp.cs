/*
 * Holds the maximum CBus frequency from a reply. The value comes either from the parameter named
 * CBusMaxFrequency or from the first entry of a positional string list, and GetNames and GetValue
 * expose it by name.
 */
using System;
using System.Collections.Generic;
using static CmdSetApi.BaseCmds.BaseCmdsNabtoDriver;

namespace CmdSetApi.BaseCmds
{
    public class GetCBusMaxFreqResp
    {
        public uint CBusMaxFrequency { get; set; }

        public GetCBusMaxFreqResp()
        { }

        public GetCBusMaxFreqResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("CBusMaxFrequency"))
                {
                    // uint.TryParse gives 0 for empty, negative or non-numeric text, and for
                    // numbers above uint.MaxValue.
                    uint.TryParse(param.Value, out uint value);
                    CBusMaxFrequency = value;
                }
            }
        }

        public GetCBusMaxFreqResp(List<string> parameters)
        {
            uint.TryParse(parameters[0].Trim(), out uint cBusMaxFrequency);
            CBusMaxFrequency = cBusMaxFrequency;
        }

        public Int64 GetValue(string type)
        {
            if (type.Equals("CBusMaxFrequency"))
            {
                // A long holds every uint value, so the -1 returned for an unknown name cannot
                // collide with a real frequency.
                return CBusMaxFrequency;
            }

            return -1;
        }

        public List<string> GetNames()
        {
            List<string> names = new List<string>();
            names.Add("CBusMaxFrequency");

            return names;
        }
    }
}
