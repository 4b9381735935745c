/*
 * Parses controller replies into typed objects that each hold a small, fixed set of integer
 * fields. Every class can be built in two ways. One takes a list of NabtoCmdParam and matches each
 * entry by parameter name, in any order. The other takes a plain list of strings and reads each
 * field by its fixed position after trimming. GetNames returns the field names in that positional
 * order, and GetValue(name) returns one field widened to Int64, so a caller can walk GetNames and
 * read every value without knowing the concrete class. Text that fails to parse becomes 0 and
 * never throws, but a positional list that is too short does throw.
 */
using CmdSetApi.BaseCmds;
using System;
using System.Collections.Generic;

namespace CmdSetApi.ViscTubeController
{
    /// <summary>
    /// Absolute trip values of the four sensors, as returned after applying run-time trips.
    /// </summary>
    public class ApplyRunTimeTripsResp
    {
        /// <summary>
        /// All four trips have public setters, so an instance built with the parameterless
        /// constructor and filled in by hand works like a parsed one.
        /// </summary>
        public int Sensor0AbsTrip { get; set; }
        public int Sensor1AbsTrip { get; set; }
        public int Sensor2AbsTrip { get; set; }
        public int Sensor3AbsTrip { get; set; }

        /// <summary>
        /// Leaves every trip at 0, the same result a reply with no matching parameters produces.
        /// </summary>
        public ApplyRunTimeTripsResp()
        { }

        /// <summary>
        /// Exact, case-sensitive name matching. A missing or unparsable value leaves 0, and the
        /// last duplicate wins.
        /// </summary>
        public ApplyRunTimeTripsResp(List<NabtoCmdParam> parameters)
        {
            // Each parameter is checked against all four names in separate if blocks, so a name
            // that matches none is skipped without error. For example, Sensor1AbsTrip="12"
            // followed by Sensor1AbsTrip="x" ends at 0: the failed TryParse still writes 0, and
            // that write replaces the 12.
            foreach (NabtoCmdParam param in parameters)
            {
                // Equals is called on param.Name itself, so a parameter whose Name is null throws
                // NullReferenceException.
                if (param.Name.Equals("Sensor0AbsTrip"))
                {
                    // The bool result is discarded. A null Value or out-of-range text such as
                    // "3000000000" yields 0, while " 42 " parses to 42 because the default integer
                    // style accepts surrounding white space.
                    int.TryParse(param.Value, out int value);
                    Sensor0AbsTrip = value;
                }
                if (param.Name.Equals("Sensor1AbsTrip"))
                {
                    int.TryParse(param.Value, out int value);
                    Sensor1AbsTrip = value;
                }
                if (param.Name.Equals("Sensor2AbsTrip"))
                {
                    int.TryParse(param.Value, out int value);
                    Sensor2AbsTrip = value;
                }
                if (param.Name.Equals("Sensor3AbsTrip"))
                {
                    int.TryParse(param.Value, out int value);
                    Sensor3AbsTrip = value;
                }
            }
        }

        /// <summary>
        /// The fields are positional, sensor 0 through sensor 3. Fewer than four entries throws;
        /// extra entries are ignored.
        /// </summary>
        public ApplyRunTimeTripsResp(List<string> parameters)
        {
            // A null entry throws at Trim, unlike the named constructor, where a null Value only
            // yields 0. For example, ["5", "-3", "abc", "9"] sets the trips to 5, -3, 0 and 9.
            int.TryParse(parameters[0].Trim(), out int sensor0AbsTrip);
            Sensor0AbsTrip = sensor0AbsTrip;
            int.TryParse(parameters[1].Trim(), out int sensor1AbsTrip);
            Sensor1AbsTrip = sensor1AbsTrip;
            int.TryParse(parameters[2].Trim(), out int sensor2AbsTrip);
            Sensor2AbsTrip = sensor2AbsTrip;
            int.TryParse(parameters[3].Trim(), out int sensor3AbsTrip);
            Sensor3AbsTrip = sensor3AbsTrip;
        }

        /// <summary>
        /// An unknown name returns -1, which cannot be told apart from a real -1 trip value.
        /// </summary>
        public Int64 GetValue(string type)
        {
            // Names are compared exactly and case-sensitively, so "sensor0abstrip" falls through
            // to -1, and a null type throws.
            if (type.Equals("Sensor0AbsTrip"))
            {
                return Sensor0AbsTrip;
            }
            if (type.Equals("Sensor1AbsTrip"))
            {
                return Sensor1AbsTrip;
            }
            if (type.Equals("Sensor2AbsTrip"))
            {
                return Sensor2AbsTrip;
            }
            if (type.Equals("Sensor3AbsTrip"))
            {
                return Sensor3AbsTrip;
            }

            // Each int field widens to Int64 without loss, so -1 is the only ambiguous result.
            return -1;
        }

        /// <summary>
        /// The order matches the positional layout read by the List&lt;string&gt; constructor.
        /// </summary>
        public List<string> GetNames()
        {
            // A new list is built on each call, so a caller can change the returned list without
            // affecting later calls.
            List<string> names = new List<string>();
            names.Add("Sensor0AbsTrip");
            names.Add("Sensor1AbsTrip");
            names.Add("Sensor2AbsTrip");
            names.Add("Sensor3AbsTrip");

            return names;
        }
    }


    /// <summary>
    /// Same four absolute trip fields as ApplyRunTimeTripsResp, returned after a trip delta is
    /// applied.
    /// </summary>
    public class ApplyTripDeltaResp
    {
        /// <summary>
        /// These wire names are identical to those in ApplyRunTimeTripsResp, so the same parameter
        /// list parses the same way into either class.
        /// </summary>
        public int Sensor0AbsTrip { get; set; }
        public int Sensor1AbsTrip { get; set; }
        public int Sensor2AbsTrip { get; set; }
        public int Sensor3AbsTrip { get; set; }

        /// <summary>
        /// All four trips start at 0.
        /// </summary>
        public ApplyTripDeltaResp()
        { }

        /// <summary>
        /// Exact name matching. A missing or unparsable value stays 0, and the last duplicate wins.
        /// </summary>
        public ApplyTripDeltaResp(List<NabtoCmdParam> parameters)
        {
            // An empty list leaves all four trips at 0, and a parameter with an unrecognised name
            // changes nothing.
            foreach (NabtoCmdParam param in parameters)
            {
                // A null Name throws here. A null Value parses to 0.
                if (param.Name.Equals("Sensor0AbsTrip"))
                {
                    int.TryParse(param.Value, out int value);
                    Sensor0AbsTrip = value;
                }
                if (param.Name.Equals("Sensor1AbsTrip"))
                {
                    int.TryParse(param.Value, out int value);
                    Sensor1AbsTrip = value;
                }
                if (param.Name.Equals("Sensor2AbsTrip"))
                {
                    int.TryParse(param.Value, out int value);
                    Sensor2AbsTrip = value;
                }
                if (param.Name.Equals("Sensor3AbsTrip"))
                {
                    int.TryParse(param.Value, out int value);
                    Sensor3AbsTrip = value;
                }
            }
        }

        /// <summary>
        /// Sensors 0 to 3 in order. At least four entries are required.
        /// </summary>
        public ApplyTripDeltaResp(List<string> parameters)
        {
            // For example, ["100", " 200 ", "n/a", "-7"] yields 100, 200, 0 and -7, because "n/a"
            // fails TryParse and takes its default of 0.
            int.TryParse(parameters[0].Trim(), out int sensor0AbsTrip);
            Sensor0AbsTrip = sensor0AbsTrip;
            int.TryParse(parameters[1].Trim(), out int sensor1AbsTrip);
            Sensor1AbsTrip = sensor1AbsTrip;
            int.TryParse(parameters[2].Trim(), out int sensor2AbsTrip);
            Sensor2AbsTrip = sensor2AbsTrip;
            int.TryParse(parameters[3].Trim(), out int sensor3AbsTrip);
            Sensor3AbsTrip = sensor3AbsTrip;
        }

        /// <summary>
        /// An unknown name returns -1.
        /// </summary>
        public Int64 GetValue(string type)
        {
            // This is an exact, case-sensitive comparison, and a null type throws.
            if (type.Equals("Sensor0AbsTrip"))
            {
                return Sensor0AbsTrip;
            }
            if (type.Equals("Sensor1AbsTrip"))
            {
                return Sensor1AbsTrip;
            }
            if (type.Equals("Sensor2AbsTrip"))
            {
                return Sensor2AbsTrip;
            }
            if (type.Equals("Sensor3AbsTrip"))
            {
                return Sensor3AbsTrip;
            }

            return -1;
        }

        /// <summary>
        /// The names come back in the same order that the positional constructor reads the entries.
        /// </summary>
        public List<string> GetNames()
        {
            List<string> names = new List<string>();
            names.Add("Sensor0AbsTrip");
            names.Add("Sensor1AbsTrip");
            names.Add("Sensor2AbsTrip");
            names.Add("Sensor3AbsTrip");

            return names;
        }
    }


    /// <summary>
    /// Same board fields as BaseCmds.GetBoardInfoResp but without ProductName. Both share a class
    /// name in different namespaces, so the using directives decide which one is bound.
    /// </summary>
    public class GetBoardInfoResp
    {
        /// <summary>
        /// Each field is a signed int, so a reported BoardSN above 2147483647 fails TryParse and is
        /// stored as 0.
        /// </summary>
        public int BoardType { get; set; }
        public int BoardRev { get; set; }
        public int BoardFWVersion { get; set; }
        public int BoardSN { get; set; }

        /// <summary>
        /// All four board fields start at 0.
        /// </summary>
        public GetBoardInfoResp()
        { }

        /// <summary>
        /// Any ProductName parameter in the reply is ignored here.
        /// </summary>
        public GetBoardInfoResp(List<NabtoCmdParam> parameters)
        {
            // Only the four names below are recognised; any other parameter, ProductName included,
            // is skipped. A repeated name keeps its last value, even when that value fails to
            // parse and becomes 0.
            foreach (NabtoCmdParam param in parameters)
            {
                // A null Name throws here.
                if (param.Name.Equals("BoardType"))
                {
                    int.TryParse(param.Value, out int value);
                    BoardType = value;
                }
                if (param.Name.Equals("BoardRev"))
                {
                    int.TryParse(param.Value, out int value);
                    BoardRev = value;
                }
                if (param.Name.Equals("BoardFWVersion"))
                {
                    int.TryParse(param.Value, out int value);
                    BoardFWVersion = value;
                }
                if (param.Name.Equals("BoardSN"))
                {
                    int.TryParse(param.Value, out int value);
                    BoardSN = value;
                }
            }
        }

        /// <summary>
        /// Reads only the first four positions. A fifth entry with product text is ignored.
        /// </summary>
        public GetBoardInfoResp(List<string> parameters)
        {
            // Positions 0 to 3 are BoardType, BoardRev, BoardFWVersion and BoardSN. For example,
            // ["3", "2", "105", "77"] sets them in that order, and a list with fewer than four
            // entries throws ArgumentOutOfRangeException.
            int.TryParse(parameters[0].Trim(), out int boardType);
            BoardType = boardType;
            int.TryParse(parameters[1].Trim(), out int boardRev);
            BoardRev = boardRev;
            int.TryParse(parameters[2].Trim(), out int boardFWVersion);
            BoardFWVersion = boardFWVersion;
            int.TryParse(parameters[3].Trim(), out int boardSN);
            BoardSN = boardSN;
        }

        /// <summary>
        /// An unknown name returns -1.
        /// </summary>
        public Int64 GetValue(string type)
        {
            // This is exact, case-sensitive matching, and a null type throws.
            if (type.Equals("BoardType"))
            {
                return BoardType;
            }  
            if (type.Equals("BoardRev"))
            {
                return BoardRev;
            }  
            if (type.Equals("BoardFWVersion"))
            {
                return BoardFWVersion;
            }  
            if (type.Equals("BoardSN"))
            {
                return BoardSN;
            }  

            return -1;
        }

        /// <summary>
        /// The order matches the positional layout read by the List&lt;string&gt; constructor.
        /// </summary>
        public List<string> GetNames()
        {
            List<string> names = new List<string>();
            names.Add("BoardType");
            names.Add("BoardRev");
            names.Add("BoardFWVersion");
            names.Add("BoardSN");

            return names;
        }
    }


    /// <summary>
    /// Same shape as BaseCmds.GetCBusMaxFreqResp, under this namespace.
    /// </summary>
    public class GetCBusMaxFreqResp
    {
        /// <summary>
        /// As a uint, this field accepts values from 0 up to 4294967295, beyond what an int can
        /// hold.
        /// </summary>
        public uint CBusMaxFrequency { get; set; }

        public GetCBusMaxFreqResp()
        { }

        /// <summary>
        /// Only CBusMaxFrequency is read; every other parameter is ignored, and if the name appears
        /// more than once, the last value wins.
        /// </summary>
        public GetCBusMaxFreqResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("CBusMaxFrequency"))
                {
                    // Negative or non-numeric text becomes 0.
                    uint.TryParse(param.Value, out uint value);
                    CBusMaxFrequency = value;
                }
            }
        }

        /// <summary>
        /// Only the first entry is read; any further entries are ignored.
        /// </summary>
        public GetCBusMaxFreqResp(List<string> parameters)
        {
            // An empty list throws.
            uint.TryParse(parameters[0].Trim(), out uint cBusMaxFrequency);
            CBusMaxFrequency = cBusMaxFrequency;
        }

        /// <summary>
        /// Int64 holds the full uint range. An unknown name returns -1.
        /// </summary>
        public Int64 GetValue(string type)
        {
            if (type.Equals("CBusMaxFrequency"))
            {
                return CBusMaxFrequency;
            }

            // Because the field is unsigned, a real frequency can never be -1, so here -1 always
            // means an unknown name.
            return -1;
        }

        /// <summary>
        /// This returns the single name that the positional constructor expects at index 0.
        /// </summary>
        public List<string> GetNames()
        {
            List<string> names = new List<string>();
            names.Add("CBusMaxFrequency");

            return names;
        }
    }


    /// <summary>
    /// Same shape as BaseCmds.GetCBusMinAckDelayResp, under this namespace.
    /// </summary>
    public class GetCBusMinAckDelayResp
    {
        /// <summary>
        /// This value is a signed int, so negative text such as "-5" parses as -5 rather than
        /// becoming 0.
        /// </summary>
        public int CBusMinAckDel { get; set; }

        public GetCBusMinAckDelayResp()
        { }

        /// <summary>
        /// Only CBusMinAckDel is matched, and if it repeats, the last occurrence wins.
        /// </summary>
        public GetCBusMinAckDelayResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("CBusMinAckDel"))
                {
                    // Text that fails to parse becomes 0.
                    int.TryParse(param.Value, out int value);
                    CBusMinAckDel = value;
                }
            }
        }

        /// <summary>
        /// Only the first entry is read; any further entries are ignored.
        /// </summary>
        public GetCBusMinAckDelayResp(List<string> parameters)
        {
            // An empty list throws.
            int.TryParse(parameters[0].Trim(), out int cBusMinAckDel);
            CBusMinAckDel = cBusMinAckDel;
        }

        public Int64 GetValue(string type)
        {
            if (type.Equals("CBusMinAckDel"))
            {
                return CBusMinAckDel;
            }

            // A stored value of -1 gives the same result as an unknown name, so callers cannot
            // tell the two apart.
            return -1;
        }

        public List<string> GetNames()
        {
            List<string> names = new List<string>();
            names.Add("CBusMinAckDel");

            return names;
        }
    }


    /// <summary>
    /// Same shape as BaseCmds.GetCBusVerResp, under this namespace.
    /// </summary>
    public class GetCBusVerResp
    {
        public int CBusVersion { get; set; }

        public GetCBusVerResp()
        { }

        /// <summary>
        /// Only CBusVersion is matched, and if it repeats, the last occurrence wins.
        /// </summary>
        public GetCBusVerResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("CBusVersion"))
                {
                    // Text that fails to parse becomes 0.
                    int.TryParse(param.Value, out int value);
                    CBusVersion = value;
                }
            }
        }

        /// <summary>
        /// Only the first entry is read; any further entries are ignored.
        /// </summary>
        public GetCBusVerResp(List<string> parameters)
        {
            // An empty list throws.
            int.TryParse(parameters[0].Trim(), out int cBusVersion);
            CBusVersion = cBusVersion;
        }

        public Int64 GetValue(string type)
        {
            if (type.Equals("CBusVersion"))
            {
                return CBusVersion;
            }

            // A stored version of -1 gives the same result as an unknown name.
            return -1;
        }

        public List<string> GetNames()
        {
            List<string> names = new List<string>();
            names.Add("CBusVersion");

            return names;
        }
    }


    /// <summary>
    /// Current, voltage and power readings for each of the four sensors. They are held as raw
    /// integers with no unit scaling applied.
    /// </summary>
    public class GetDetailedStatusResp
    {
        /// <summary>
        /// The fields are grouped three per sensor, and each sensor has the same current, volt and
        /// power layout.
        /// </summary>
        public int Sensor0Current { get; set; }
        public int Sensor0Volt { get; set; }
        public int Sensor0Power { get; set; }
        public int Sensor1Current { get; set; }
        public int Sensor1Volt { get; set; }
        public int Sensor1Power { get; set; }
        public int Sensor2Current { get; set; }
        public int Sensor2Volt { get; set; }
        public int Sensor2Power { get; set; }
        public int Sensor3Current { get; set; }
        public int Sensor3Volt { get; set; }
        public int Sensor3Power { get; set; }

        /// <summary>
        /// All twelve readings start at 0.
        /// </summary>
        public GetDetailedStatusResp()
        { }

        /// <summary>
        /// Exact name matching. Any reading that is missing or unparsable stays 0.
        /// </summary>
        public GetDetailedStatusResp(List<NabtoCmdParam> parameters)
        {
            // Each parameter is compared with all twelve names, and a name outside that set is
            // skipped. A reply that covers only some sensors leaves the rest at 0, so a 0 cannot
            // be told apart from a missing reading.
            foreach (NabtoCmdParam param in parameters)
            {
                // A null Name throws here. A null Value or an int overflow gives 0.
                if (param.Name.Equals("Sensor0Current"))
                {
                    int.TryParse(param.Value, out int value);
                    Sensor0Current = value;
                }
                if (param.Name.Equals("Sensor0Volt"))
                {
                    int.TryParse(param.Value, out int value);
                    Sensor0Volt = value;
                }
                if (param.Name.Equals("Sensor0Power"))
                {
                    int.TryParse(param.Value, out int value);
                    Sensor0Power = value;
                }
                if (param.Name.Equals("Sensor1Current"))
                {
                    int.TryParse(param.Value, out int value);
                    Sensor1Current = value;
                }
                if (param.Name.Equals("Sensor1Volt"))
                {
                    int.TryParse(param.Value, out int value);
                    Sensor1Volt = value;
                }
                if (param.Name.Equals("Sensor1Power"))
                {
                    int.TryParse(param.Value, out int value);
                    Sensor1Power = value;
                }
                if (param.Name.Equals("Sensor2Current"))
                {
                    int.TryParse(param.Value, out int value);
                    Sensor2Current = value;
                }
                if (param.Name.Equals("Sensor2Volt"))
                {
                    int.TryParse(param.Value, out int value);
                    Sensor2Volt = value;
                }
                if (param.Name.Equals("Sensor2Power"))
                {
                    int.TryParse(param.Value, out int value);
                    Sensor2Power = value;
                }
                if (param.Name.Equals("Sensor3Current"))
                {
                    int.TryParse(param.Value, out int value);
                    Sensor3Current = value;
                }
                if (param.Name.Equals("Sensor3Volt"))
                {
                    int.TryParse(param.Value, out int value);
                    Sensor3Volt = value;
                }
                if (param.Name.Equals("Sensor3Power"))
                {
                    int.TryParse(param.Value, out int value);
                    Sensor3Power = value;
                }
            }
        }

        /// <summary>
        /// There are three fields per sensor in the order current, volt, power, for sensors 0 to 3.
        /// Entry 4, for example, is Sensor1Volt. Twelve entries are required, or it throws.
        /// </summary>
        public GetDetailedStatusResp(List<string> parameters)
        {
            // Index = sensor × 3 + offset, where offset is 0 for current, 1 for volt and 2 for
            // power. For example, Sensor2Power is at 2 × 3 + 2 = 8. A list of eleven entries
            // throws at index 11 after the first eleven fields have been assigned.
            int.TryParse(parameters[0].Trim(), out int sensor0Current);
            Sensor0Current = sensor0Current;
            int.TryParse(parameters[1].Trim(), out int sensor0Volt);
            Sensor0Volt = sensor0Volt;
            int.TryParse(parameters[2].Trim(), out int sensor0Power);
            Sensor0Power = sensor0Power;
            int.TryParse(parameters[3].Trim(), out int sensor1Current);
            Sensor1Current = sensor1Current;
            int.TryParse(parameters[4].Trim(), out int sensor1Volt);
            Sensor1Volt = sensor1Volt;
            int.TryParse(parameters[5].Trim(), out int sensor1Power);
            Sensor1Power = sensor1Power;
            int.TryParse(parameters[6].Trim(), out int sensor2Current);
            Sensor2Current = sensor2Current;
            int.TryParse(parameters[7].Trim(), out int sensor2Volt);
            Sensor2Volt = sensor2Volt;
            int.TryParse(parameters[8].Trim(), out int sensor2Power);
            Sensor2Power = sensor2Power;
            int.TryParse(parameters[9].Trim(), out int sensor3Current);
            Sensor3Current = sensor3Current;
            int.TryParse(parameters[10].Trim(), out int sensor3Volt);
            Sensor3Volt = sensor3Volt; 
            int.TryParse(parameters[11].Trim(), out int sensor3Power);
            Sensor3Power = sensor3Power; 
        }

        /// <summary>
        /// An unknown name returns -1, which matches a stored reading of -1.
        /// </summary>
        public Int64 GetValue(string type)
        {
            // Names are matched exactly and case-sensitively, in the same order as GetNames, and a
            // null type throws.
            if (type.Equals("Sensor0Current"))
            {
                return Sensor0Current;
            }
            if (type.Equals("Sensor0Volt"))
            {
                return Sensor0Volt;
            }
            if (type.Equals("Sensor0Power"))
            {
                return Sensor0Power;
            } 
            if (type.Equals("Sensor1Current"))
            {
                return Sensor1Current;
            }
            if (type.Equals("Sensor1Volt"))
            {
                return Sensor1Volt;
            }
            if (type.Equals("Sensor1Power"))
            {
                return Sensor1Power;
            } 
            if (type.Equals("Sensor2Current"))
            {
                return Sensor2Current;
            }
            if (type.Equals("Sensor2Volt"))
            {
                return Sensor2Volt;
            }
            if (type.Equals("Sensor2Power"))
            {
                return Sensor2Power;
            } 
            if (type.Equals("Sensor3Current"))
            {
                return Sensor3Current;
            }
            if (type.Equals("Sensor3Volt"))
            {
                return Sensor3Volt;
            }
            if (type.Equals("Sensor3Power"))
            {
                return Sensor3Power;
            } 

            return -1;
        }

        /// <summary>
        /// The order matches the twelve positional fields read by the List&lt;string&gt;
        /// constructor.
        /// </summary>
        public List<string> GetNames()
        {
            List<string> names = new List<string>();
            names.Add("Sensor0Current");
            names.Add("Sensor0Volt");
            names.Add("Sensor0Power");
            names.Add("Sensor1Current");
            names.Add("Sensor1Volt");
            names.Add("Sensor1Power");
            names.Add("Sensor2Current");
            names.Add("Sensor2Volt");
            names.Add("Sensor2Power");
            names.Add("Sensor3Current");
            names.Add("Sensor3Volt");
            names.Add("Sensor3Power");

            return names;
        }
    }
}
