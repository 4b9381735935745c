/*
 * Holds a saved-torque reply, filled either from named parameters in any order or from positional
 * serial fields, where field 0 is the starting time and field 1 carries the sample text. GetValue
 * and GetNames expose only StartingTime as a number.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.RubyMasterDaughterBoard
{
    public class GetSavedTorqueResp
    {
        public GetSavedTorqueResp()
        {
        }

        public GetSavedTorqueResp(List<NabtoCmdParam> parameters)
        {
            Samples = "";
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("StartingTime"))
                {
                    uint res;
                    // TryParse leaves res at 0 when the text is not a valid uint, so a bad value
                    // reads as StartingTime 0.
                    uint.TryParse(param.Value, out res);
                    StartingTime = res;
                }
                else if (param.Name.Equals("Samples"))
                {
                    Samples = param.Value;
                }
            }
        }
        /// <summary>
        /// Needs at least two fields; a shorter list throws from the indexer.
        /// </summary>
        public GetSavedTorqueResp(List<string> parameters)
        {
            Samples = "";
            uint res;
            uint.TryParse(parameters[0].Trim(), out res);
            StartingTime = res;
            // Field 1 is a length, a space, then the data, the same layout
            // CreateSerialRequestString writes for ARRAY_UINT8; e.g. " 5 abcde" trims to "5 abcde"
            // and keeps "abcde". With no space, Samples stays empty.
            if (parameters[1].Trim().Contains(" "))
            {
                var temp = parameters[1].Trim();
                
                Samples = temp.Substring(temp.IndexOf(' ') + 1);
            }
        }

        public uint StartingTime { get; set; }
        public string Samples { get; set; }

        public long GetValue(string type)
        {
            if (type == "StartingTime")
            {
                return StartingTime;
            }
            else
            {
                // -1 marks any name this reply does not hold, Samples included.
                return -1;
            }
        }
        public List<string> GetNames()
        {
            List<string> names = new List<string>() { "StartingTime" };
            return names;
        }

    }
}
