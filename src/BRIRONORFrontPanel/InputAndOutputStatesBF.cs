/*
 * Turns a front-panel status reply into typed values. GetStatusResp fills its properties either
 * from named reply parameters or from a positional list of strings. It unpacks the two state bytes
 * bit by bit into InputStatesBF and OutputStatesBF, and parses the duty and DAC readings as
 * integers. GetValue and GetNames expose the same twelve readings under dotted string keys, with
 * flags as 1 or 0, so a caller can walk the names and look each one up.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.BRIRONORFrontPanel
{/// <summary>
 /// This Class Provides status of Inputs to The BRIRONOR Front Panel
 /// </summary>
    public class InputStatesBF
    {
        /// <summary>
        /// Stores the four input flags that GetStatusResp decodes from bits 0–3 of InputStates, in
        /// constructor-argument order.
        /// </summary>
        public InputStatesBF(bool flowGood, bool thermostatGood, bool remoteSwitchAct, bool loadSwitchAct)
        {
            FlowGood = flowGood;
            ThermostatGood = thermostatGood;
            RemoteSwitchAct = remoteSwitchAct;
            LoadSwitchAct = loadSwitchAct;
        }

        public bool FlowGood { get; set; }
        public bool ThermostatGood { get; set; }
        public bool RemoteSwitchAct { get; set; }
        public bool LoadSwitchAct { get; set; }
    }

    /// <summary>
    /// Holds the four output flags decoded from bits 0–3 of OutputStates, bit 0 being ZeroRelay and
    /// bit 3 LocalLed.
    /// </summary>
    public class OutputStatesBF
    {
        public OutputStatesBF(bool zeroRelay, bool loadRelay, bool remoteLed, bool localLed)
        {
            ZeroRelay = zeroRelay;
            LoadRelay = loadRelay;
            RemoteLed = remoteLed;
            LocalLed = localLed;
        }

        public bool ZeroRelay { get; set; }
        public bool LoadRelay { get; set; }
        public bool RemoteLed { get; set; }
        public bool LocalLed { get; set; }
    }

    public class GetStatusResp
    {
        /// <summary>
        /// Leaves InputStates and OutputStates null and all four readings at 0.
        /// </summary>
        public GetStatusResp()
        {
        }
        /// <summary>
        /// Matches each parameter by exact, case-sensitive name and ignores names it does not know;
        /// if a name repeats, the last one wins. A name that never appears leaves its property at
        /// its default, which is null for the two state objects.
        /// </summary>
        public GetStatusResp(List<NabtoCmdParam> parameters)
        {
            int inputStates;
            int outputStates;
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("InputStates"))
                {
                    // TryParse sets inputStates to 0 on unparsable text, so a bad value reads as
                    // all flags false instead of throwing. Example: "5" (binary 0101) makes
                    // FlowGood and RemoteSwitchAct true and the other two false; bits above 3 are
                    // ignored.
                    int.TryParse(param.Value, out inputStates);
                    bool flowGood = ((inputStates >> 0 & 1) == 1);
                    bool thermostatGood = ((inputStates >> 1 & 1) == 1);
                    bool remoteSwitchAct = ((inputStates >> 2 & 1) == 1);
                    bool loadSwitchAct = ((inputStates >> 3 & 1) == 1);
                    InputStates = new InputStatesBF(flowGood, thermostatGood, remoteSwitchAct, loadSwitchAct);

                }
                if (param.Name.Equals("OutputStates"))
                {
                    // Output decoding works the same way: "6" (binary 0110) sets LoadRelay and
                    // RemoteLed and clears ZeroRelay and LocalLed.
                    int.TryParse(param.Value, out outputStates);
                    bool zeroRelay = ((outputStates >> 0 & 1) == 1);
                    bool loadRelay = ((outputStates >> 1 & 1) == 1);
                    bool remoteLed = ((outputStates >> 2 & 1) == 1);
                    bool localLed = ((outputStates >> 3 & 1) == 1);
                    OutputStates = new OutputStatesBF(zeroRelay, loadRelay, remoteLed, localLed);
                }

                if (param.Name.Equals("CurrCoolDuty"))
                {
                    int value;
                    // Unparsable text stores 0, which cannot be told apart from a real zero
                    // reading.
                    int.TryParse(param.Value, out value);
                    CurrCoolDuty = value;
                }
                if (param.Name.Equals("CurrHeatDuty"))
                {
                    int value;
                    int.TryParse(param.Value, out value);
                    CurrHeatDuty = value;
                }
                if (param.Name.Equals("CurrDACP8mV"))
                {
                    int value;
                    int.TryParse(param.Value, out value);
                    CurrDACP8mV = value;
                }
                if (param.Name.Equals("CurrDACP9mV"))
                {
                    int value;
                    int.TryParse(param.Value, out value);
                    CurrDACP9mV = value;
                }
            }
        }
        

        /// <summary>
        /// Reads by position, not by name. Entries 0 to 5 must be the input byte, output byte, cool
        /// duty, heat duty, DAC P8 and DAC P9, in that order. Fewer than six entries throws
        /// ArgumentOutOfRangeException from the list indexer. Each entry is trimmed first, so " 12"
        /// parses as 12.
        /// </summary>
        public GetStatusResp(List<string> parameters)
        {
            int inputStates;
            int outputStates;

            int.TryParse(parameters[0].Trim(), out inputStates);
            bool flowGood = ((inputStates >> 0 & 1) == 1);
            bool thermostatGood = ((inputStates >> 1 & 1) == 1);
            bool remoteSwitchAct = ((inputStates >> 2 & 1) == 1);
            bool loadSwitchAct = ((inputStates >> 3 & 1) == 1);
            InputStates = new InputStatesBF(flowGood, thermostatGood, remoteSwitchAct, loadSwitchAct);


            int.TryParse(parameters[1].Trim(), out outputStates);
            bool zeroRelay = ((outputStates >> 0 & 1) == 1);
            bool loadRelay = ((outputStates >> 1 & 1) == 1);
            bool remoteLed = ((outputStates >> 2 & 1) == 1);
            bool localLed = ((outputStates >> 3 & 1) == 1);
            OutputStates = new OutputStatesBF(zeroRelay, loadRelay, remoteLed, localLed);

            int value;
            int.TryParse(parameters[2].Trim(), out value);
            CurrCoolDuty = value;

            value = 0;
            int.TryParse(parameters[3].Trim(), out value);
            CurrHeatDuty = value;

            value = 0;
            int.TryParse(parameters[4].Trim(), out value);
            CurrDACP8mV = value;

            value = 0;
            int.TryParse(parameters[5].Trim(), out value);
            CurrDACP9mV = value;
        }

        public InputStatesBF InputStates { get; set; }
        public OutputStatesBF OutputStates { get; set; }
        public int CurrCoolDuty { get; set; }
        public int CurrHeatDuty { get; set; }
        public int CurrDACP8mV { get; set; }
        public int CurrDACP9mV { get; set; }

       
        /// <summary>
        /// Compares the key exactly against the names GetNames returns. Flags give 1 or 0, readings
        /// give their int value, and any other key gives -1. The InputStates and OutputStates keys
        /// dereference those objects, so they must already be set, which the parameterless
        /// constructor does not do.
        /// </summary>
        public long GetValue(string type)
        {
            if (type == "InputStates.FlowGood") { return (InputStates.FlowGood == true ? 1 : 0); }
            if (type == "InputStates.ThermostatGood") { return (InputStates.ThermostatGood == true ? 1 : 0); }
            if (type == "InputStates.RemoteSwitchAct") { return (InputStates.RemoteSwitchAct == true ? 1 : 0); }
            if (type == "InputStates.LoadSwitchAct") { return (InputStates.LoadSwitchAct == true ? 1 : 0); }
            if (type == "OutputStates.ZeroRelay") { return (OutputStates.ZeroRelay == true ? 1 : 0); }
            if (type == "OutputStates.LoadRelay") { return (OutputStates.LoadRelay == true ? 1 : 0); }
            if (type == "OutputStates.RemoteLed") { return (OutputStates.RemoteLed == true ? 1 : 0); }
            if (type == "OutputStates.LocalLed") { return (OutputStates.LocalLed == true ? 1 : 0); }
            if (type == "CurrCoolDuty") { return CurrCoolDuty; }
            if (type == "CurrHeatDuty") { return CurrHeatDuty; }
            if (type == "CurrDACP8mV") { return CurrDACP8mV; }
            if (type == "CurrDACP9mV") { return CurrDACP9mV; }
            return -1;
        }
        /// <summary>
        /// Creates a new list on each call, so callers may change it. Every key here is one
        /// GetValue recognizes, ordered inputs, outputs, duties, then DAC readings.
        /// </summary>
        public List<string> GetNames()
        {
            return (new List<string>(new string[] { "InputStates.FlowGood",
                                                    "InputStates.ThermostatGood",
                                                    "InputStates.RemoteSwitchAct",
                                                    "InputStates.LoadSwitchAct",
                                                    "OutputStates.ZeroRelay",
                                                    "OutputStates.LoadRelay",
                                                    "OutputStates.RemoteLed",
                                                    "OutputStates.LocalLed",
                                                    "CurrCoolDuty",
                                                    "CurrHeatDuty",
                                                    "CurrDACP8mV",
                                                    "CurrDACP9mV"}));
        }
    }
}
