/*
 * Holds parsed device data as plain objects. Five classes each keep a fixed set of named boolean
 * flags, set through one constructor argument per flag. Eight response classes pull integer fields
 * out of a command reply. Each response class can be filled from a list of NabtoCmdParam entries
 * matched by exact name in any order, or from a list of strings read by fixed position. Both paths
 * use TryParse, so a missing or unreadable field ends up as 0 instead of raising an error. After
 * construction, GetNames lists the field names and GetValue looks each one up as a long, returning
 * -1 for a name it does not know.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.RubyServo
{
    /// <summary>
    /// Holds thirty independent error flags. Every property has a public setter, so an instance can
    /// be changed after construction, and no flag is checked against any other.
    /// </summary>
    public class ErrorFlagsBF
    {
        /// <summary>
        /// Arguments bind by position, not by name, so callers passing thirty bools must keep
        /// exactly this order. Swapping two parameters here would still compile, but it would
        /// silently move values between flags at every call site.
        /// </summary>
        public ErrorFlagsBF(bool eepromCrcFail,
                            bool eepromRwFail,
                            bool pumpFailure,
                            bool supplyError12v,
                            bool supplyError24v,
                            bool liftDriverFault,
                            bool liftDriverOverTemp,
                            bool tecDriverFault,
                            bool tecDriverOvertemp,
                            bool adc1Error,
                            bool cj1Error,
                            bool tcSampleUnplugged,
                            bool tcBlockUnplugged,
                            bool tcOvenUnplugged,
                            bool adc2Error,
                            bool cj2Error,
                            bool tcSpare1Unplugged,
                            bool tcSpare2Unplugged,
                            bool tcSpare3Unplugged,
                            bool interpCommFail,
                            bool ovenNotOpen,
                            bool liftSwitchesUnplugged,
                            bool liftPinchError,
                            bool maxNormalExceeded,
                            bool gapNotZeroed,
                            bool gapStateMutex,
                            bool lowAirPressure,
                            bool liftStalled,
                            bool zaxisStalled,
                            bool zaxisOvertravel)
        {
            EepromCrcFail = eepromCrcFail;
            EepromRwFail = eepromRwFail;
            PumpFailure = pumpFailure;
            SupplyError12v = supplyError12v;
            SupplyError24v = supplyError24v;
            LiftDriverFault = liftDriverFault;
            LiftDriverOverTemp = liftDriverOverTemp;
            TecDriverFault = tecDriverFault;
            TecDriverOvertemp = tecDriverOvertemp;
            Adc1Error = adc1Error;
            Cj1Error = cj1Error;
            TcSampleUnplugged = tcSampleUnplugged;
            TcBlockUnplugged = tcBlockUnplugged;
            TcOvenUnplugged = tcOvenUnplugged;
            Adc2Error = adc2Error;
            Cj2Error = cj2Error;
            TcSpare1Unplugged = tcSpare1Unplugged;
            TcSpare2Unplugged = tcSpare2Unplugged;
            TcSpare3Unplugged = tcSpare3Unplugged;
            InterpCommFail = interpCommFail;
            OvenNotOpen = ovenNotOpen;
            LiftSwitchesUnplugged = liftSwitchesUnplugged;
            LiftPinchError = liftPinchError;
            MaxNormalExceeded = maxNormalExceeded;
            GapNotZeroed = gapNotZeroed;
            GapStateMutex = gapStateMutex;
            LowAirPressure = lowAirPressure;
            LiftStalled = liftStalled;
            ZaxisStalled = zaxisStalled;
            ZaxisOvertravel = zaxisOvertravel;
        }
                            /// <summary>
                            /// Properties are declared in the same order as the constructor
                            /// parameters. Keeping that order when adding a flag makes a mismatched
                            /// assignment easy to spot.
                            /// </summary>
                            public bool EepromCrcFail { get; set; }
                            public bool EepromRwFail { get; set; }
                            public bool PumpFailure { get; set; }
                            public bool SupplyError12v { get; set; }
                            public bool SupplyError24v { get; set; }
                            public bool LiftDriverFault { get; set; }
                            public bool LiftDriverOverTemp { get; set; }
                            public bool TecDriverFault { get; set; }
                            public bool TecDriverOvertemp { get; set; }
                            public bool Adc1Error { get; set; }
                            public bool Cj1Error { get; set; }
                            public bool TcSampleUnplugged { get; set; }
                            public bool TcBlockUnplugged { get; set; }
                            public bool TcOvenUnplugged { get; set; }
                            public bool Adc2Error { get; set; }
                            public bool Cj2Error { get; set; }
                            public bool TcSpare1Unplugged { get; set; }
                            public bool TcSpare2Unplugged { get; set; }
                            public bool TcSpare3Unplugged { get; set; }
                            public bool InterpCommFail { get; set; }
                            public bool OvenNotOpen { get; set; }
                            public bool LiftSwitchesUnplugged { get; set; }
                            public bool LiftPinchError { get; set; }
                            public bool MaxNormalExceeded { get; set; }
                            public bool GapNotZeroed { get; set; }
                            public bool GapStateMutex { get; set; }
                            public bool LowAirPressure { get; set; }
                            public bool LiftStalled { get; set; }
                            public bool ZaxisStalled { get; set; }
                            public bool ZaxisOvertravel { get; set; }
    }

    /// <summary>
    /// Holds six over-temperature inputs, one bool each, set either through the positional
    /// constructor or through the public setters.
    /// </summary>
    public class OverTempInputsBF
    {
        /// <summary>
        /// Order is block, heatsink1, heatsink2, oven, spare1, spare2. Inserting a parameter in the
        /// middle shifts every later argument at each call site.
        /// </summary>
        public OverTempInputsBF(bool block,
                                bool heatsink1,
                                bool heatsink2,
                                bool oven,
                                bool spare1,
                                bool spare2)
        {
            Block = block;
            Heatsink1 = heatsink1;
            Heatsink2 = heatsink2;
            Oven = oven;
            Spare1 = spare1;
            Spare2 = spare2;
        }
                            public bool Block { get; set; }
                            public bool Heatsink1 { get; set; }
                            public bool Heatsink2 { get; set; }
                            public bool Oven { get; set; }
                            public bool Spare1 { get; set; }
                            public bool Spare2 { get; set; }
    }

    /// <summary>
    /// Holds seven status flags with the same shape as the other flag classes: a positional
    /// constructor, public setters and no validation.
    /// </summary>
    public class statbitsBF
    {
        public statbitsBF(bool ovenPidEn,
                          bool blockPidEn,
                          bool samplePidEn,
                          bool atomCaled,
                          bool interpCaled,
                          bool zaxisCalInProg,
                          bool hiRateNforceReq)
        {
            OvenPidEn = ovenPidEn;
            BlockPidEn = blockPidEn;
            SamplePidEn = samplePidEn;
            AtomCaled = atomCaled;
            InterpCaled = interpCaled;
            ZaxisCalInProg = zaxisCalInProg;
            HiRateNforceReq = hiRateNforceReq;
        }
                            public bool OvenPidEn { get; set; }
                            public bool BlockPidEn { get; set; }
                            public bool SamplePidEn { get; set; }
                            public bool AtomCaled { get; set; }
                            public bool InterpCaled { get; set; }
                            public bool ZaxisCalInProg { get; set; }
                            public bool HiRateNforceReq { get; set; }
    }

    /// <summary>
    /// Holds nine switch inputs. OvenFullyClosed, OvenOpenRight and OvenOpenLeft are stored
    /// independently, so nothing here stops all three being true, or all three false, at once.
    /// </summary>
    public class SwitchInputsBF
    {
        public SwitchInputsBF(bool liftUpSw,
                              bool liftDownSw,
                              bool liftMidSw,
                              bool ovenFullyClosed,
                              bool ovenOpenRight,
                              bool ovenOpenLeft,
                              bool pressureGood,
                              bool extra1,
                              bool extra2)
        {
            LiftUpSw = liftUpSw;
            LiftDownSw = liftDownSw;
            LiftMidSw = liftMidSw;
            OvenFullyClosed = ovenFullyClosed;
            OvenOpenRight = ovenOpenRight;
            OvenOpenLeft = ovenOpenLeft;
            PressureGood = pressureGood;
            Extra1 = extra1;
            Extra2 = extra2;
        }
                            public bool LiftUpSw { get; set; }
                            public bool LiftDownSw { get; set; }
                            public bool LiftMidSw { get; set; }
                            public bool OvenFullyClosed { get; set; }
                            public bool OvenOpenRight { get; set; }
                            public bool OvenOpenLeft { get; set; }
                            public bool PressureGood { get; set; }
                            public bool Extra1 { get; set; }
                            public bool Extra2 { get; set; }
    }

    /// <summary>
    /// Holds eight flags built positionally. The two middle slots keep their places, so HomeError
    /// and the flags after it stay at the same argument positions.
    /// </summary>
    public class ZAxisStatusBF
    {
        public ZAxisStatusBF(bool leadscrewCaled,
                            bool hasHomed,
                            bool notUsed2,
                            bool notUsed3,
                            bool homeError,
                            bool calError,
                            bool gapZeroedAtTemp,
                            bool gapStable)
        {
            LeadscrewCaled = leadscrewCaled;
            HasHomed = hasHomed;
            NotUsed2 = notUsed2;
            NotUsed3 = notUsed3;
            HomeError = homeError;
            CalError = calError;
            GapZeroedAtTemp = gapZeroedAtTemp;
            GapStable = gapStable;
        }
                            public bool LeadscrewCaled { get; set; }
                            public bool HasHomed { get; set; }
                            public bool NotUsed2 { get; set; }
                            public bool NotUsed3 { get; set; }
                            public bool HomeError { get; set; }
                            public bool CalError { get; set; }
                            public bool GapZeroedAtTemp { get; set; }
                            public bool GapStable { get; set; }
    }

    /// <summary>
    /// Carries one Int32 reply field, CBusMinAckDel, and follows the same three-constructor pattern
    /// as every response class below.
    /// </summary>
    public class GetCBusMinAckDelayResp
    {
        /// <summary>
        /// Leaves CBusMinAckDel at 0. The parsing constructors also leave 0 when the field is
        /// absent or unreadable, so 0 alone does not show that a value arrived.
        /// </summary>
        public GetCBusMinAckDelayResp()
        {
        }

        /// <summary>
        /// Scans every entry and keeps the one whose Name matches exactly, using ordinal,
        /// case-sensitive comparison. Entries with other names are ignored, and if the name appears
        /// twice the last match wins.
        /// </summary>
        public GetCBusMinAckDelayResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam nabtoCmdParam in parameters)
            {
                if (nabtoCmdParam.Name.Equals("CBusMinAckDel"))
                {
                    // On failure TryParse sets x to 0 and the return value is not checked. So
                    // "12ms", or "3000000000" (above Int32.MaxValue), stores 0 instead of
                    // throwing.
                    Int32.TryParse(nabtoCmdParam.Value, out int x);
                    CBusMinAckDel = x;
                }
            }
        }

        /// <summary>
        /// Reads the value by position, so element 0 must exist. An empty list throws
        /// ArgumentOutOfRangeException, and a null element throws at Trim, before anything is
        /// stored.
        /// </summary>
        public GetCBusMinAckDelayResp(List<string> parameters)
        {
            Int32.TryParse(parameters[0].Trim(), out int cBusMinAckDel);
            CBusMinAckDel = cBusMinAckDel;
        }
                            public Int32 CBusMinAckDel { get; set; }

        /// <summary>
        /// Returns the field widened to long when type matches exactly, otherwise -1. An Int32
        /// field that really holds -1 gives the same result as an unknown name.
        /// </summary>
        public long GetValue(string type)
        {
            if (type == "CBusMinAckDel")
            {
                return CBusMinAckDel;
            }
            return -1;
        }

        /// <summary>
        /// Builds a new list on each call, so callers may change it freely. The names are exactly
        /// the ones GetValue accepts.
        /// </summary>
        public List<string> GetNames()
        {
            return new List<string>()
            {
                "CBusMinAckDel",

            };
        }
    }

    /// <summary>
    /// Follows the same pattern as GetCBusMinAckDelayResp, for a single Int32 GapState field.
    /// </summary>
    public class GetGapSMStateResp
    {
        public GetGapSMStateResp()
        {
        }

        public GetGapSMStateResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam nabtoCmdParam in parameters)
            {
                if (nabtoCmdParam.Name.Equals("GapState"))
                {
                    // A reply without a GapState entry leaves 0, the same result as a failed
                    // parse, because the loop never reaches this assignment.
                    Int32.TryParse(nabtoCmdParam.Value, out int x);
                    GapState = x;
                }
            }
        }

        /// <summary>
        /// Only element 0 is read. Any extra elements in the list are ignored.
        /// </summary>
        public GetGapSMStateResp(List<string> parameters)
        {
            Int32.TryParse(parameters[0].Trim(), out int gapState);
            GapState = gapState;
        }
                            public Int32 GapState { get; set; }

        public long GetValue(string type)
        {
            if (type == "GapState")
            {
                return GapState;
            }
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>()
            {
                "GapState",

            };
        }
    }

    /// <summary>
    /// Holds two Int32 fields. The named constructor accepts them in any order, while the
    /// positional one expects GapZeroSetTemp first and WasGapZeroed second.
    /// </summary>
    public class GetGapZeroStatusResp
    {
        public GetGapZeroStatusResp()
        {
        }

        /// <summary>
        /// The two checks are separate ifs, but an entry can match at most one name, so each entry
        /// updates at most one field.
        /// </summary>
        public GetGapZeroStatusResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam nabtoCmdParam in parameters)
            {
                if (nabtoCmdParam.Name.Equals("GapZeroSetTemp"))
                {
                    Int32.TryParse(nabtoCmdParam.Value, out int x);
                    GapZeroSetTemp = x;
                }
                if (nabtoCmdParam.Name.Equals("WasGapZeroed"))
                {
                    Int32.TryParse(nabtoCmdParam.Value, out int x);
                    WasGapZeroed = x;
                }
            }
        }

        /// <summary>
        /// Needs at least two elements. With one, GapZeroSetTemp is parsed and then parameters[1]
        /// throws, and the exception leaves the constructor, so no object is returned.
        /// </summary>
        public GetGapZeroStatusResp(List<string> parameters)
        {
            Int32.TryParse(parameters[0].Trim(), out int gapZeroSetTemp);
            GapZeroSetTemp = gapZeroSetTemp;
            Int32.TryParse(parameters[1].Trim(), out int wasGapZeroed);
            WasGapZeroed = wasGapZeroed;
        }
                            public Int32 GapZeroSetTemp { get; set; }
                            public Int32 WasGapZeroed { get; set; }

        /// <summary>
        /// Compares type against each field name in turn. A name that matches neither branch falls
        /// through to -1.
        /// </summary>
        public long GetValue(string type)
        {
            if (type == "GapZeroSetTemp")
            {
                return GapZeroSetTemp;
            }
            if (type == "WasGapZeroed")
            {
                return WasGapZeroed;
            }
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>()
            {
                "GapZeroSetTemp",
                "WasGapZeroed",

            };
        }
    }

    /// <summary>
    /// Both fields are UInt32, so parsing rejects negative text. For example "-1" fails TryParse
    /// and stores 0.
    /// </summary>
    public class GetMemoryInfoResp
    {
        public GetMemoryInfoResp()
        {
        }

        /// <summary>
        /// Order of entries does not matter: MemMinFreeHeap may arrive before MemFreeHeap and still
        /// lands in its own property.
        /// </summary>
        public GetMemoryInfoResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam nabtoCmdParam in parameters)
            {
                if (nabtoCmdParam.Name.Equals("MemFreeHeap"))
                {
                    UInt32.TryParse(nabtoCmdParam.Value, out uint x);
                    MemFreeHeap = x;
                }
                if (nabtoCmdParam.Name.Equals("MemMinFreeHeap"))
                {
                    UInt32.TryParse(nabtoCmdParam.Value, out uint x);
                    MemMinFreeHeap = x;
                }
            }
        }

        /// <summary>
        /// Index 0 is MemFreeHeap and index 1 is MemMinFreeHeap, the same order GetNames returns.
        /// </summary>
        public GetMemoryInfoResp(List<string> parameters)
        {
            UInt32.TryParse(parameters[0].Trim(), out uint memFreeHeap);
            MemFreeHeap = memFreeHeap;
            UInt32.TryParse(parameters[1].Trim(), out uint memMinFreeHeap);
            MemMinFreeHeap = memMinFreeHeap;
        }
                            public UInt32 MemFreeHeap { get; set; }
                            public UInt32 MemMinFreeHeap { get; set; }

        /// <summary>
        /// UInt32 widens to long without loss, so 4294967295 comes back as 4294967295. Unsigned
        /// fields can never be confused with the -1 miss value.
        /// </summary>
        public long GetValue(string type)
        {
            if (type == "MemFreeHeap")
            {
                return MemFreeHeap;
            }
            if (type == "MemMinFreeHeap")
            {
                return MemMinFreeHeap;
            }
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>()
            {
                "MemFreeHeap",
                "MemMinFreeHeap",

            };
        }
    }

    /// <summary>
    /// Mixes one signed field, currNForce, with two unsigned ones, so each is parsed with the
    /// matching TryParse. The lower-case property names must be spelled the same in both parsers,
    /// GetValue and GetNames.
    /// </summary>
    public class GetNForceInfoResp
    {
        public GetNForceInfoResp()
        {
        }

        public GetNForceInfoResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam nabtoCmdParam in parameters)
            {
                // currNForce accepts negative text such as "-150", which stores -150. The two time
                // fields below reject any minus sign and store 0.
                if (nabtoCmdParam.Name.Equals("currNForce"))
                {
                    Int32.TryParse(nabtoCmdParam.Value, out int x);
                    currNForce = x;
                }
                if (nabtoCmdParam.Name.Equals("currSysTime"))
                {
                    UInt32.TryParse(nabtoCmdParam.Value, out uint x);
                    currSysTime = x;
                }
                if (nabtoCmdParam.Name.Equals("lastNForceUpdate"))
                {
                    UInt32.TryParse(nabtoCmdParam.Value, out uint x);
                    lastNForceUpdate = x;
                }
            }
        }

        /// <summary>
        /// Positional order is currNForce, currSysTime, lastNForceUpdate at indexes 0, 1 and 2. A
        /// list shorter than three throws after storing the fields it already read.
        /// </summary>
        public GetNForceInfoResp(List<string> parameters)
        {
            Int32.TryParse(parameters[0].Trim(), out int currNForce);
            // The locals share the property names, so "this." is what sends each value to the
            // property. Without it the local would be assigned to itself and the property would
            // stay 0.
            this.currNForce = currNForce;
            UInt32.TryParse(parameters[1].Trim(), out uint currSysTime);
            this.currSysTime = currSysTime;
            UInt32.TryParse(parameters[2].Trim(), out uint lastNForceUpdate);
            this.lastNForceUpdate = lastNForceUpdate;
        }
                            public Int32 currNForce { get; set; }
                            public UInt32 currSysTime { get; set; }
                            public UInt32 lastNForceUpdate { get; set; }

        /// <summary>
        /// currNForce is returned with its sign. Only a stored -1 looks the same as an unknown
        /// name, while the unsigned time fields always come back as non-negative.
        /// </summary>
        public long GetValue(string type)
        {
            if (type == "currNForce")
            {
                return currNForce;
            }
            if (type == "currSysTime")
            {
                return currSysTime;
            }
            if (type == "lastNForceUpdate")
            {
                return lastNForceUpdate;
            }
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>()
            {
                "currNForce",
                "currSysTime",
                "lastNForceUpdate",

            };
        }
    }

    public class GetPidGainResp
    {
        public GetPidGainResp()
        {
        }

        /// <summary>
        /// A reply that carries only respPidGainI leaves P and D at 0, so an absent gain cannot be
        /// told apart from a zero gain.
        /// </summary>
        public GetPidGainResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam nabtoCmdParam in parameters)
            {
                if (nabtoCmdParam.Name.Equals("respPidGainP"))
                {
                    Int32.TryParse(nabtoCmdParam.Value, out int x);
                    respPidGainP = x;
                }
                if (nabtoCmdParam.Name.Equals("respPidGainI"))
                {
                    Int32.TryParse(nabtoCmdParam.Value, out int x);
                    respPidGainI = x;
                }
                if (nabtoCmdParam.Name.Equals("respPidGainD"))
                {
                    Int32.TryParse(nabtoCmdParam.Value, out int x);
                    respPidGainD = x;
                }
            }
        }

        public GetPidGainResp(List<string> parameters)
        {
            // The locals again share the property names, so each assignment below needs "this." to
            // reach the property.
            Int32.TryParse(parameters[0].Trim(), out int respPidGainP);
            this.respPidGainP = respPidGainP;
            Int32.TryParse(parameters[1].Trim(), out int respPidGainI);
            this.respPidGainI = respPidGainI;
            Int32.TryParse(parameters[2].Trim(), out int respPidGainD);
            this.respPidGainD = respPidGainD;
        }
                            public Int32 respPidGainP { get; set; }
                            public Int32 respPidGainI { get; set; }
                            public Int32 respPidGainD { get; set; }

        /// <summary>
        /// Each name is checked in P, I, D order. Any other string, including a different letter
        /// case such as "resppidgainp", returns -1.
        /// </summary>
        public long GetValue(string type)
        {
            if (type == "respPidGainP")
            {
                return respPidGainP;
            }
            if (type == "respPidGainI")
            {
                return respPidGainI;
            }
            if (type == "respPidGainD")
            {
                return respPidGainD;
            }
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>()
            {
                "respPidGainP",
                "respPidGainI",
                "respPidGainD",

            };
        }
    }

    /// <summary>
    /// Holds a single signed respPwmValue. Negative text such as "-20" parses, is stored as -20 and
    /// is returned by GetValue as -20.
    /// </summary>
    public class GetPwmValueResp
    {
        public GetPwmValueResp()
        {
        }

        public GetPwmValueResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam nabtoCmdParam in parameters)
            {
                if (nabtoCmdParam.Name.Equals("respPwmValue"))
                {
                    Int32.TryParse(nabtoCmdParam.Value, out int x);
                    respPwmValue = x;
                }
            }
        }

        /// <summary>
        /// Only element 0 is used, and "this." separates the property from the same-named local.
        /// </summary>
        public GetPwmValueResp(List<string> parameters)
        {
            Int32.TryParse(parameters[0].Trim(), out int respPwmValue);
            this.respPwmValue = respPwmValue;
        }
                            public Int32 respPwmValue { get; set; }

        public long GetValue(string type)
        {
            if (type == "respPwmValue")
            {
                return respPwmValue;
            }
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>()
            {
                "respPwmValue",

            };
        }
    }

    /// <summary>
    /// Holds five signed readings. The positional constructor reads ambient, block, clamshell,
    /// sample and LastAppliedSampOffset from indexes 0 to 4, the same order GetNames lists them.
    /// </summary>
    public class GetRawTemperaturesResp
    {
        public GetRawTemperaturesResp()
        {
        }

        /// <summary>
        /// Each entry is tested against all five names. One entry can set only one field, and
        /// entries named outside these five are skipped without error.
        /// </summary>
        public GetRawTemperaturesResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam nabtoCmdParam in parameters)
            {
                if (nabtoCmdParam.Name.Equals("RawTempAmbient"))
                {
                    Int32.TryParse(nabtoCmdParam.Value, out int x);
                    RawTempAmbient = x;
                }
                if (nabtoCmdParam.Name.Equals("RawTempBlock"))
                {
                    Int32.TryParse(nabtoCmdParam.Value, out int x);
                    RawTempBlock = x;
                }
                if (nabtoCmdParam.Name.Equals("RawTempClamshell"))
                {
                    Int32.TryParse(nabtoCmdParam.Value, out int x);
                    RawTempClamshell = x;
                }
                if (nabtoCmdParam.Name.Equals("RawTempSample"))
                {
                    Int32.TryParse(nabtoCmdParam.Value, out int x);
                    RawTempSample = x;
                }
                if (nabtoCmdParam.Name.Equals("LastAppliedSampOffset"))
                {
                    Int32.TryParse(nabtoCmdParam.Value, out int x);
                    LastAppliedSampOffset = x;
                }
            }
        }

        /// <summary>
        /// Requires five elements. A four-element list fills the first four properties and then
        /// throws at parameters[4], so no object is returned.
        /// </summary>
        public GetRawTemperaturesResp(List<string> parameters)
        {
            Int32.TryParse(parameters[0].Trim(), out int rawTempAmbient);
            RawTempAmbient = rawTempAmbient;
            Int32.TryParse(parameters[1].Trim(), out int rawTempBlock);
            RawTempBlock = rawTempBlock;
            Int32.TryParse(parameters[2].Trim(), out int rawTempClamshell);
            RawTempClamshell = rawTempClamshell;
            Int32.TryParse(parameters[3].Trim(), out int rawTempSample);
            RawTempSample = rawTempSample;
            Int32.TryParse(parameters[4].Trim(), out int lastAppliedSampOffset);
            LastAppliedSampOffset = lastAppliedSampOffset;
        }
                            public Int32 RawTempAmbient { get; set; }
                            public Int32 RawTempBlock { get; set; }
                            public Int32 RawTempClamshell { get; set; }
                            public Int32 RawTempSample { get; set; }
                            public Int32 LastAppliedSampOffset { get; set; }

        /// <summary>
        /// Tries five string comparisons in turn. Adding a field means adding a branch here, a name
        /// in GetNames and a matching slot in both parsing constructors.
        /// </summary>
        public long GetValue(string type)
        {
            if (type == "RawTempAmbient")
            {
                return RawTempAmbient;
            }
            if (type == "RawTempBlock")
            {
                return RawTempBlock;
            }
            if (type == "RawTempClamshell")
            {
                return RawTempClamshell;
            }
            if (type == "RawTempSample")
            {
                return RawTempSample;
            }
            if (type == "LastAppliedSampOffset")
            {
                return LastAppliedSampOffset;
            }
            return -1;
        }

        /// <summary>
        /// The order here is the positional order the list constructor reads, so keep the two in
        /// step when fields change.
        /// </summary>
        public List<string> GetNames()
        {
            return new List<string>()
            {
                "RawTempAmbient",
                "RawTempBlock",
                "RawTempClamshell",
                "RawTempSample",
                "LastAppliedSampOffset",

            };
        }
    }
}
