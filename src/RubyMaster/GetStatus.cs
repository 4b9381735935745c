/*
 * Holds typed response models for device commands. Each model turns a reply's parameters into
 * properties in one of two ways: from named NabtoCmdParam entries matched by Name, or from a list
 * of strings read by position. Each model can also list its field keys through GetNames and read
 * any field back as a long through GetValue. GetStatusResp unpacks three packed integers into the
 * flag holders ErrorBitsBF, StatusBitsBF and InterpStatBF by testing single bit positions, and
 * copies the other fields as plain numbers. Text that TryParse cannot read leaves a field at 0,
 * but the positional status form reads its two flag words with Convert, which throws instead.
 */
using CmdSetApi;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace CmdSetApi.RubyMaster
{
    /// <summary>
    /// Holds the flags decoded from the status reply's error word. GetStatusResp fills them from
    /// bits 0 to 6, 9 to 12 and 22 to 27, so the other bit positions have no property here.
    /// </summary>
    public class ErrorBitsBF
    {
        /// <summary>
        /// Takes one argument per flag, in the same order as the properties. Both GetStatusResp
        /// constructors pass the decoded bits in this order, so adding or reordering a parameter
        /// means changing both call sites.
        /// </summary>
        public ErrorBitsBF(bool sdcardnotpresent, bool touch, bool notinitialized, bool motornotinit, bool zaxistimeout, bool lifttimeout, bool sdcarderror, bool rservo, bool rdaughter, bool centralbus, bool interperror, bool waitfortemp, bool nfOverweight, bool nfInit, bool nfNoise, bool normalforce, bool motorinittimeout)
        {
            Sdcardnotpresent = sdcardnotpresent;
            Touch = touch;
            Notinitialized = notinitialized;
            Motornotinit = motornotinit;
            Zaxistimeout = zaxistimeout;
            Lifttimeout = lifttimeout;
            Sdcarderror = sdcarderror;
            Rservo = rservo;
            Rdaughter = rdaughter;
            Centralbus = centralbus;
            Interperror = interperror;
            Waitfortemp = waitfortemp;
            NfOverweight = nfOverweight;
            NfInit = nfInit;
            NfNoise = nfNoise;
            Normalforce = normalforce;
            Motorinittimeout = motorinittimeout;
        }
        public bool Sdcardnotpresent { get; set; }
        public bool Touch { get; set; }
        public bool Notinitialized { get; set; }
        public bool Motornotinit { get; set; }
        public bool Zaxistimeout { get; set; }
        public bool Lifttimeout { get; set; }
        public bool Sdcarderror { get; set; }
        public bool Rservo { get; set; }
        public bool Rdaughter { get; set; }
        public bool Centralbus { get; set; }
        public bool Interperror { get; set; }
        public bool Waitfortemp { get; set; }
        public bool NfOverweight { get; set; }
        public bool NfInit { get; set; }
        public bool NfNoise { get; set; }
        public bool Normalforce { get; set; }
        public bool Motorinittimeout { get; set; }
    }
    /// <summary>
    /// Holds the flags decoded from the InterpStat word of the status reply, which GetStatusResp
    /// reads from bits 0 to 7, 9 and 11.
    /// </summary>
    public class InterpStatBF
    {
        /// <summary>
        /// Argument order matches the bit order GetStatusResp decodes, lowest bit first.
        /// </summary>
        public InterpStatBF(bool adcOverflow, bool adcUnderflow, bool excessiveAdaption,
                bool speedLimitExceeded, bool overspeedWarning, bool fatalOverspeedFault,
                bool excessiveFilterLag, bool excessiveAbOutputLag, bool onewireInterfaceTimeout,
                bool externalCrystalFault)
        {
            AdcOverflow = adcOverflow;
            AdcUnderflow = adcUnderflow;
            ExcessiveAdaption = excessiveAdaption;
            SpeedLimitExceeded = speedLimitExceeded;
            OverspeedWarning = overspeedWarning;
            FatalOverspeedFault = fatalOverspeedFault;
            ExcessiveFilterLag = excessiveFilterLag;
            ExcessiveAbOutputLag = excessiveAbOutputLag;
            OnewireInterfaceTimeout = onewireInterfaceTimeout;
            ExternalCrystalFault = externalCrystalFault;
        }
        public bool AdcOverflow { get; set; }
        public bool AdcUnderflow { get; set; }
        public bool ExcessiveAdaption { get; set; }
        public bool SpeedLimitExceeded { get; set; }
        public bool OverspeedWarning { get; set; }
        public bool FatalOverspeedFault { get; set; }
        public bool ExcessiveFilterLag { get; set; }
        public bool ExcessiveAbOutputLag { get; set; }
        public bool OnewireInterfaceTimeout { get; set; }
        public bool ExternalCrystalFault { get; set; }
    }
    /// <summary>
    /// Holds the flags decoded from the status word, which GetStatusResp reads from bits 0 to 7, 9
    /// and 11 to 16. Bits 8 and 10 map to no property.
    /// </summary>
    public class StatusBitsBF
    {
        /// <summary>
        /// Both GetStatusResp constructors call this with arguments in this exact order, matching
        /// rising bit positions.
        /// </summary>
        public StatusBitsBF(bool abort, bool sampleloaded, bool ready, bool scriptrunning, bool networkgood, bool waitingfortemp, bool calibration, bool userprompt, bool waitfortempwarn, bool printready, bool testrunning, bool globalloaded, bool rotorlock, bool requirefreshrubyservo, bool atomcalibration)
        {
            Abort = abort;
            Sampleloaded = sampleloaded;
            Ready = ready;
            Scriptrunning = scriptrunning;
            Networkgood = networkgood;
            Waitingfortemp = waitingfortemp;
            Calibration = calibration;
            Userprompt = userprompt;
            Waitfortempwarn = waitfortempwarn;
            Printready = printready;
            Testrunning = testrunning;
            Globalloaded = globalloaded;
            Rotorlock = rotorlock;
            Requirefreshrubyservo = requirefreshrubyservo;
            Atomcalibration = atomcalibration;
        }
        public bool Abort { get; set; }
        public bool Sampleloaded { get; set; }
        public bool Ready { get; set; }
        public bool Scriptrunning { get; set; }
        public bool Networkgood { get; set; }
        public bool Waitingfortemp { get; set; }
        public bool Calibration { get; set; }
        public bool Userprompt { get; set; }
        public bool Waitfortempwarn { get; set; }
        public bool Printready { get; set; }
        public bool Testrunning { get; set; }
        public bool Globalloaded { get; set; }
        public bool Rotorlock { get; set; }
        public bool Requirefreshrubyservo { get; set; }
        public bool Atomcalibration { get; set; }
    }
    /// <summary>
    /// Holds four test-outcome flags, each set only by the constructor or the property setters.
    /// None of the code shown here decodes a word into it.
    /// </summary>
    public class TestStatusBF
    {
        public TestStatusBF(bool testcomplete, bool testaborted, bool tempstabilitylost, bool testpassed)
        {
            Testcomplete = testcomplete;
            Testaborted = testaborted;
            Tempstabilitylost = tempstabilitylost;
            Testpassed = testpassed;
        }
        public bool Testcomplete { get; set; }
        public bool Testaborted { get; set; }
        public bool Tempstabilitylost { get; set; }
        public bool Testpassed { get; set; }
    }

    /// <summary>
    /// Wraps a single unsigned value under the key "DateTime", with the same two construction paths
    /// and the same GetValue/GetNames pair as the other response types.
    /// </summary>
    public class GetDateTimeNowResp
    {
        /// <summary>
        /// Leaves DateTime at 0.
        /// </summary>
        public GetDateTimeNowResp () { }
        /// <summary>
        /// Scans every entry and keeps the value of the last one named "DateTime". If no entry has
        /// that name, or its text is not a valid unsigned integer, DateTime stays 0. A null Name on
        /// an entry throws at the Equals call.
        /// </summary>
        public GetDateTimeNowResp (List<NabtoCmdParam> parameters) {
            foreach (NabtoCmdParam param in parameters){
                if (param.Name.Equals("DateTime")) { uint.TryParse(param.Value, out uint temp); this.DateTime = temp; }
            }
        }
        /// <summary>
        /// Reads the value by position from index 0, trimming whitespace first. An empty list
        /// throws ArgumentOutOfRangeException, and text that cannot be parsed (for example "-5" or
        /// "abc") gives 0.
        /// </summary>
        public GetDateTimeNowResp (List<string> parameters) {
            uint.TryParse(parameters[0].Trim(), out uint temp);
            this.DateTime = temp;
        }
        public uint DateTime { get; set; }
        /// <summary>
        /// Widens the uint to long, so values up to 4294967295 come back unchanged. Any other key,
        /// including a different case such as "datetime", returns -1.
        /// </summary>
        public long GetValue(string type)
        {
            if (type == "DateTime") { return DateTime;}
            return -1;
        }
        /// <summary>
        /// Returns the one key GetValue accepts, so callers can enumerate the fields without
        /// knowing the type.
        /// </summary>
        public List<string> GetNames()
        {
            return new List<string>() {"DateTime"};
        }
    }
    /// <summary>
    /// Same shape as GetDateTimeNowResp, but the single value is keyed "ParamValue".
    /// </summary>
    public class GetGlobalParamResp
    {
        public GetGlobalParamResp () { }
        /// <summary>
        /// A missing or unparsable "ParamValue" entry leaves ParamValue at 0. When the name
        /// repeats, the last entry wins.
        /// </summary>
        public GetGlobalParamResp (List<NabtoCmdParam> parameters) {
            foreach (NabtoCmdParam param in parameters){
                if (param.Name.Equals("ParamValue")) { uint.TryParse(param.Value, out uint temp); this.ParamValue = temp; }
            }
        }
        /// <summary>
        /// Takes the first string only and ignores any others. It needs at least one element.
        /// </summary>
        public GetGlobalParamResp (List<string> parameters) {
            uint.TryParse(parameters[0].Trim(), out uint temp);
            this.ParamValue = temp;
        }
        public uint ParamValue { get; set; }
        /// <summary>
        /// An unknown key returns -1. Because ParamValue is unsigned, a stored value can never
        /// itself be -1.
        /// </summary>
        public long GetValue(string type)
        {
            if (type == "ParamValue") { return ParamValue;}
            return -1;
        }
        public List<string> GetNames()
        {
            return new List<string>() {"ParamValue"};
        }
    }


    /// <summary>
    /// Decoded snapshot of the device status: a time value, three flag groups and twelve numeric
    /// fields. GetValue and GetNames expose all 55 of these through dotted string keys.
    /// </summary>
    public class GetStatusResp
    {
        /// <summary>
        /// Leaves the three flag-group properties null. GetValue then throws on any ErrorBits.,
        /// StatusBits. or InterpStat. key until they are assigned.
        /// </summary>
        public GetStatusResp () { }
        /// <summary>
        /// Matches each entry by exact, case-sensitive name, so the entries may come in any order
        /// and unknown names are skipped. A flag group whose word is missing stays null. Numeric
        /// fields that are missing stay 0. When a name repeats, the later entry overwrites the
        /// earlier one.
        /// </summary>
        public GetStatusResp (List<NabtoCmdParam> parameters) {
            foreach (NabtoCmdParam param in parameters){
                if (param.Name.Equals("Time")) { uint.TryParse(param.Value, out uint temp); this.Time = temp; }
                // Here the error word arrives as decimal text. For example, "4097" is 0x1001,
                // which sets bits 0 and 12, so only Sdcardnotpresent and Interperror are true.
                if (param.Name.Equals("ErrorBits")) {
                    uint.TryParse(param.Value, out uint temp);
                    // Each flag is one bit, found by shifting it down to position 0 and masking
                    // with 1. Comparing the result to 1 therefore gives true exactly when that bit
                    // is set.
                    var sdcardnotpresent = (temp & 0b1) == 1;
                    var touch = ((temp >> 1) & 0b1) == 1;
                    var notinitialized = ((temp >> 2) & 0b1) == 1;
                    var motornotinit = ((temp >> 3) & 0b1) == 1;
                    var zaxistimeout = ((temp >> 4) & 0b1) == 1;
                    var lifttimeout = ((temp >> 5) & 0b1) == 1;
                    var sdcarderror = ((temp >> 6) & 0b1) == 1;
                    // Skips from bit 6 to bit 9.
                    var rservo = ((temp >> 9) & 0b1) == 1;
                    var rdaughter = ((temp >> 10) & 0b1) == 1;
                    var centralbus = ((temp >> 11) & 0b1) == 1;
                    var interperror = ((temp >> 12) & 0b1) == 1;
                    // Skips bits 13 to 21 and reads bits 22 to 27 in order.
                    var waitfortemp = ((temp >> 22) & 0b1) == 1;
                    var nfOverweight = ((temp >> 23) & 0b1) == 1;
                    var nfInit = ((temp >> 24) & 0b1) == 1;
                    var nfNoise = ((temp >> 25) & 0b1) == 1;
                    var normalforce = ((temp >> 26) & 0b1) == 1;
                    var motorinittimeout = ((temp >> 27) & 0b1) == 1;
                    this.ErrorBits = new ErrorBitsBF(sdcardnotpresent, touch, notinitialized, motornotinit, zaxistimeout, lifttimeout, sdcarderror, rservo, rdaughter, centralbus, interperror, waitfortemp, nfOverweight, nfInit, nfNoise, normalforce, motorinittimeout);
                }
                // Also decimal in this path. For example, "2052" is 2048 + 4, which sets bits 11
                // and 2, so Printready and Ready are true.
                if (param.Name.Equals("StatusBits")) {
                    uint.TryParse(param.Value, out uint temp);
                    var abort = ((temp) & 0b1) == 1;
                    var sampleloaded = ((temp >> 1) & 0b1) == 1;
                    var ready = ((temp >> 2) & 0b1) == 1;
                    var scriptrunning = ((temp >> 3) & 0b1) == 1;
                    var networkgood = ((temp >> 4) & 0b1) == 1;
                    var waitingfortemp = ((temp >> 5) & 0b1) == 1;
                    var calibration = ((temp >> 6) & 0b1) == 1;
                    var userprompt = ((temp >> 7) & 0b1) == 1;
                    // Bit 8 is passed over here, and bit 10 is passed over after this line.
                    var waitfortempwarn = ((temp >> 9) & 0b1) == 1;
                    var printready = ((temp >> 11) & 0b1) == 1;
                    var testrunning = ((temp >> 12) & 0b1) == 1;
                    var globalloaded = ((temp >> 13) & 0b1) == 1;
                    var rotorlock = ((temp >> 14) & 0b1) == 1;
                    var requirefreshrubyservo = ((temp >> 15) & 0b1) == 1;
                    var atomcalibration = ((temp >> 16) & 0b1) == 1;
                    this.StatusBits = new StatusBitsBF(abort, sampleloaded, ready, scriptrunning, networkgood, waitingfortemp, calibration, userprompt, waitfortempwarn, printready, testrunning, globalloaded, rotorlock, requirefreshrubyservo, atomcalibration);
                }
                // Parsed as a signed int. The tested bits are all 11 or below, so the
                // sign-extending shift of a negative value does not change which flags are read.
                if (param.Name.Equals("InterpStat")) {
                    int.TryParse(param.Value, out int temp);
                    var adcOverflow = ((temp) & 0b1) == 1;
                    var adcUnderflow = ((temp >> 1) & 0b1) == 1;
                    var excessiveAdaption = ((temp >> 2) & 0b1) == 1;
                    var speedLimitExceeded = ((temp >> 3) & 0b1) == 1;
                    var overspeedWarning = ((temp >> 4) & 0b1) == 1;
                    var fatalOverspeedFault = ((temp >> 5) & 0b1) == 1;
                    var excessiveFilterLag = ((temp >> 6) & 0b1) == 1;
                    var excessiveAbOutputLag = ((temp >> 7) & 0b1) == 1;
                    // Bits 8 and 10 are not read.
                    var onewireInterfaceTimeout = ((temp >> 9) & 0b1) == 1;
                    var externalCrystalFault = ((temp >> 11) & 0b1) == 1;
                    this.InterpStat = new InterpStatBF(adcOverflow, adcUnderflow, excessiveAdaption, speedLimitExceeded, overspeedWarning, fatalOverspeedFault, excessiveFilterLag, excessiveAbOutputLag, onewireInterfaceTimeout, externalCrystalFault);
                }
                // The remaining fields are plain numbers. Text that fails to parse stores 0.
                if (param.Name.Equals("InterpPos")) { int.TryParse(param.Value, out int temp); this.InterpPos = temp; }
                if (param.Name.Equals("ComparPos")) { int.TryParse(param.Value, out int temp); this.ComparPos = temp; }
                if (param.Name.Equals("NormalForce")) { int.TryParse(param.Value, out int temp); this.NormalForce = temp; }
                if (param.Name.Equals("MotorTemp")) { int.TryParse(param.Value, out int temp); this.MotorTemp = temp; }
                if (param.Name.Equals("Strain")) { int.TryParse(param.Value, out int temp); this.Strain = temp; }
                if (param.Name.Equals("Stress")) { int.TryParse(param.Value, out int temp); this.Stress = temp; }
                if (param.Name.Equals("ToolType")) { int.TryParse(param.Value, out int temp); this.ToolType = temp; }
                if (param.Name.Equals("TestEnum")) { int.TryParse(param.Value, out int temp); this.TestEnum = temp; }
                if (param.Name.Equals("TestSeq")) { int.TryParse(param.Value, out int temp); this.TestSeq = temp; }
                if (param.Name.Equals("MeasurementNum")) { int.TryParse(param.Value, out int temp); this.MeasurementNum = temp; }
                // SubResultNum and testId parse as uint, so negative text stores 0 instead of a
                // negative number.
                if (param.Name.Equals("SubResultNum")) { uint.TryParse(param.Value, out uint temp); this.SubResultNum = temp; }
                // The key is matched as lower-case "testId", unlike the other keys.
                if (param.Name.Equals("testId")) { uint.TryParse(param.Value, out uint temp); this.testId = temp; }
            }
        }
        /// <summary>
        /// Reads a fixed layout by index and needs at least 16 strings. Any more are ignored, and
        /// fewer throw ArgumentOutOfRangeException when a missing index is reached. Index 0 is
        /// Time, 1 is the error word, 2 is the status word, 3 is InterpStat, and 4 to 15 are the
        /// numeric fields in property order.
        /// </summary>
        public GetStatusResp (List<string> parameters) {
            // Time accepts only decimal text. On failure it stays 0.
            uint.TryParse(parameters[0].Trim(), out uint temp);
            this.Time = temp;
            // In this layout the error word is hexadecimal text: "1001" is 0x1001, which sets
            // Sdcardnotpresent and Interperror. Convert.ToUInt32 with base 16 also accepts a "0x"
            // prefix. Unlike the TryParse calls, it throws FormatException or OverflowException on
            // bad text, which ends the whole construction.
            var errorRep = System.Convert.ToUInt32(parameters[1].Trim(), 16);
            var sdcardnotpresent = (errorRep & 0b1) == 1;
            var touch = ((errorRep >> 1) & 0b1) == 1;
            var notinitialized = ((errorRep >> 2) & 0b1) == 1;
            var motornotinit = ((errorRep >> 3) & 0b1) == 1;
            var zaxistimeout = ((errorRep >> 4) & 0b1) == 1;
            var lifttimeout = ((errorRep >> 5) & 0b1) == 1;
            var sdcarderror = ((errorRep >> 6) & 0b1) == 1;
            // Bits 7 and 8 are not read.
            var rservo = ((errorRep >> 9) & 0b1) == 1;
            var rdaughter = ((errorRep >> 10) & 0b1) == 1;
            var centralbus = ((errorRep >> 11) & 0b1) == 1;
            var interperror = ((errorRep >> 12) & 0b1) == 1;
            // Bits 13 to 21 are skipped. The remaining error flags come from bits 22 to 27.
            var waitfortemp = ((errorRep >> 22) & 0b1) == 1;
            var nfOverweight = ((errorRep >> 23) & 0b1) == 1;
            var nfInit = ((errorRep >> 24) & 0b1) == 1;
            var nfNoise = ((errorRep >> 25) & 0b1) == 1;
            var normalforce = ((errorRep >> 26) & 0b1) == 1;
            var motorinittimeout = ((errorRep >> 27) & 0b1) == 1;
            this.ErrorBits = new ErrorBitsBF(sdcardnotpresent, touch, notinitialized, motornotinit, zaxistimeout, lifttimeout, sdcarderror, rservo, rdaughter, centralbus, interperror, waitfortemp, nfOverweight, nfInit, nfNoise, normalforce, motorinittimeout);
            // The status word is also hexadecimal here: "8" sets only bit 3, so only Scriptrunning
            // is true. Bad text throws in the same way as for the error word.
            var statusRep = System.Convert.ToUInt32(parameters[2].Trim(), 16);
            var abort = ((statusRep) & 0b1) == 1;
            var sampleloaded = ((statusRep >> 1) & 0b1) == 1;
            var ready = ((statusRep >> 2) & 0b1) == 1;
            var scriptrunning = ((statusRep >> 3) & 0b1) == 1;
            var networkgood = ((statusRep >> 4) & 0b1) == 1;
            var waitingfortemp = ((statusRep >> 5) & 0b1) == 1;
            var calibration = ((statusRep >> 6) & 0b1) == 1;
            var userprompt = ((statusRep >> 7) & 0b1) == 1;
            // Bit 8 is skipped before this line, and bit 10 before the next.
            var waitfortempwarn = ((statusRep >> 9) & 0b1) == 1;
            var printready = ((statusRep >> 11) & 0b1) == 1;
            var testrunning = ((statusRep >> 12) & 0b1) == 1;
            var globalloaded = ((statusRep >> 13) & 0b1) == 1;
            var rotorlock = ((statusRep >> 14) & 0b1) == 1;
            var requirefreshrubyservo = ((statusRep >> 15) & 0b1) == 1;
            var atomcalibration = ((statusRep >> 16) & 0b1) == 1;
            this.StatusBits = new StatusBitsBF(abort, sampleloaded, ready, scriptrunning, networkgood, waitingfortemp, calibration, userprompt, waitfortempwarn, printready, testrunning, globalloaded, rotorlock, requirefreshrubyservo, atomcalibration);
            // InterpStat is decimal text in this layout, not hex. Text that fails to parse clears
            // all ten flags rather than throwing.
            int.TryParse(parameters[3].Trim(), out int interRep);
            var adcOverflow = ((interRep) & 0b1) == 1;
            var adcUnderflow = ((interRep >> 1) & 0b1) == 1;
            var excessiveAdaption = ((interRep >> 2) & 0b1) == 1;
            var speedLimitExceeded = ((interRep >> 3) & 0b1) == 1;
            var overspeedWarning = ((interRep >> 4) & 0b1) == 1;
            var fatalOverspeedFault = ((interRep >> 5) & 0b1) == 1;
            var excessiveFilterLag = ((interRep >> 6) & 0b1) == 1;
            var excessiveAbOutputLag = ((interRep >> 7) & 0b1) == 1;
            var onewireInterfaceTimeout = ((interRep >> 9) & 0b1) == 1;
            var externalCrystalFault = ((interRep >> 11) & 0b1) == 1;
            this.InterpStat = new InterpStatBF(adcOverflow, adcUnderflow, excessiveAdaption, speedLimitExceeded, overspeedWarning, fatalOverspeedFault, excessiveFilterLag, excessiveAbOutputLag, onewireInterfaceTimeout, externalCrystalFault);
            // Indexes 4 to 13 fill the signed fields in declaration order. Each falls back to 0
            // when its text cannot be parsed.
            int.TryParse(parameters[4].Trim(), out int interpPos); this.InterpPos = interpPos;
            int.TryParse(parameters[5].Trim(), out int comparPos); this.ComparPos = comparPos;
            int.TryParse(parameters[6].Trim(), out int normalForce); this.NormalForce = normalForce;
            int.TryParse(parameters[7].Trim(), out int motorTemp); this.MotorTemp = motorTemp;
            int.TryParse(parameters[8].Trim(), out int strain); this.Strain = strain;
            int.TryParse(parameters[9].Trim(), out int stress); this.Stress = stress;
            int.TryParse(parameters[10].Trim(), out int toolType); this.ToolType = toolType;
            int.TryParse(parameters[11].Trim(), out int testEnum); this.TestEnum = testEnum;
            int.TryParse(parameters[12].Trim(), out int testSeq); this.TestSeq = testSeq;
            int.TryParse(parameters[13].Trim(), out int measurementNum); this.MeasurementNum = measurementNum;
            // The last two positions are unsigned, so negative text stores 0.
            uint.TryParse(parameters[14].Trim(), out uint subResultNum); this.SubResultNum = subResultNum;
            uint.TryParse(parameters[15].Trim(), out uint testIdValue); this.testId = testIdValue;
        }
        /// <summary>
        /// Unsigned, so GetValue returns it widened to long without loss.
        /// </summary>
        public uint Time { get; set; }
        /// <summary>
        /// Null until a constructor decodes an error word. GetValue dereferences it for every
        /// ErrorBits. key.
        /// </summary>
        public ErrorBitsBF ErrorBits { get; set; }
        public StatusBitsBF StatusBits { get; set; }
        public InterpStatBF InterpStat { get; set; }
        public int InterpPos { get; set; }
        public int ComparPos { get; set; }
        public int NormalForce { get; set; }
        public int MotorTemp { get; set; }
        public int Strain { get; set; }
        public int Stress { get; set; }
        public int ToolType { get; set; }
        public int TestEnum { get; set; }
        public int TestSeq { get; set; }
        public int MeasurementNum { get; set; }
        public uint SubResultNum { get; set; }
        /// <summary>
        /// Its property name and GetValue key both keep the lower-case spelling "testId".
        /// </summary>
        public uint testId { get; set; }

        /// <summary>
        /// Checks the exact, case-sensitive key against each branch in turn and returns the first
        /// match. Flags come back as 1 or 0, and numeric fields are widened to long, so uint values
        /// keep their full range. An unknown key returns -1, but a signed field such as InterpPos
        /// can also hold -1, so the return value alone cannot tell the two apart.
        /// </summary>
        public long GetValue(string type) {
            if (type == "Time") { return Time; }
            // Each ErrorBits. branch reads through the ErrorBits object and throws
            // NullReferenceException if it was never set.
            if (type == "ErrorBits.Sdcardnotpresent") { return ErrorBits.Sdcardnotpresent ? 1 : 0; }
            if (type == "ErrorBits.Touch") { return ErrorBits.Touch ? 1 : 0; }
            if (type == "ErrorBits.Notinitialized") { return ErrorBits.Notinitialized ? 1 : 0; }
            if (type == "ErrorBits.Motornotinit") { return ErrorBits.Motornotinit ? 1 : 0; }
            if (type == "ErrorBits.Zaxistimeout") { return ErrorBits.Zaxistimeout ? 1 : 0; }
            if (type == "ErrorBits.Lifttimeout") { return ErrorBits.Lifttimeout ? 1 : 0; }
            if (type == "ErrorBits.Sdcarderror") { return ErrorBits.Sdcarderror ? 1 : 0; }
            if (type == "ErrorBits.Rservo") { return ErrorBits.Rservo ? 1 : 0; }
            if (type == "ErrorBits.Rdaughter") { return ErrorBits.Rdaughter ? 1 : 0; }
            if (type == "ErrorBits.Centralbus") { return ErrorBits.Centralbus ? 1 : 0; }
            if (type == "ErrorBits.Interperror") { return ErrorBits.Interperror ? 1 : 0; }
            if (type == "ErrorBits.Waitfortemp") { return ErrorBits.Waitfortemp ? 1 : 0; }
            if (type == "ErrorBits.NfOverweight") { return ErrorBits.NfOverweight ? 1 : 0; }
            if (type == "ErrorBits.NfInit") { return ErrorBits.NfInit ? 1 : 0; }
            if (type == "ErrorBits.NfNoise") { return ErrorBits.NfNoise ? 1 : 0; }
            if (type == "ErrorBits.Normalforce") { return ErrorBits.Normalforce ? 1 : 0; }
            if (type == "ErrorBits.Motorinittimeout") { return ErrorBits.Motorinittimeout ? 1 : 0; }
            // The StatusBits. keys need StatusBits to be non-null, just as the ErrorBits. keys
            // need ErrorBits.
            if (type == "StatusBits.Abort") { return StatusBits.Abort ? 1 : 0; }
            if (type == "StatusBits.Sampleloaded") { return StatusBits.Sampleloaded ? 1 : 0; }
            if (type == "StatusBits.Ready") { return StatusBits.Ready ? 1 : 0; }
            if (type == "StatusBits.Scriptrunning") { return StatusBits.Scriptrunning ? 1 : 0; }
            if (type == "StatusBits.Networkgood") { return StatusBits.Networkgood ? 1 : 0; }
            if (type == "StatusBits.Waitingfortemp") { return StatusBits.Waitingfortemp ? 1 : 0; }
            if (type == "StatusBits.Calibration") { return StatusBits.Calibration ? 1 : 0; }
            if (type == "StatusBits.Userprompt") { return StatusBits.Userprompt ? 1 : 0; }
            if (type == "StatusBits.Waitfortempwarn") { return StatusBits.Waitfortempwarn ? 1 : 0; }
            if (type == "StatusBits.Printready") { return StatusBits.Printready ? 1 : 0; }
            if (type == "StatusBits.Testrunning") { return StatusBits.Testrunning ? 1 : 0; }
            if (type == "StatusBits.Globalloaded") { return StatusBits.Globalloaded ? 1 : 0; }
            if (type == "StatusBits.Rotorlock") { return StatusBits.Rotorlock ? 1 : 0; }
            if (type == "StatusBits.Requirefreshrubyservo") { return StatusBits.Requirefreshrubyservo ? 1 : 0; }
            if (type == "StatusBits.Atomcalibration") { return StatusBits.Atomcalibration ? 1 : 0; }
            // The InterpStat. keys read InterpStat, which stays null when the named-parameter path
            // got no "InterpStat" entry.
            if (type == "InterpStat.AdcOverflow") { return InterpStat.AdcOverflow ? 1 : 0; }
            if (type == "InterpStat.AdcUnderflow") { return InterpStat.AdcUnderflow ? 1 : 0; }
            if (type == "InterpStat.ExcessiveAdaption") { return InterpStat.ExcessiveAdaption ? 1 : 0; }
            if (type == "InterpStat.SpeedLimitExceeded") { return InterpStat.SpeedLimitExceeded ? 1 : 0; }
            if (type == "InterpStat.OverspeedWarning") { return InterpStat.OverspeedWarning ? 1 : 0; }
            if (type == "InterpStat.FatalOverspeedFault") { return InterpStat.FatalOverspeedFault ? 1 : 0; }
            if (type == "InterpStat.ExcessiveFilterLag") { return InterpStat.ExcessiveFilterLag ? 1 : 0; }
            if (type == "InterpStat.ExcessiveAbOutputLag") { return InterpStat.ExcessiveAbOutputLag ? 1 : 0; }
            if (type == "InterpStat.OnewireInterfaceTimeout") { return InterpStat.OnewireInterfaceTimeout ? 1 : 0; }
            if (type == "InterpStat.ExternalCrystalFault") { return InterpStat.ExternalCrystalFault ? 1 : 0; }
            // Numeric fields from here on read no nested object, so they work even when a flag
            // group is null.
            if (type == "InterpPos") { return InterpPos; }
            if (type == "ComparPos") { return ComparPos; }
            if (type == "NormalForce") { return NormalForce; }
            if (type == "MotorTemp") { return MotorTemp; }
            if (type == "Strain") { return Strain; }
            if (type == "Stress") { return Stress; }
            if (type == "ToolType") { return ToolType; }
            if (type == "TestEnum") { return TestEnum; }
            if (type == "TestSeq") { return TestSeq; }
            if (type == "MeasurementNum") { return MeasurementNum; }
            // SubResultNum and testId are uint values widened to long, so 4294967295 comes back as
            // that value and not as -1.
            if (type == "SubResultNum") { return SubResultNum; }
            if (type == "testId") { return testId; }
            // Reached only for keys missing from GetNames, such as a misspelt key or one with the
            // wrong case.
            return -1;
        }
        /// <summary>
        /// Lists all 55 keys in the same order as GetValue's branches, and every one has a branch
        /// there. When adding a field, add it to both places, or enumeration will skip it or return
        /// -1.
        /// </summary>
        public List<string> GetNames() {
            return new List<string>() {"Time", "ErrorBits.Sdcardnotpresent", "ErrorBits.Touch", "ErrorBits.Notinitialized", "ErrorBits.Motornotinit", "ErrorBits.Zaxistimeout", "ErrorBits.Lifttimeout", "ErrorBits.Sdcarderror", "ErrorBits.Rservo", "ErrorBits.Rdaughter", "ErrorBits.Centralbus", "ErrorBits.Interperror", "ErrorBits.Waitfortemp", "ErrorBits.NfOverweight", "ErrorBits.NfInit", "ErrorBits.NfNoise", "ErrorBits.Normalforce", "ErrorBits.Motorinittimeout", "StatusBits.Abort", "StatusBits.Sampleloaded", "StatusBits.Ready", "StatusBits.Scriptrunning", "StatusBits.Networkgood", "StatusBits.Waitingfortemp", "StatusBits.Calibration", "StatusBits.Userprompt", "StatusBits.Waitfortempwarn", "StatusBits.Printready", "StatusBits.Testrunning", "StatusBits.Globalloaded", "StatusBits.Rotorlock", "StatusBits.Requirefreshrubyservo", "StatusBits.Atomcalibration", "InterpStat.AdcOverflow", "InterpStat.AdcUnderflow", "InterpStat.ExcessiveAdaption", "InterpStat.SpeedLimitExceeded", "InterpStat.OverspeedWarning", "InterpStat.FatalOverspeedFault", "InterpStat.ExcessiveFilterLag", "InterpStat.ExcessiveAbOutputLag", "InterpStat.OnewireInterfaceTimeout", "InterpStat.ExternalCrystalFault", "InterpPos", "ComparPos", "NormalForce", "MotorTemp", "Strain", "Stress", "ToolType", "TestEnum", "TestSeq", "MeasurementNum", "SubResultNum", "testId"};
        }
    }
}
