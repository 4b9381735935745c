/*
 * Holds the minimum CBus acknowledge delay from a reply. The value comes either from the parameter
 * named CBusMinAckDel or from position 0 of a string list, and GetNames and GetValue expose it by
 * name.
 */
using System;
using System.Collections.Generic;
using static CmdSetApi.BaseCmds.BaseCmdsNabtoDriver;

namespace CmdSetApi.BaseCmds
{
    public class GetCBusMinAckDelayResp
    {
        public int CBusMinAckDel { get; set; }

        public GetCBusMinAckDelayResp()
        { }

        public GetCBusMinAckDelayResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("CBusMinAckDel"))
                {
                    int.TryParse(param.Value, out int value);
                    CBusMinAckDel = value;
                }
            } 
        }

        public GetCBusMinAckDelayResp(List<string> parameters)
        {
            // An empty list makes parameters[0] throw, and text that is not an integer leaves the
            // delay at 0.
            int.TryParse(parameters[0].Trim(), out int cBusMinAckDel);
            CBusMinAckDel = cBusMinAckDel;
        }

        public Int64 GetValue(string type)
        {
            // Any other name returns -1.
            if (type.Equals("CBusMinAckDel"))
            {
                return CBusMinAckDel;
            }

            return -1;
        }

        public List<string> GetNames()
        {
            List<string> names = new List<string>();
            names.Add("CBusMinAckDel");

            return names;
        }
    }
}
