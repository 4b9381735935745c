/*
 * Decodes text replies from a device command set into typed objects, with one response class per
 * command and small holder classes for groups of flag bits. Each response class can be built from
 * name/value pairs (List<NabtoCmdParam>), matched by name, or from a positional list of strings in
 * a fixed order. Both paths parse with Int32.TryParse, so any field whose text does not parse
 * becomes 0. After construction, GetNames lists the keys that GetValue accepts, so a caller can
 * read every field generically as Int64: flags map to 1 or 0 and unknown keys to -1.
 * GetLegacyStatusResp also unpacks a packed integer into a LegacyStatusFlagsBF.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.BRIRONOR
{
    /// <summary>
    /// Holds two independent enable flags; the constructor copies them and both stay settable
    /// afterward.
    /// </summary>
    public class TempCntrlModeBF
    {
        public TempCntrlModeBF(bool coolEn, bool heatEn)
        {
            CoolEn = coolEn;
            HeatEn = heatEn;
        }

        public Boolean CoolEn { get; set; }

        public Boolean HeatEn { get; set; }
    }

    /// <summary>
    /// Holds four error flags as separate booleans. The constructor argument order matches the
    /// property order, and because every argument is bool, swapping two of them still compiles, so
    /// keep the order when calling it.
    /// </summary>
    public class ErrorBitsBF
    {
        public ErrorBitsBF(bool flashfail, bool sensormia, bool frontpanelmia, bool pidfail)
        {
            Flashfail = flashfail;
            Sensormia = sensormia;
            Frontpanelmia = frontpanelmia;
            Pidfail = pidfail;
        }

        public Boolean Flashfail { get; set; }

        public Boolean Sensormia { get; set; }

        public Boolean Frontpanelmia { get; set; }

        public Boolean Pidfail { get; set; }
    }

    /// <summary>
    /// Seven flags that GetLegacyStatusResp fills from bits 0 through 6 of one integer, in
    /// constructor argument order: bit 0 RemoteFlag, bit 1 LoadFlag, bit 2 CoolEn, bit 3 HeatEn,
    /// bit 4 AdcStreamEn, bit 5 AdcOneShot, bit 6 Rawload.
    /// </summary>
    public class LegacyStatusFlagsBF
    {
        public LegacyStatusFlagsBF(bool remoteFlag, bool loadFlag, bool coolEn, bool heatEn, bool adcStreamEn, bool adcOneShot, bool rawload)
        {
            RemoteFlag = remoteFlag;
            LoadFlag = loadFlag;
            CoolEn = coolEn;
            HeatEn = heatEn;
            AdcStreamEn = adcStreamEn;
            AdcOneShot = adcOneShot;
            Rawload = rawload;
        }

        public Boolean RemoteFlag { get; set; }

        public Boolean LoadFlag { get; set; }

        public Boolean CoolEn { get; set; }

        public Boolean HeatEn { get; set; }

        public Boolean AdcStreamEn { get; set; }

        public Boolean AdcOneShot { get; set; }

        public Boolean Rawload { get; set; }
    }

    /// <summary>
    /// Holds four status flags as booleans; as with the other BF holders, all arguments are bool,
    /// so the compiler cannot catch a swapped pair.
    /// </summary>
    public class StatusBitsBF
    {
        public StatusBitsBF(bool programming, bool cbusdebug, bool expbusdebug, bool init)
        {
            Programming = programming;
            Cbusdebug = cbusdebug;
            Expbusdebug = expbusdebug;
            Init = init;
        }

        public Boolean Programming { get; set; }

        public Boolean Cbusdebug { get; set; }

        public Boolean Expbusdebug { get; set; }

        public Boolean Init { get; set; }
    }

    /// <summary>
    /// Holds four flags, set in constructor order and settable afterward.
    /// </summary>
    public class WDstatusBF
    {
        public WDstatusBF(bool centralbus, bool expbus, bool datamonger, bool bbrlegacyresponse)
        {
            Centralbus = centralbus;
            Expbus = expbus;
            Datamonger = datamonger;
            Bbrlegacyresponse = bbrlegacyresponse;
        }

        public Boolean Centralbus { get; set; }

        public Boolean Expbus { get; set; }

        public Boolean Datamonger { get; set; }

        public Boolean Bbrlegacyresponse { get; set; }
    }

    /// <summary>
    /// Reply holding two signed 32-bit values; the constructor chosen decides whether the input is
    /// matched by name or read by position.
    /// </summary>
    public class GetDeflectionScalingResp
    {
        /// <summary>
        /// Leaves both values at 0 until they are set through the properties.
        /// </summary>
        public GetDeflectionScalingResp()
        {

        }

        /// <summary>
        /// Matches each pair by exact, case-sensitive name. Unknown names are ignored, a name that
        /// appears twice keeps its last value, and an absent name leaves its field at 0.
        /// </summary>
        public GetDeflectionScalingResp(List<NabtoCmdParam> parameters)
        {
            foreach(NabtoCmdParam p in parameters)
            {
                // TryParse writes 0 to its out value when parsing fails, so text like "12a" stores
                // 0 instead of throwing, while "-42" stores -42.
                if (p.Name.Equals("DeflectionGain")) { Int32.TryParse(p.Value, out Int32 param); DeflectionGain = param;}
                if (p.Name.Equals("DeflectionOffset")) { Int32.TryParse(p.Value, out Int32 param); DeflectionOffset = param;}
            }
        }

        /// <summary>
        /// Positional form: item 0 is the gain and item 1 the offset. The list must hold at least
        /// two non-null strings, or the indexer or Trim throws; any extra items are ignored.
        /// </summary>
        public GetDeflectionScalingResp(List<string> parameters)
        {
            // Trim strips surrounding whitespace, so " 300 " parses to 300.
            Int32.TryParse(parameters[0].Trim(), out Int32 deflectionGain);
            DeflectionGain = deflectionGain;
            Int32.TryParse(parameters[1].Trim(), out Int32 deflectionOffset);
            DeflectionOffset = deflectionOffset;
        }

        public Int32 DeflectionGain { get; set;}
        public Int32 DeflectionOffset { get; set;}

        /// <summary>
        /// Returns the field named by type, widened to Int64. Any other name, including one with
        /// different casing, returns -1, so pass names taken from GetNames.
        /// </summary>
        public Int64 GetValue(string type)
        {
            if (type == "DeflectionGain") return DeflectionGain;
            if (type == "DeflectionOffset") return DeflectionOffset;
            return -1;
        }

        /// <summary>
        /// Builds a new list on each call, using the same order and spelling that GetValue accepts,
        /// so callers may modify the list freely.
        /// </summary>
        public List<string> GetNames()
        {
            return new List<string> {
                 "DeflectionGain",
                 "DeflectionOffset",
            };
        }
    }
    
    /// <summary>
    /// Follows the same two-value pattern as GetDeflectionScalingResp, keyed by the Legacy-prefixed
    /// names in both the name lookup and GetValue.
    /// </summary>
    public class GetLegacyDeflectionScalingResp
    {
        public GetLegacyDeflectionScalingResp()
        {

        }

        public GetLegacyDeflectionScalingResp(List<NabtoCmdParam> parameters)
        {
            foreach(NabtoCmdParam p in parameters)
            {
                if (p.Name.Equals("LegacyDeflectionGain")) { Int32.TryParse(p.Value, out Int32 param); LegacyDeflectionGain = param;}
                if (p.Name.Equals("LegacyDeflectionOffset")) { Int32.TryParse(p.Value, out Int32 param); LegacyDeflectionOffset = param;}
            }
        }

        /// <summary>
        /// The order is gain, then offset; a list that is too short throws on the index, and a
        /// non-numeric item becomes 0.
        /// </summary>
        public GetLegacyDeflectionScalingResp(List<string> parameters)
        {
            Int32.TryParse(parameters[0].Trim(), out Int32 legacyDeflectionGain);
            LegacyDeflectionGain = legacyDeflectionGain;
            Int32.TryParse(parameters[1].Trim(), out Int32 legacyDeflectionOffset);
            LegacyDeflectionOffset = legacyDeflectionOffset;
        }

        public Int32 LegacyDeflectionGain { get; set;}
        public Int32 LegacyDeflectionOffset { get; set;}

        public Int64 GetValue(string type)
        {
            if (type == "LegacyDeflectionGain") return LegacyDeflectionGain;
            if (type == "LegacyDeflectionOffset") return LegacyDeflectionOffset;
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string> {
                 "LegacyDeflectionGain",
                 "LegacyDeflectionOffset",
            };
        }
    }

    /// <summary>
    /// Uses the same gain/offset pattern for LegacyLoadGain and LegacyLoadOffset.
    /// </summary>
    public class GetLegacyLoadScalingResp
    {
        public GetLegacyLoadScalingResp()
        {

        }

        public GetLegacyLoadScalingResp(List<NabtoCmdParam> parameters)
        {
            foreach(NabtoCmdParam p in parameters)
            {
                if (p.Name.Equals("LegacyLoadGain")) { Int32.TryParse(p.Value, out Int32 param); LegacyLoadGain = param;}
                if (p.Name.Equals("LegacyLoadOffset")) { Int32.TryParse(p.Value, out Int32 param); LegacyLoadOffset = param;}
            }
        }

        public GetLegacyLoadScalingResp(List<string> parameters)
        {
            Int32.TryParse(parameters[0].Trim(), out Int32 legacyLoadGain);
            LegacyLoadGain = legacyLoadGain;
            Int32.TryParse(parameters[1].Trim(), out Int32 legacyLoadOffset);
            LegacyLoadOffset = legacyLoadOffset;
        }

        public Int32 LegacyLoadGain { get; set;}
        public Int32 LegacyLoadOffset { get; set;}

        public Int64 GetValue(string type)
        {
            if (type == "LegacyLoadGain") return LegacyLoadGain;
            if (type == "LegacyLoadOffset") return LegacyLoadOffset;
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string> {
                 "LegacyLoadGain",
                 "LegacyLoadOffset",
            };
        }
    }

    /// <summary>
    /// Reply carrying four integers and a packed flag word. The word is expanded into a
    /// LegacyStatusFlagsBF so that GetValue can report each bit under its own dotted name.
    /// </summary>
    public class GetLegacyStatusResp
    {
        public GetLegacyStatusResp()
        {

        }

        /// <summary>
        /// Name-matched form. If no LegacyStatusFlags pair is present, LegacyStatusFlags stays
        /// null, and the dotted names in GetValue need it assigned before they are read.
        /// </summary>
        public GetLegacyStatusResp(List<NabtoCmdParam> parameters)
        {
            foreach(NabtoCmdParam p in parameters)
            {
                if (p.Name.Equals("LegacyDeflection")) { Int32.TryParse(p.Value, out Int32 param); LegacyDeflection = param;}
                if (p.Name.Equals("LegacyRawLoad")) { Int32.TryParse(p.Value, out Int32 param); LegacyRawLoad = param;}
                if (p.Name.Equals("LegacyLoad")) { Int32.TryParse(p.Value, out Int32 param); LegacyLoad = param;}
                if (p.Name.Equals("LegacyTemperature")) { Int32.TryParse(p.Value, out Int32 param); LegacyTemperature = param;}
                // Each flag is one bit of the parsed integer: shift right by the bit index, then
                // mask with 1. For a value of 13 (binary 1101), RemoteFlag, CoolEn and HeatEn are
                // true and the rest are false; bits 7 and above are ignored.
                if (p.Name.Equals("LegacyStatusFlags"))
                {
                    Int32.TryParse(p.Value, out Int32 param);
                    bool remoteFlag = ((param >> 0) & 1) == 1;
                    bool loadFlag = ((param >> 1) & 1) == 1;
                    bool coolEn = ((param >> 2) & 1) == 1;
                    bool heatEn = ((param >> 3) & 1) == 1;
                    bool adcStreamEn = ((param >> 4) & 1) == 1;
                    bool adcOneShot= ((param >> 5) & 1) == 1;
                    bool rawload = ((param >> 6) & 1) == 1;
                    LegacyStatusFlags = new LegacyStatusFlagsBF(remoteFlag, loadFlag, coolEn, heatEn, adcStreamEn, adcOneShot, rawload);
                }
            }
        }

        /// <summary>
        /// Positional form expects five items: deflection, raw load, load, temperature, then the
        /// flag word. A list with fewer than five items throws.
        /// </summary>
        public GetLegacyStatusResp(List<string> parameters)
        {
            Int32.TryParse(parameters[0].Trim(), out Int32 legacyDeflection);
            LegacyDeflection = legacyDeflection;
            Int32.TryParse(parameters[1].Trim(), out Int32 legacyRawLoad);
            LegacyRawLoad = legacyRawLoad;
            Int32.TryParse(parameters[2].Trim(), out Int32 legacyLoad);
            LegacyLoad = legacyLoad;
            Int32.TryParse(parameters[3].Trim(), out Int32 legacyTemperature);
            LegacyTemperature = legacyTemperature;
            // An unparsable flag word becomes 0, which makes every flag false.
            Int32.TryParse(parameters[4].Trim(), out Int32 param4);
            bool remoteFlag = ((param4 >> 0) & 1) == 1;
            bool loadFlag = ((param4 >> 1) & 1) == 1;
            bool coolEn = ((param4 >> 2) & 1) == 1;
            bool heatEn = ((param4 >> 3) & 1) == 1;
            bool adcStreamEn = ((param4 >> 4) & 1) == 1;
            bool adcOneShot= ((param4 >> 5) & 1) == 1;
            bool rawload = ((param4 >> 6) & 1) == 1;
            LegacyStatusFlags = new LegacyStatusFlagsBF(remoteFlag, loadFlag, coolEn, heatEn, adcStreamEn, adcOneShot, rawload);
        }

        public Int32 LegacyDeflection { get; set;}
        public Int32 LegacyRawLoad { get; set;}
        public Int32 LegacyLoad { get; set;}
        public Int32 LegacyTemperature { get; set;}
        /// <summary>
        /// Stays null after the parameterless constructor, or after a name-matched list that lacks
        /// the flag word.
        /// </summary>
        public LegacyStatusFlagsBF LegacyStatusFlags { get; set;}

        /// <summary>
        /// Plain fields are widened to Int64, and each flag maps to 1 or 0. The dotted names read
        /// through LegacyStatusFlags, so it must be set first.
        /// </summary>
        public Int64 GetValue(string type)
        {
            if (type == "LegacyDeflection") return LegacyDeflection;
            if (type == "LegacyRawLoad") return LegacyRawLoad;
            if (type == "LegacyLoad") return LegacyLoad;
            if (type == "LegacyTemperature") return LegacyTemperature;
            if (type == "LegacyStatusFlags.RemoteFlag") return (LegacyStatusFlags.RemoteFlag ? 1 : 0);
            if (type == "LegacyStatusFlags.LoadFlag") return (LegacyStatusFlags.LoadFlag ? 1 : 0);
            if (type == "LegacyStatusFlags.CoolEn") return (LegacyStatusFlags.CoolEn ? 1 : 0);
            if (type =="LegacyStatusFlags.HeatEn") return (LegacyStatusFlags.HeatEn ? 1 : 0);
            if (type =="LegacyStatusFlags.AdcStreamEn") return (LegacyStatusFlags.AdcStreamEn ? 1 : 0);
            if (type =="LegacyStatusFlags.AdcOneShot") return (LegacyStatusFlags.AdcOneShot ? 1 : 0);
            if (type =="LegacyStatusFlags.Rawload") return (LegacyStatusFlags.Rawload ? 1 : 0);
            return -1;
        }

        /// <summary>
        /// Keep this list in step with GetValue, since each entry here must be one of its accepted
        /// names.
        /// </summary>
        public List<string> GetNames()
        {
            return new List<string> {
                "LegacyDeflection",
                "LegacyRawLoad",
                "LegacyLoad",
                "LegacyTemperature",
                "LegacyStatusFlags.RemoteFlag",
                "LegacyStatusFlags.LoadFlag",
                "LegacyStatusFlags.CoolEn",
                "LegacyStatusFlags.HeatEn",
                "LegacyStatusFlags.AdcStreamEn",
                "LegacyStatusFlags.AdcOneShot",
                "LegacyStatusFlags.Rawload",
            };
        }
    }

    /// <summary>
    /// Gain/offset pair for temperature scaling, following the same parse rules as the other
    /// scaling replies.
    /// </summary>
    public class GetLegacyTempScalingResp
    {
        public GetLegacyTempScalingResp()
        {

        }

        public GetLegacyTempScalingResp(List<NabtoCmdParam> parameters)
        {
            foreach(NabtoCmdParam p in parameters)
            {
                if (p.Name.Equals("LegacyTempGain")) { Int32.TryParse(p.Value, out Int32 param); LegacyTempGain = param;}
                if (p.Name.Equals("LegacyTempOffset")) { Int32.TryParse(p.Value, out Int32 param); LegacyTempOffset = param;}
            }
        }

        public GetLegacyTempScalingResp(List<string> parameters)
        {
            Int32.TryParse(parameters[0].Trim(), out Int32 legacyTempGain);
            LegacyTempGain = legacyTempGain;
            Int32.TryParse(parameters[1].Trim(), out Int32 legacyTempOffset);
            LegacyTempOffset = legacyTempOffset;
        }

        public Int32 LegacyTempGain { get; set;}
        public Int32 LegacyTempOffset { get; set;}

        public Int64 GetValue(string type)
        {
            if (type == "LegacyTempGain") return LegacyTempGain;
            if (type == "LegacyTempOffset") return LegacyTempOffset;
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string> {
                 "LegacyTempGain",
                 "LegacyTempOffset",
            };
        }
    }

    /// <summary>
    /// Gain/offset pair under the unprefixed names LoadGain and LoadOffset.
    /// GetLegacyLoadScalingResp uses the Legacy-prefixed names, and GetValue does not accept one
    /// set in place of the other.
    /// </summary>
    public class GetLoadScalingResp
    {
        public GetLoadScalingResp()
        {

        }

        public GetLoadScalingResp(List<NabtoCmdParam> parameters)
        {
            foreach(NabtoCmdParam p in parameters)
            {
                if (p.Name.Equals("LoadGain")) { Int32.TryParse(p.Value, out Int32 param); LoadGain = param;}
                if (p.Name.Equals("LoadOffset")) { Int32.TryParse(p.Value, out Int32 param); LoadOffset = param;}
            }
        }

        public GetLoadScalingResp(List<string> parameters)
        {
            Int32.TryParse(parameters[0].Trim(), out Int32 loadGain);
            LoadGain = loadGain;
            Int32.TryParse(parameters[1].Trim(), out Int32 loadOffset);
            LoadOffset = loadOffset;
        }

        public Int32 LoadGain { get; set;}
        public Int32 LoadOffset { get; set;}

        public Int64 GetValue(string type)
        {
            if (type == "LoadGain") return LoadGain;
            if (type == "LoadOffset") return LoadOffset;
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string> {
                 "LoadGain",
                 "LoadOffset",
            };
        }
    }

    /// <summary>
    /// Three raw readings; the positional form needs at least three items, in the order deflection,
    /// load, temperature.
    /// </summary>
    public class GetRawReadingsResp
    {
        public GetRawReadingsResp()
        {

        }

        public GetRawReadingsResp(List<NabtoCmdParam> parameters)
        {
            foreach(NabtoCmdParam p in parameters)
            {
                if (p.Name.Equals("RawDeflection")) { Int32.TryParse(p.Value, out Int32 param); RawDeflection = param;}
                if (p.Name.Equals("RawLoad")) { Int32.TryParse(p.Value, out Int32 param); RawLoad = param;}
                if (p.Name.Equals("RawTemp")) { Int32.TryParse(p.Value, out Int32 param); RawTemp = param;}
            }
        }

        public GetRawReadingsResp(List<string> parameters)
        {
            Int32.TryParse(parameters[0].Trim(), out Int32 rawDeflection);
            RawDeflection = rawDeflection;
            Int32.TryParse(parameters[1].Trim(), out Int32 rawLoad);
            RawLoad = rawLoad;
            Int32.TryParse(parameters[2].Trim(), out Int32 rawTemp);
            RawTemp = rawTemp;
        }

        public Int32 RawDeflection { get; set;}
        public Int32 RawLoad { get; set;}
        public Int32 RawTemp { get; set;}

        /// <summary>
        /// Unknown names, including Legacy-prefixed ones, return -1.
        /// </summary>
        public Int64 GetValue(string type)
        {
            if (type == "RawDeflection") return RawDeflection;
            if (type == "RawLoad") return RawLoad;
            if (type == "RawTemp") return RawTemp;
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string> {
                 "RawDeflection",
                 "RawLoad",
                 "RawTemp",
            };
        }
    }
}
