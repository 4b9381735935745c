/*
 * Turns an axis-parameter reply into typed fields, either from name/value pairs or from a
 * positional list of strings, and exposes each field under a flat string key. Both parameterised
 * constructors decode the options word into an AxisOptionsBF by bit position and parse seven
 * numeric fields, leaving any failed parse as 0. GetNames returns the keys GetValue accepts, in
 * the same order, so a caller can walk GetNames and fetch each value as a long. Adding a field
 * means adding it to both methods and to each constructor.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.SampleHandler
{

    public class GetAxisParametersResp
    {

        /// <summary>
        /// Leaves AxisOptions null and every number 0, so GetValue on an AxisOptions key throws
        /// NullReferenceException until AxisOptions is assigned.
        /// </summary>
        public GetAxisParametersResp()
        {

        }

        /// <summary>
        /// Matches each parameter by exact, case-sensitive name and skips unknown names. A repeated
        /// name overwrites the earlier value, and a missing name leaves its property at its
        /// default, so AxisOptions stays null if its name never appears.
        /// </summary>
        public GetAxisParametersResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam p in parameters)
            {
                if (p.Name.Equals("AxisOptions"))
                {
                    int i;
                    // Text that does not parse as a decimal Int32 leaves i at 0, which decodes to
                    // all flags false. Example: "197" is binary 11000101, so HomeHardstop,
                    // IncrementCw, Microstepping0 and Microstepping1 are true; bits 3 to 5 are not
                    // read.
                    Int32.TryParse(p.Value, out i);
                    bool homeHardstop = (i & (1 << 0)) == 1; 
                    bool centerhomeflag = ((i >> 1) & 1) == 1; 
                    bool incrementCw = ((i >> 2) & 1) == 1; 
                    bool microstepping0 = ((i >> 6) & 1) == 1; 
                    bool microstepping1 = ((i >> 7) & 1) == 1; 
                    bool microstepping2 = ((i >> 8) & 1) == 1;

                    AxisOptions = new AxisOptionsBF(homeHardstop, centerhomeflag, incrementCw, microstepping0, microstepping1, microstepping2);
                    continue;
                }

                if (p.Name.Equals("HomeOffset"))
                {
                    int homeOffset;
                    Int32.TryParse(p.Value, out homeOffset);

                    HomeOffset = homeOffset;
                    continue;
                }

                if (p.Name.Equals("HomeVelocity"))
                {
                    int homeVelocity;
                    Int32.TryParse(p.Value, out homeVelocity);

                    HomeVelocity = homeVelocity;
                    continue;
                }

                if (p.Name.Equals("IdleCurrent"))
                {
                    int idleCurrent;
                    Int32.TryParse(p.Value, out idleCurrent);

                    IdleCurrent = idleCurrent;
                    continue;
                }

                if (p.Name.Equals("WeakCurrent"))
                {
                    int weakCurrent;
                    Int32.TryParse(p.Value, out weakCurrent);

                    WeakCurrent = weakCurrent;
                    continue;
                }

                if (p.Name.Equals("StrongCurrent"))
                {
                    int strongCurrent;
                    Int32.TryParse(p.Value, out strongCurrent);

                    StrongCurrent = strongCurrent;
                    continue;
                }

                if (p.Name.Equals("MaxVelocity"))
                {
                    UInt32 maxVelocity;
                    // UInt32.TryParse rejects negative or too-large text, so such a value becomes
                    // 0 rather than wrapping.
                    UInt32.TryParse(p.Value, out maxVelocity);

                    MaxVelocity = maxVelocity;
                    continue;
                }

                if (p.Name.Equals("MaxAcceleration"))
                {
                    UInt32 maxAcceleration;
                    UInt32.TryParse(p.Value, out maxAcceleration);

                    MaxAcceleration = maxAcceleration;
                    continue;
                }

            }
        }

        /// <summary>
        /// Reads fixed positions 0 to 7: options, home offset, home velocity, idle, weak and strong
        /// current, max velocity and max acceleration. Fewer than eight items throws
        /// ArgumentOutOfRangeException, a null item throws on Trim, and extra items are ignored.
        /// </summary>
        public GetAxisParametersResp(List<string> parameters)
        {

            int i;
            // The options word is read as decimal here too, with the same bit layout as the
            // named-parameter constructor; unparsable text gives 0.
            Int32.TryParse(parameters[0].Trim(), out i);
            bool homeHardstop = (i & (1 << 0)) == 1; 
            bool centerhomeflag = ((i >> 1) & 1) == 1; 
            bool incrementCw = ((i >> 2) & 1) == 1; 
            bool microstepping0 = ((i >> 6) & 1) == 1; 
            bool microstepping1 = ((i >> 7) & 1) == 1; 
            bool microstepping2 = ((i >> 8) & 1) == 1;

            AxisOptions = new AxisOptionsBF(homeHardstop, centerhomeflag, incrementCw, microstepping0, microstepping1, microstepping2);

            int homeOffset;
            Int32.TryParse(parameters[1].Trim(), out homeOffset);
            HomeOffset = homeOffset;

            int homeVelocity;
            Int32.TryParse(parameters[2].Trim(), out homeVelocity);
            HomeVelocity = homeVelocity;

            int idleCurrent;
            Int32.TryParse(parameters[3].Trim(), out idleCurrent);
            IdleCurrent = idleCurrent;

            int weakCurrent;
            Int32.TryParse(parameters[4].Trim(), out weakCurrent);
            WeakCurrent = weakCurrent;

            int strongCurrent;
            Int32.TryParse(parameters[5].Trim(), out strongCurrent);
            StrongCurrent = strongCurrent;

            uint maxVelocity;
            UInt32.TryParse(parameters[6].Trim(), out maxVelocity);
            MaxVelocity = maxVelocity;

            uint maxAcceleration;
            UInt32.TryParse(parameters[7].Trim(), out maxAcceleration);
            MaxAcceleration = maxAcceleration;
        }

        public AxisOptionsBF AxisOptions { get; set; }

        public int HomeOffset { get; set; }

        public int HomeVelocity { get; set; }

        public int IdleCurrent { get; set; }

        public int WeakCurrent { get; set; }

        public int StrongCurrent { get; set; }

        public UInt32 MaxVelocity { get; set; }

        public UInt32 MaxAcceleration { get; set; }

        /// <summary>
        /// Maps a key from GetNames to its value and turns each flag into 1 or 0. Any other key,
        /// including one that differs only in case, returns -1. The long return type holds the full
        /// UInt32 range of MaxVelocity and MaxAcceleration without wrapping.
        /// </summary>
        public long GetValue(string type)
        {
            if (type == "AxisOptions.HomeHardstop")
            {
                return AxisOptions.HomeHardstop ? 1 : 0;
            }

            if (type == "AxisOptions.Centerhomeflag")
            {
                return AxisOptions.Centerhomeflag ? 1 : 0;
            }

            if (type == "AxisOptions.IncrementCw")
            {
                return AxisOptions.IncrementCw ? 1 : 0;
            }

            if (type == "AxisOptions.Microstepping0")
            {
                return AxisOptions.Microstepping0 ? 1 : 0;
            }

            if (type == "AxisOptions.Microstepping1")
            {
                return AxisOptions.Microstepping1 ? 1 : 0;
            }

            if (type == "AxisOptions.Microstepping2")
            {
                return AxisOptions.Microstepping2 ? 1 : 0;
            }

            if (type == "HomeOffset")
            {
                return HomeOffset;
            }

            if (type == "HomeVelocity")
            {
                return HomeVelocity;
            }

            if (type == "IdleCurrent")
            {
                return IdleCurrent;
            }

            if (type == "WeakCurrent")
            {
                return WeakCurrent;
            }

            if (type == "StrongCurrent")
            {
                return StrongCurrent;
            }

            if (type == "MaxVelocity")
            {
                return MaxVelocity;
            }

            if (type == "MaxAcceleration")
            {
                return MaxAcceleration;
            }

            return -1;
        }

        /// <summary>
        /// Builds a new list on each call, so changing it affects no later call. Its entries and
        /// order must match the keys GetValue tests.
        /// </summary>
        public List<string> GetNames()
        {
            List<string> names = new List<string>();

            names.Add("AxisOptions.HomeHardstop");
            names.Add("AxisOptions.Centerhomeflag");
            names.Add("AxisOptions.IncrementCw");
            names.Add("AxisOptions.Microstepping0");
            names.Add("AxisOptions.Microstepping1");
            names.Add("AxisOptions.Microstepping2");
            names.Add("HomeOffset");
            names.Add("HomeVelocity");
            names.Add("IdleCurrent");
            names.Add("WeakCurrent");
            names.Add("StrongCurrent");
            names.Add("MaxVelocity");
            names.Add("MaxAcceleration");

            return names;
        }
    } // class GetAxisParametersResp
} // namespace CmdSetApi.SampleHandler
