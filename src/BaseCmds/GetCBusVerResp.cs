/*
 * Holds the CBus protocol version from a reply. The value comes from the CBusVersion parameter or
 * from position 0 of a string list, and GetNames and GetValue expose it by name.
 */
using System;
using System.Collections.Generic;
using static CmdSetApi.BaseCmds.BaseCmdsNabtoDriver;

namespace CmdSetApi.BaseCmds
{
    public class GetCBusVerResp
    {
        public int CBusVersion { get; set; }

        public GetCBusVerResp()
        { }

        public GetCBusVerResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                // The match is exact and case-sensitive; without a CBusVersion entry the version
                // stays 0.
                if (param.Name.Equals("CBusVersion"))
                {
                    int.TryParse(param.Value, out int value);
                    CBusVersion = value;
                }
            } 
        }

        public GetCBusVerResp(List<string> parameters)
        {
            // Whitespace is trimmed before parsing, so " 3" reads as 3; non-numeric text gives 0.
            int.TryParse(parameters[0].Trim(), out int cBusVersion);
            CBusVersion = cBusVersion;
        }

        public Int64 GetValue(string type)
        {
            if (type.Equals("CBusVersion"))
            {
                return CBusVersion;
            }

            return -1;
        }

        public List<string> GetNames()
        {
            List<string> names = new List<string>();
            names.Add("CBusVersion");

            return names;
        }
    }
}
