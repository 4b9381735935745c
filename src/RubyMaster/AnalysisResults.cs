/*
 * Turns the parameter lists of command responses into typed records with integer, unsigned and
 * text fields. Each record class can be filled in two ways: from name/value pairs (NabtoCmdParam),
 * matched by exact name in any order, or from a plain string list read by fixed position. Both
 * paths parse numbers with TryParse, so bad or out-of-range text becomes 0 instead of throwing.
 * GetNames and GetValue work as a pair: a caller walks GetNames and asks GetValue for each name to
 * get every numeric field as a long. Text fields stay out of both. The classes share no state and
 * do not depend on one another.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.RubyMaster
{
    /// <summary>
    /// Record of run settings: a status, a tool type, a decoded option byte, temperatures, gaps,
    /// timings and a free-text temperature list. Every numeric field stays 0 until a constructor or
    /// setter fills it.
    /// </summary>
    public class GetT315ParametersResp
    {
        /// <summary>
        /// Leaves every number at 0, TestTempList at null and OptionByte at its default value,
        /// because nothing is assigned.
        /// </summary>
        public GetT315ParametersResp() { }

        /// <summary>
        /// Walks every entry and assigns the property whose name equals the entry's Name exactly,
        /// including case. Entry order does not matter. Unknown names are ignored, and names that
        /// never appear keep 0. If a name appears twice, the later entry overwrites the earlier
        /// one.
        /// </summary>
        public GetT315ParametersResp(List<NabtoCmdParam> parameters)
        {

            // Starts as "" so a response without a TestTempList entry gives empty text rather than
            // null.
            TestTempList = "";
            // The ifs are not chained with else, so each entry is tested against every name.
            // Because the names are distinct, an entry still sets at most one property.
            foreach (NabtoCmdParam n in parameters)
            {
                if (n.Name.Equals("ResultStatus"))
                {
                    int num = 0;
                    // TryParse writes 0 when parsing fails, so "abc", "" or "3000000000" all
                    // become 0 and cannot be told apart from a real 0.
                    int.TryParse(n.Value, out num);
                    this.ResultStatus = num;
                }
                if (n.Name.Equals("ToolType"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.ToolType = num;
                }
                // Only this entry sets OptionByte. A response without it leaves OptionByte
                // unassigned.
                if (n.Name.Equals("OptionByte"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);

                    // Bits 0 to 4 map in turn to the five flags. For example, 21 (binary 10101)
                    // gives Forceload true, Forcezero false, StrainStress true, Stoponfail false
                    // and Forceclean true. Bits 5 and above are ignored, and unparsable text gives
                    // 0, which clears all five flags.
                    bool Forceload = (num & 0b0001) == 0b0001;
                    bool Forcezero = ((num >> 1) & 0b0001) == 0b0001;
                    bool StrainStress = ((num >> 2) & 0b0001) == 0b0001;
                    bool Stoponfail = ((num >> 3) & 0b0001) == 0b0001;
                    bool Forceclean = ((num >> 4) & 0b0001) == 0b0001;

                    // A new object is built for each OptionByte entry, so a duplicate entry
                    // replaces all five flags at once rather than merging them.
                    this.OptionByte = new OptionByteBF(Forceload, Forcezero, StrainStress, Stoponfail, Forceclean);
                }
               
                if (n.Name.Equals("LoadTemp"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.LoadTemp = num;
                }
                if (n.Name.Equals("CleanTemp"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.CleanTemp = num;
                }
                if (n.Name.Equals("TestTempList"))
                {
                    // The value is copied as is. The string-list constructor instead drops
                    // everything up to the first space.
                    this.TestTempList = n.Value;                    
                }
                if (n.Name.Equals("TempTolerance"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.TempTolerance = num;
                }
                // The lower-case t is part of the name, so an entry named "TempEquilTime" would
                // not match and the field would stay 0.
                if (n.Name.Equals("tempEquilTime"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.tempEquilTime = num;
                }
                if (n.Name.Equals("TempDelayTime"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.TempDelayTime = num;
                }
                if (n.Name.Equals("TrimGap"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.TrimGap = num;
                }
                if (n.Name.Equals("TestGap"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.TestGap = num;
                }
                if (n.Name.Equals("Target"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.Target = num;
                }
                if (n.Name.Equals("resultFreq"))
                {
                    // resultFreq, DwellTime and IntegralTime parse as uint. Negative text such as
                    // "-5" fails and becomes 0 rather than wrapping.
                    uint num = 0;
                    uint.TryParse(n.Value, out num);
                    this.resultFreq = num;
                }
                if (n.Name.Equals("DwellTime"))
                {
                    uint num = 0;
                    uint.TryParse(n.Value, out num);
                    this.DwellTime = num;
                }
                if (n.Name.Equals("IntegralTime"))
                {
                    uint num = 0;
                    uint.TryParse(n.Value, out num);
                    this.IntegralTime = num;
                }
                if (n.Name.Equals("PassFailTemp"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.PassFailTemp = num;
                }
                if (n.Name.Equals("Mod_Sin_Comparison"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.Mod_Sin_Comparison = num;
                }
                if (n.Name.Equals("MeasurementNum"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.MeasurementNum = num;
                }
            }
        }

        /// <summary>
        /// Builds the record from an ordered list. The list must hold at least 18 entries (indices
        /// 0 to 17), or indexing throws ArgumentOutOfRangeException. Each entry is trimmed before
        /// parsing, and unparsable entries become 0.
        /// </summary>
        public GetT315ParametersResp(List<string> parameters)
        {
            // Stays "" unless the entry at index 5 contains a space after trimming.
            this.TestTempList = "";

            int resultStatus = 0;
            // Index 0 is ResultStatus, and the order that follows is the same as the name list in
            // GetNames, with TestTempList at index 5 and the option byte as one entry at index 2.
            int.TryParse(parameters[0].Trim(), out resultStatus);
            this.ResultStatus = resultStatus;
            int toolType = 0;
            int.TryParse(parameters[1].Trim(), out toolType);
            this.ToolType = toolType;
            int optionByte = 0;
            int.TryParse(parameters[2].Trim(), out optionByte);
            // Same bit layout as the name-matched constructor: bit 0 is Forceload and bit 4 is
            // Forceclean.
            bool Forceload = (optionByte & 0b0001) == 0b0001;
            bool Forcezero = ((optionByte >> 1) & 0b0001) == 0b0001;
            bool StrainStress = ((optionByte >> 2) & 0b0001) == 0b0001;
            bool Stoponfail = ((optionByte >> 3) & 0b0001) == 0b0001;
            bool Forceclean = ((optionByte >> 4) & 0b0001) == 0b0001;

            this.OptionByte = new OptionByteBF(Forceload, Forcezero, StrainStress, Stoponfail, Forceclean);
            int loadTemp = 0;
            int.TryParse(parameters[3].Trim(), out loadTemp);
            this.LoadTemp = loadTemp;
            int cleanTemp = 0;
            int.TryParse(parameters[4].Trim(), out cleanTemp);
            this.CleanTemp = cleanTemp;
            // Keeps only the text after the first space of the trimmed entry. "  3 20,40,60 "
            // trims to "3 20,40,60" and gives "20,40,60". "a b c" gives "b c". An entry with no
            // inner space, such as "20,40,60", gives "" and is discarded.
            if (parameters[5].Trim().Contains(" "))
            {
                string tmp = parameters[5].Trim();
                this.TestTempList = tmp.Substring(tmp.IndexOf(' ') + 1);
            }
            int tempTolerance = 0;
            int.TryParse(parameters[6].Trim(), out tempTolerance);
            this.TempTolerance = tempTolerance;
            int tempEquilTime = 0;
            int.TryParse(parameters[7].Trim(), out tempEquilTime);
            this.tempEquilTime = tempEquilTime;
            int tempDelayTime = 0;
            int.TryParse(parameters[8].Trim(), out tempDelayTime);
            this.TempDelayTime = tempDelayTime;
            int trimGap = 0;
            int.TryParse(parameters[9].Trim(), out trimGap);
            this.TrimGap = trimGap;
            int testGap = 0;
            int.TryParse(parameters[10].Trim(), out testGap);
            this.TestGap = testGap;
            int target = 0;
            int.TryParse(parameters[11].Trim(), out target);
            this.Target = target;
            // Indices 12 to 14 are unsigned, so negative text there becomes 0.
            uint resultFreq = 0U;
            uint.TryParse(parameters[12].Trim(), out resultFreq);
            this.resultFreq = resultFreq;
            uint dwellTime = 0U;
            uint.TryParse(parameters[13].Trim(), out dwellTime);
            this.DwellTime = dwellTime;
            uint integralTime = 0U;
            uint.TryParse(parameters[14].Trim(), out integralTime);
            this.IntegralTime = integralTime;
            int passFailTemp = 0;
            int.TryParse(parameters[15].Trim(), out passFailTemp);
            this.PassFailTemp = passFailTemp;
            int mod_Sin_Comparison = 0;
            int.TryParse(parameters[16].Trim(), out mod_Sin_Comparison);
            this.Mod_Sin_Comparison = mod_Sin_Comparison;
            int measurementNum = 0;
            // Index 17 is the last one read. Any further entries are ignored.
            int.TryParse(parameters[17].Trim(), out measurementNum);
            this.MeasurementNum = measurementNum;
        }

        /// <summary>
        /// Setters are public, so values can change after construction. GetValue always reads the
        /// current values.
        /// </summary>
        public int ResultStatus { get; set; }
        public int ToolType { get; set; }
        /// <summary>
        /// Holds the five flags decoded from the option byte. GetValue reads them through this
        /// property.
        /// </summary>
        public OptionByteBF OptionByte { get; set; }
        public int LoadTemp { get; set; }
        public int CleanTemp { get; set; }        
        /// <summary>
        /// Text only. It has no entry in GetValue or GetNames, so numeric consumers never see it.
        /// </summary>
        public string TestTempList { get; set; }
        public int TempTolerance { get; set; }
        /// <summary>
        /// The lower-case first letters of tempEquilTime and resultFreq are part of the names that
        /// GetValue and GetNames use.
        /// </summary>
        public int tempEquilTime { get; set; }
        public int TempDelayTime { get; set; }
        public int TrimGap { get; set; }
        public int TestGap { get; set; }
        public int Target { get; set; }
        public uint resultFreq { get; set; }
        public uint DwellTime { get; set; }
        public uint IntegralTime { get; set; }
        public int PassFailTemp { get; set; }
        public int Mod_Sin_Comparison { get; set; }
        public int MeasurementNum { get; set; }

        /// <summary>
        /// Maps a name from GetNames to the current value widened to long, so a uint such as
        /// 4294967295 comes back positive. The flags return 1 or 0. Any other name, including
        /// "TestTempList" or a name with different case, returns -1. Since the signed fields can
        /// hold -1 themselves, a -1 result proves an unknown name only when the name is not in
        /// GetNames.
        /// </summary>
        public long GetValue(String type)
        {
            if (type == "ResultStatus")
            {
                return this.ResultStatus;
            }
            if (type == "ToolType")
            {
                return this.ToolType;
            }
            // Each of the five flag names is "OptionByte." plus the flag, and all of them read
            // through OptionByte, so that property must have been assigned.
            if (type == "OptionByte.Forceload")
            {
                return this.OptionByte.Forceload ==true ? 1 : 0;
            }
            if (type == "OptionByte.Forcezero")
            {
                return this.OptionByte.Forcezero == true ? 1 : 0;
            }
            if (type == "OptionByte.StrainStress")
            {
                return this.OptionByte.StrainStress == true ? 1 : 0;
            }
            if (type == "OptionByte.Stoponfail")
            {
                return this.OptionByte.Stoponfail == true ? 1 : 0;
            }
            if (type == "OptionByte.Forceclean")
            {
                return this.OptionByte.Forceclean == true ? 1 : 0;
            }
            if (type == "LoadTemp")
            {
                return this.LoadTemp;
            }
            if (type == "CleanTemp")
            {
                return this.CleanTemp;
            }
            if (type == "TempTolerance")
            {
                return this.TempTolerance;
            }
            if (type == "tempEquilTime")
            {
                return this.tempEquilTime;
            }
            if (type == "TempDelayTime")
            {
                return this.TempDelayTime;
            }
            if (type == "TrimGap")
            {
                return this.TrimGap;
            }
            if (type == "TestGap")
            {
                return this.TestGap;
            }
            if (type == "Target")
            {
                return this.Target;
            }
            if (type == "resultFreq")
            {
                // This uint widens to long without loss, so it can never collide with the -1
                // sentinel.
                return this.resultFreq;
            }
            if (type == "DwellTime")
            {
                return this.DwellTime;
            }
            if (type == "IntegralTime")
            {
                return this.IntegralTime;
            }
            if (type == "PassFailTemp")
            {
                return this.PassFailTemp;
            }
            if (type == "Mod_Sin_Comparison")
            {
                return this.Mod_Sin_Comparison;
            }
            if (type == "MeasurementNum")
            {
                return this.MeasurementNum;
            }
            // Reached only when no name matched. The string comparison is ordinal and
            // case-sensitive.
            return -1;
        }

        /// <summary>
        /// Builds a new list on each call, so callers may change it freely. It holds 21 names in
        /// positional order, with the option byte expanded into five flag names and TestTempList
        /// left out. Every name is one that GetValue accepts.
        /// </summary>
        public List<String> GetNames()
        {
            return new List<string>() { "ResultStatus", "ToolType", "OptionByte.Forceload", "OptionByte.Forcezero", "OptionByte.StrainStress", "OptionByte.Stoponfail", "OptionByte.Forceclean", "LoadTemp", "CleanTemp", "TempTolerance", "tempEquilTime", "TempDelayTime", "TrimGap", "TestGap", "Target", "resultFreq", "DwellTime", "IntegralTime", "PassFailTemp", "Mod_Sin_Comparison", "MeasurementNum" };
        }
    }

    /// <summary>
    /// Metadata for one test: three numbers (DateTime, TestEnum, SampleLoadTime) and three text
    /// fields.
    /// </summary>
    public class GetTestMetaDataResp
    {
        /// <summary>
        /// Leaves the three text fields null and the numbers at 0.
        /// </summary>
        public GetTestMetaDataResp() { }

        /// <summary>
        /// Same matching rules as the other name-based constructors: exact names, unknown ones
        /// ignored, and the last duplicate wins.
        /// </summary>
        public GetTestMetaDataResp(List<NabtoCmdParam> parameters)
        {
            // Text fields start as "" so missing entries read as empty rather than null.
            rTestNotes = "";
            rSampleID = "";
            Operator = "";

            foreach (NabtoCmdParam n in parameters)
            {
                if (n.Name.Equals("DateTime"))
                {
                    uint num = 0;
                    // DateTime parses as uint, so negative or unparsable text becomes 0.
                    uint.TryParse(n.Value, out num);
                    this.DateTime = num;
                }
                if (n.Name.Equals("TestEnum"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.TestEnum = num;
                }
                if (n.Name.Equals("rTestNotes"))
                {
                    // Copied as is. No leading token is removed, unlike the string-list path.
                    this.rTestNotes = n.Value;
                }
                if (n.Name.Equals("rSampleID"))
                {
                    this.rSampleID = n.Value;
                }
                if (n.Name.Equals("Operator"))
                {
                    this.Operator = n.Value;
                }
                if (n.Name.Equals("SampleLoadTime"))
                {
                    uint num = 0;
                    uint.TryParse(n.Value, out num);
                    this.SampleLoadTime = num;
                }
            }
        }

        /// <summary>
        /// Reads six fixed positions, so the list must hold at least six entries or indexing throws
        /// ArgumentOutOfRangeException. Index 0 is DateTime, 1 is TestEnum, 2 to 4 are rTestNotes,
        /// rSampleID and Operator, and 5 is SampleLoadTime.
        /// </summary>
        public GetTestMetaDataResp(List<string> parameters)
        {
            rTestNotes = "";
            rSampleID = "";
            Operator = "";

            uint dateTime = 0U;
            uint.TryParse(parameters[0].Trim(), out dateTime);
            this.DateTime = dateTime;
            int testEnum = 0;
            int.TryParse(parameters[1].Trim(), out testEnum);
            this.TestEnum = testEnum;
            // Declared here but filled only at index 5. Each step reads its own index, so the
            // order of statements does not change the result.
            uint sampleLoadTime = 0U;
            // Drops the first token. "5 needs retest" gives "needs retest", while a single word
            // with no space leaves rTestNotes as "".
            if (parameters[2].Trim().Contains(" "))
            {
                string tmp = parameters[2].Trim();
                this.rTestNotes = tmp.Substring(tmp.IndexOf(' ') + 1);
            }
            if (parameters[3].Trim().Contains(" "))
            {
                string tmp = parameters[3].Trim();
                this.rSampleID = tmp.Substring(tmp.IndexOf(' ') + 1);
            }
            if (parameters[4].Trim().Contains(" "))
            {
                string tmp = parameters[4].Trim();
                this.Operator = tmp.Substring(tmp.IndexOf(' ') + 1);
            }
            // Negative or unparsable text at index 5 becomes 0.
            uint.TryParse(parameters[5].Trim(), out sampleLoadTime);
            this.SampleLoadTime = sampleLoadTime;
        }

        public uint DateTime { get; set; }      
        public int TestEnum { get; set; }
        /// <summary>
        /// The three text properties are never returned by GetValue.
        /// </summary>
        public string rTestNotes { get; set; }
        public string rSampleID { get; set; }
        public string Operator { get; set; }
        public uint SampleLoadTime { get; set; }

        /// <summary>
        /// Only the three numeric names resolve. The text names and any other name return -1.
        /// </summary>
        public long GetValue(String type)
        {
            if (type == "DateTime")
            {
                return this.DateTime;
            }
            if (type == "TestEnum")
            {
                return this.TestEnum;
            }
            if (type == "SampleLoadTime")
            {
                return this.SampleLoadTime;
            }
            return -1;
        }

        /// <summary>
        /// Lists the same three names GetValue resolves. The text fields are left out.
        /// </summary>
        public List<String> GetNames()
        {
            return new List<string>() { "DateTime", "TestEnum", "SampleLoadTime" };
        }
    }

    /// <summary>
    /// One measured result: status, timestamp, frequency and the computed quantities. All 20 fields
    /// are numeric, with a mix of int and uint.
    /// </summary>
    public class GetTestResultResp
    {
        /// <summary>
        /// Leaves all 20 fields at 0.
        /// </summary>
        public GetTestResultResp() { }

        /// <summary>
        /// Same exact-name matching. "resultModSin" and "resultMod_Sin" are separate names that
        /// feed separate properties, so each must be spelled exactly.
        /// </summary>
        public GetTestResultResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam n in parameters)
            {
                if (n.Name.Equals("TestEnum"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.TestEnum = num;
                }
                if (n.Name.Equals("ResultStatus"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.ResultStatus = num;
                }
                if (n.Name.Equals("DateTime"))
                {
                    uint num = 0;
                    // DateTime and the other uint fields turn negative text into 0.
                    uint.TryParse(n.Value, out num);
                    this.DateTime = num;
                }
                if (n.Name.Equals("resultFreq"))
                {
                    uint num = 0;
                    uint.TryParse(n.Value, out num);
                    this.resultFreq = num;
                }
                if (n.Name.Equals("resultGp"))
                {
                    uint num = 0;
                    uint.TryParse(n.Value, out num);
                    this.resultGp = num;
                }
                if (n.Name.Equals("resultGpp"))
                {
                    uint num = 0;
                    uint.TryParse(n.Value, out num);
                    this.resultGpp = num;
                }
                if (n.Name.Equals("resultModulus"))
                {
                    uint num = 0;
                    uint.TryParse(n.Value, out num);
                    this.resultModulus = num;
                }
                if (n.Name.Equals("resultModSin"))
                {
                    // resultModSin is signed, so negative text keeps its sign.
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.resultModSin = num;
                }
                if (n.Name.Equals("resultMod_Sin"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.resultMod_Sin = num;
                }
                if (n.Name.Equals("resultGap"))
                {
                    uint num = 0;
                    uint.TryParse(n.Value, out num);
                    this.resultGap = num;
                }
                if (n.Name.Equals("resultNormalForce"))
                {
                    uint num = 0;
                    uint.TryParse(n.Value, out num);
                    this.resultNormalForce = num;
                }
                if (n.Name.Equals("resultPhase"))
                {
                    uint num = 0;
                    uint.TryParse(n.Value, out num);
                    this.resultPhase = num;
                }
                if (n.Name.Equals("resultRawPhase"))
                {
                    uint num = 0;
                    uint.TryParse(n.Value, out num);
                    this.resultRawPhase = num;
                }
                if (n.Name.Equals("ShearRate"))
                {
                    uint num = 0;
                    uint.TryParse(n.Value, out num);
                    this.ShearRate = num;
                }
                if (n.Name.Equals("resultStrain"))
                {
                    // Strain, stress and temperature parse as int and can be negative. Viscosity,
                    // just below, cannot.
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.resultStrain = num;
                }
                if (n.Name.Equals("resultStress"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.resultStress = num;
                }
                if (n.Name.Equals("resultTemp"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.resultTemp = num;
                }
                if (n.Name.Equals("Viscosity"))
                {
                    uint num = 0;
                    uint.TryParse(n.Value, out num);
                    this.Viscosity = num;
                }
                if (n.Name.Equals("MeasurementNum"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.MeasurementNum = num;
                }
                if (n.Name.Equals("Mod_Sin_Comparison"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.Mod_Sin_Comparison = num;
                }
            }
        }

        /// <summary>
        /// Reads indices 0 to 19, so the list needs at least 20 entries or indexing throws. There
        /// are no text fields, so no leading token is removed here.
        /// </summary>
        public GetTestResultResp(List<string> parameters)
        {
            int testEnum = 0;
            int.TryParse(parameters[0].Trim(), out testEnum);
            this.TestEnum = testEnum;
            int resultStatus = 0;
            int.TryParse(parameters[1].Trim(), out resultStatus);
            this.ResultStatus = resultStatus;
            uint dateTime = 0U;
            uint.TryParse(parameters[2].Trim(), out dateTime);
            this.DateTime = dateTime;
            uint resultFreq = 0U;
            uint.TryParse(parameters[3].Trim(), out resultFreq);
            this.resultFreq = resultFreq;
            uint resultGp = 0U;
            uint.TryParse(parameters[4].Trim(), out resultGp);
            this.resultGp = resultGp;
            uint resultGpp = 0U;
            uint.TryParse(parameters[5].Trim(), out resultGpp);
            this.resultGpp = resultGpp;
            uint resultModulus = 0U;
            uint.TryParse(parameters[6].Trim(), out resultModulus);
            this.resultModulus = resultModulus;
            int resultModSin = 0;
            int.TryParse(parameters[7].Trim(), out resultModSin);
            this.resultModSin = resultModSin;
            int resultMod_Sin = 0;
            int.TryParse(parameters[8].Trim(), out resultMod_Sin);
            this.resultMod_Sin = resultMod_Sin;
            uint resultGap = 0U;
            uint.TryParse(parameters[9].Trim(), out resultGap);
            this.resultGap = resultGap;
            uint resultNormalForce = 0U;
            uint.TryParse(parameters[10].Trim(), out resultNormalForce);
            this.resultNormalForce = resultNormalForce;
            uint resultPhase = 0U;
            uint.TryParse(parameters[11].Trim(), out resultPhase);
            this.resultPhase = resultPhase;
            uint resultRawPhase = 0U;
            uint.TryParse(parameters[12].Trim(), out resultRawPhase);
            this.resultRawPhase = resultRawPhase;
            uint shearRate = 0U;
            uint.TryParse(parameters[13].Trim(), out shearRate);
            this.ShearRate = shearRate;
            int resultStrain = 0;
            int.TryParse(parameters[14].Trim(), out resultStrain);
            this.resultStrain = resultStrain;
            int resultStress = 0;
            int.TryParse(parameters[15].Trim(), out resultStress);
            this.resultStress = resultStress;
            int resultTemp = 0;
            int.TryParse(parameters[16].Trim(), out resultTemp);
            this.resultTemp = resultTemp;
            uint viscosity = 0U;
            uint.TryParse(parameters[17].Trim(), out viscosity);
            this.Viscosity = viscosity;
            int measurementNum = 0;
            int.TryParse(parameters[18].Trim(), out measurementNum);
            // Indices 18 and 19 hold MeasurementNum and Mod_Sin_Comparison, in the same order
            // GetNames lists them.
            this.MeasurementNum = measurementNum;
            int mod_Sin_Comparison = 0;
            int.TryParse(parameters[19].Trim(), out mod_Sin_Comparison);
            this.Mod_Sin_Comparison = mod_Sin_Comparison;
        }

        /// <summary>
        /// Property order matches both the positional indices and GetNames.
        /// </summary>
        public int TestEnum { get; set; }
        public int ResultStatus { get; set; }
        public uint DateTime { get; set; }
        public uint resultFreq { get; set; }
        public uint resultGp { get; set; }
        public uint resultGpp { get; set; }
        public uint resultModulus { get; set; }
        public int resultModSin { get; set; }
        public int resultMod_Sin { get; set; }
        public uint resultGap { get; set; }
        public uint resultNormalForce { get; set; }
        public uint resultPhase { get; set; }
        public uint resultRawPhase { get; set; }
        public uint ShearRate { get; set; }
        public int resultStrain { get; set; }
        public int resultStress { get; set; }
        public int resultTemp { get; set; }
        public uint Viscosity { get; set; }
        public int MeasurementNum { get; set; }
        public int Mod_Sin_Comparison { get; set; }

        /// <summary>
        /// Resolves all 20 names and returns -1 otherwise. For the signed fields, a real -1 looks
        /// the same as an unknown name.
        /// </summary>
        public long GetValue(String type)
        {
            if (type == "TestEnum")
            {
                return this.TestEnum;
            }
            if (type == "ResultStatus")
            {
                return this.ResultStatus;
            }
            if (type == "DateTime")
            {
                return this.DateTime;
            }
            if (type == "resultFreq")
            {
                return this.resultFreq;
            }
            if (type == "resultGp")
            {
                return this.resultGp;
            }
            if (type == "resultGpp")
            {
                return this.resultGpp;
            }
            if (type == "resultModulus")
            {
                return this.resultModulus;
            }
            if (type == "resultModSin")
            {
                return this.resultModSin;
            }
            if (type == "resultMod_Sin")
            {
                return this.resultMod_Sin;
            }
            if (type == "resultGap")
            {
                return this.resultGap;
            }
            if (type == "resultNormalForce")
            {
                return this.resultNormalForce;
            }
            if (type == "resultPhase")
            {
                return this.resultPhase;
            }
            if (type == "resultRawPhase")
            {
                return this.resultRawPhase;
            }
            if (type == "ShearRate")
            {
                return this.ShearRate;
            }
            if (type == "resultStrain")
            {
                return this.resultStrain;
            }
            if (type == "resultStress")
            {
                return this.resultStress;
            }
            if (type == "resultTemp")
            {
                return this.resultTemp;
            }
            if (type == "Viscosity")
            {
                return this.Viscosity;
            }
            if (type == "MeasurementNum")
            {
                return this.MeasurementNum;
            }
            if (type == "Mod_Sin_Comparison")
            {
                return this.Mod_Sin_Comparison;
            }
            return -1;
        }

        /// <summary>
        /// A new list of 20 names each call. Position i in this list is index i of the string-list
        /// constructor.
        /// </summary>
        public List<String> GetNames()
        {
            return new List<string>() { "TestEnum", "ResultStatus", "DateTime", "resultFreq", "resultGp", "resultGpp", "resultModulus", "resultModSin", "resultMod_Sin", "resultGap", "resultNormalForce", "resultPhase", "resultRawPhase", "ShearRate", "resultStrain", "resultStress", "resultTemp", "Viscosity", "MeasurementNum", "Mod_Sin_Comparison" };
        }
    }

    /// <summary>
    /// Six numeric tool constants: type, stress and strain constants, weight, gap and inertia
    /// correction.
    /// </summary>
    public class GetToolParametersResp
    {
        /// <summary>
        /// All six fields stay 0.
        /// </summary>
        public GetToolParametersResp() { }

        /// <summary>
        /// Exact-name matching as above. Absent entries leave their fields at 0.
        /// </summary>
        public GetToolParametersResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam n in parameters)
            {
                if (n.Name.Equals("ToolType"))
                {
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.ToolType = num;
                }
                if (n.Name.Equals("StressConstant"))
                {
                    uint num = 0;
                    uint.TryParse(n.Value, out num);
                    this.StressConstant = num;
                }
                if (n.Name.Equals("StrainConstant"))
                {
                    uint num = 0;
                    uint.TryParse(n.Value, out num);
                    this.StrainConstant = num;
                }
                if (n.Name.Equals("ToolWeight"))
                {
                    // ToolWeight is signed, unlike the four uint constants.
                    int num = 0;
                    int.TryParse(n.Value, out num);
                    this.ToolWeight = num;
                }
                if (n.Name.Equals("ToolGap"))
                {
                    uint num = 0;
                    uint.TryParse(n.Value, out num);
                    this.ToolGap = num;
                }
                if (n.Name.Equals("InertiaCorrection"))
                {
                    uint num = 0;
                    uint.TryParse(n.Value, out num);
                    this.InertiaCorrection = num;
                }

            }
        }

        /// <summary>
        /// Needs at least six entries (indices 0 to 5) or indexing throws.
        /// </summary>
        public GetToolParametersResp(List<string> parameters)
        {
            int toolType = 0;
            int.TryParse(parameters[0].Trim(), out toolType);
            this.ToolType = toolType;
            uint stressConstant = 0;
            uint.TryParse(parameters[1].Trim(), out stressConstant);
            this.StressConstant = stressConstant;
            uint strainConstant = 0;
            uint.TryParse(parameters[2].Trim(), out strainConstant);
            this.StrainConstant = strainConstant;
            int toolWeight = 0;
            int.TryParse(parameters[3].Trim(), out toolWeight);
            this.ToolWeight = toolWeight;
            uint toolGap = 0;
            uint.TryParse(parameters[4].Trim(), out toolGap);
            this.ToolGap = toolGap;
            uint inertiaCorrection = 0;
            uint.TryParse(parameters[5].Trim(), out inertiaCorrection);
            this.InertiaCorrection = inertiaCorrection;
        }

        public int ToolType { get; set; }
        public uint StressConstant { get; set; }
        public uint StrainConstant { get; set; }
        public int ToolWeight { get; set; }
        public uint ToolGap { get; set; }
        public uint InertiaCorrection { get; set; }

        /// <summary>
        /// Returns -1 for any name outside the six listed in GetNames.
        /// </summary>
        public long GetValue(String type)
        {
            if (type == "ToolType")
            {
                return this.ToolType;
            }
            if (type == "StressConstant")
            {
                return this.StressConstant;
            }
            if (type == "StrainConstant")
            {
                return this.StrainConstant;
            }
            if (type == "ToolWeight")
            {
                return this.ToolWeight;
            }
            if (type == "ToolGap")
            {
                return this.ToolGap;
            }
            if (type == "InertiaCorrection")
            {
                return this.InertiaCorrection;
            }
            return -1;
        }

        /// <summary>
        /// The order matches indices 0 to 5 of the string-list constructor.
        /// </summary>
        public List<String> GetNames()
        {
            return new List<string>() { "ToolType", "StressConstant", "StrainConstant", "ToolWeight", "ToolGap", "InertiaCorrection" };
        }
    }

    /// <summary>
    /// Text-only record: one prompt message and four response strings.
    /// </summary>
    public class GetUserPromptMessageResp
    {
        /// <summary>
        /// Leaves all five strings null.
        /// </summary>
        public GetUserPromptMessageResp() { }

        /// <summary>
        /// Copies each matching value as is. Strings that are not sent stay "".
        /// </summary>
        public GetUserPromptMessageResp(List<NabtoCmdParam> parameters)
        {
            // Defaults to "" so absent entries read as empty.
            rPromptMessage = "";
            rPromptResp1 = "";
            rPromptResp2 = "";
            rPromptResp3 = "";
            rPromptResp4 = "";


            foreach (NabtoCmdParam n in parameters)
            {
                if (n.Name.Equals("rPromptMessage"))
                {
                    this.rPromptMessage = n.Value;
                }

                if (n.Name.Equals("rPromptResp1"))
                {
                    this.rPromptResp1 = n.Value;
                }
                if (n.Name.Equals("rPromptResp2"))
                {
                    this.rPromptResp2 = n.Value ;
                }
                if (n.Name.Equals("rPromptResp3"))
                {
                    this.rPromptResp3 = n.Value;
                }
                if (n.Name.Equals("rPromptResp4"))
                {
                    this.rPromptResp4 = n.Value;
                }
            }
        }

        /// <summary>
        /// Ordered-list constructor. The list needs at least five entries, or indexing throws.
        /// </summary>
        public GetUserPromptMessageResp(List<string> parameters)
        {
            rPromptMessage = "";
            rPromptResp1 = "";
            rPromptResp2 = "";
            rPromptResp3 = "";
            rPromptResp4 = "";


            // Each of the five entries drops its first token. "7 Continue?" gives "Continue?", and
            // "Continue?" alone gives "".
            if (parameters[0].Trim().Contains(" "))
            {
                string tmp = parameters[0].Trim();
                this.rPromptMessage = tmp.Substring(tmp.IndexOf(' ') + 1);
            }
            if (parameters[1].Trim().Contains(" "))
            {
                string tmp = parameters[1].Trim();
                this.rPromptResp1 = tmp.Substring(tmp.IndexOf(' ') + 1);
            }
            if (parameters[2].Trim().Contains(" "))
            {
                string tmp = parameters[2].Trim();
                this.rPromptResp2 = tmp.Substring(tmp.IndexOf(' ') + 1);
            }
            if (parameters[3].Trim().Contains(" "))
            {
                string tmp = parameters[3].Trim();
                this.rPromptResp3 = tmp.Substring(tmp.IndexOf(' ') + 1);
            }
            if (parameters[4].Trim().Contains(" "))
            {
                string tmp = parameters[4].Trim();
                this.rPromptResp4 = tmp.Substring(tmp.IndexOf(' ') + 1);
            }

        }
        public string rPromptMessage { get; set; }
        public string rPromptResp1 { get; set; }
        public string rPromptResp2 { get; set; }
        public string rPromptResp3 { get; set; }
        public string rPromptResp4 { get; set; }

        /// <summary>
        /// There are no numeric fields, so every name returns -1.
        /// </summary>
        public long GetValue(String type)
        {        
            return -1;
        }

        /// <summary>
        /// Empty, so a caller walking GetNames queries nothing from this record.
        /// </summary>
        public List<String> GetNames()
        {
            return new List<string>() {};
        }
    }

    /// <summary>
    /// Holds a single unsigned testId.
    /// </summary>
    public class T315Resp
    {
        public T315Resp() { }

        /// <summary>
        /// Only an entry named exactly "testId" is used. The last one wins, and if none is present
        /// the value stays 0.
        /// </summary>
        public T315Resp(List<NabtoCmdParam> parameters)
        {

            foreach (NabtoCmdParam n in parameters)
            {
                if (n.Name.Equals("testId"))
                {
                    uint num = 0;
                    uint.TryParse(n.Value, out num);
                    this.testId = num;
                }
            }
        }

        /// <summary>
        /// Reads only index 0, so the list needs at least one entry. Negative or unparsable text
        /// becomes 0.
        /// </summary>
        public T315Resp(List<string> parameters)
        {
            uint num = 0;
            uint.TryParse(parameters[0].Trim(), out num);
            this.testId = num;
        }

        public uint testId { get; set; }

        /// <summary>
        /// "testId" is the only name that resolves. Because the value is a uint, a real result is
        /// never -1.
        /// </summary>
        public long GetValue(String type)
        {
            if (type == "testId")
            {
                return this.testId;
            }
            return -1;
        }

        /// <summary>
        /// A single-name list that matches GetValue.
        /// </summary>
        public List<String> GetNames()
        {
            return new List<string>() { "testId" };
        }
    }
}
