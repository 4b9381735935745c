/*
 * Turns servo controller command replies into typed objects, one class per reply. Each class can
 * be built from named NabtoCmdParam values, matched by name so their order does not matter. It can
 * also be built from a positional list of raw strings, whose order is fixed. Values go through
 * TryParse, so unparsable text becomes 0 instead of throwing. GetNames lists the keys a class
 * accepts and GetValue returns the value for one key as a long, so callers can read any reply
 * generically by looping over GetNames.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.ServoCntrl {
    public class CalcPidCoefResp {
        public CalcPidCoefResp() { }
        /// <summary>
        /// Scans every parameter and ignores other names; if the name repeats, the last one wins.
        /// When the name is absent, the property keeps its default of 0. Matching is exact and
        /// case-sensitive, and a param with a null Name would throw here.
        /// </summary>
        public CalcPidCoefResp(List<NabtoCmdParam> parameters) {
            foreach (NabtoCmdParam param in parameters) {
                if (param.Name.Equals("ActuatorStimulusResp")) {
                    // On failure TryParse writes 0 to value, so text such as "abc" or "" stores 0,
                    // which looks the same as a real 0 reply.
                    int.TryParse(param.Value, out int value);
                    this.ActuatorStimulusResp = value;
                }
            }
        }

        /// <summary>
        /// Positional form: element 0 is the value, with surrounding whitespace trimmed, so " 42\r"
        /// gives 42. An empty list throws ArgumentOutOfRangeException, and extra elements are
        /// ignored.
        /// </summary>
        public CalcPidCoefResp(List<string> parameters) {
            int.TryParse(parameters[0].Trim(), out int value);
            this.ActuatorStimulusResp = value;
        }

        public int ActuatorStimulusResp { get; set; }

        /// <summary>
        /// Any unknown key returns -1, which cannot be told apart from a stored value of -1, so
        /// check the key against GetNames first.
        /// </summary>
        public long GetValue(string type) {
            if (type == "ActuatorStimulusResp") { return ActuatorStimulusResp; }
            return -1;
        }

        /// <summary>
        /// These strings must match the keys tested in GetValue exactly; adding a property means
        /// updating both lists.
        /// </summary>
        public List<string> GetNames() {
            return new List<string>() {
                "ActuatorStimulusResp"
            };
        }
    }

    /// <summary>
    /// Uses the same key and the same parsing as CalcPidCoefResp but stays a separate reply type.
    /// </summary>
    public class GetCurrentStimulusResp {
        public GetCurrentStimulusResp() { }
        public GetCurrentStimulusResp(List<NabtoCmdParam> parameters) {
            foreach (NabtoCmdParam param in parameters) {
                if (param.Name.Equals("ActuatorStimulusResp")) {
                    int.TryParse(param.Value, out int value);
                    this.ActuatorStimulusResp = value;
                }
            }
        }

        /// <summary>
        /// Reads element 0 only; an empty list throws.
        /// </summary>
        public GetCurrentStimulusResp(List<string> parameters) {
            int.TryParse(parameters[0].Trim(), out int value);
            this.ActuatorStimulusResp = value;
        }

        public int ActuatorStimulusResp { get; set; }

        public long GetValue(string type) {
            if (type == "ActuatorStimulusResp") { return ActuatorStimulusResp; }
            return -1;
        }

        public List<string> GetNames() {
            return new List<string>() {
                "ActuatorStimulusResp"
            };
        }
    }

    public class GetDeadbandResp {
        public GetDeadbandResp() { }
        /// <summary>
        /// Each param is tested against all three names, so they may arrive in any order.
        /// StabilityTimeResp parses as uint, so text like "-3" fails and stores 0, while the two
        /// deadband values accept negatives.
        /// </summary>
        public GetDeadbandResp(List<NabtoCmdParam> parameters) {
            foreach (NabtoCmdParam param in parameters) {
                if (param.Name.Equals("StabilityTimeResp")) {
                    uint.TryParse(param.Value, out uint value);
                    this.StabilityTimeResp = value;
                }
                if (param.Name.Equals("DeadbandBotResp")) {
                    int.TryParse(param.Value, out int value);
                    this.DeadbandBotResp = value;
                }
                if (param.Name.Equals("DeadbandTopResp")) {
                    int.TryParse(param.Value, out int value);
                    this.DeadbandTopResp = value;
                }
            }
        }

        /// <summary>
        /// Needs at least three elements, in the order stability time, bottom deadband, top
        /// deadband; a shorter list throws ArgumentOutOfRangeException.
        /// </summary>
        public GetDeadbandResp(List<string> parameters) {
            uint.TryParse(parameters[0].Trim(), out uint stability);
            this.StabilityTimeResp = stability;
            int.TryParse(parameters[1].Trim(), out int botBand);
            this.DeadbandBotResp = botBand;
            int.TryParse(parameters[2].Trim(), out int topBand);
            this.DeadbandTopResp = topBand;
        }

        public uint StabilityTimeResp { get; set; }
        public int DeadbandBotResp { get; set; }
        public int DeadbandTopResp { get; set; }

        /// <summary>
        /// The uint StabilityTimeResp widens to long without loss, so 3000000000 comes back
        /// positive and never collides with the -1 returned for unknown keys.
        /// </summary>
        public long GetValue(string type) {
            if (type == "StabilityTimeResp") { return StabilityTimeResp; }
            if (type == "DeadbandBotResp") { return DeadbandBotResp; }
            if (type == "DeadbandTopResp") { return DeadbandTopResp; }
            return -1;
        }

        public List<string> GetNames() {
            return new List<string>() {
                "StabilityTimeResp", "DeadbandBotResp", "DeadbandTopResp"
            };
        }
    }

    public class GetDGainResp { 
        public GetDGainResp() { }
        /// <summary>
        /// Only a param named DGainResp is read; without it DGainResp stays 0.
        /// </summary>
        public GetDGainResp(List<NabtoCmdParam> parameters) {
            foreach (NabtoCmdParam param in parameters) {
                if (param.Name.Equals("DGainResp")) {
                    int.TryParse(param.Value, out int value);
                    this.DGainResp = value;
                }
            }
        }

        /// <summary>
        /// Reads element 0 only, trimmed; an empty list throws.
        /// </summary>
        public GetDGainResp(List<string> parameters) {
            int.TryParse(parameters[0].Trim(), out int value);
            this.DGainResp = value;
        }

        public int DGainResp { get; set; }

        public long GetValue(string type) {
            if (type == "DGainResp") { return DGainResp; }
            return -1;
        }

        public List<string> GetNames() {
            return new List<string>() {
                "DGainResp"
            };
        }
    }

    public class GetIGainResp {
        public GetIGainResp() { }
        /// <summary>
        /// Only a param named IGainResp is read; without it IGainResp stays 0.
        /// </summary>
        public GetIGainResp(List<NabtoCmdParam> parameters) {
            foreach (NabtoCmdParam param in parameters) {
                if (param.Name.Equals("IGainResp")) {
                    int.TryParse(param.Value, out int value);
                    this.IGainResp = value;
                }
            }
        }

        public GetIGainResp(List<string> parameters) {
            int.TryParse(parameters[0].Trim(), out int value);
            this.IGainResp = value;
        }

        public int IGainResp { get; set; }

        public long GetValue(string type) {
            if (type == "IGainResp") { return IGainResp; }
            return -1;
        }

        public List<string> GetNames() {
            return new List<string>() {
                "IGainResp"
            };
        }
    }

    public class GetNumServosResp {
        public GetNumServosResp() { }
        /// <summary>
        /// Only a param named NumServoCntrls is read; without it the count stays 0, the same as a
        /// reply of 0.
        /// </summary>
        public GetNumServosResp(List<NabtoCmdParam> parameters) {
            foreach (NabtoCmdParam param in parameters) {
                if (param.Name.Equals("NumServoCntrls")) {
                    int.TryParse(param.Value, out int value);
                    this.NumServoCntrls = value;
                }
            }
        }

        public GetNumServosResp(List<string> parameters) {
            int.TryParse(parameters[0].Trim(), out int value);
            this.NumServoCntrls = value;
        }

        public int NumServoCntrls { get; set; }

        public long GetValue(string type) {
            if (type == "NumServoCntrls") { return NumServoCntrls; }
            return -1;
        }

        public List<string> GetNames() {
            return new List<string>() {
                "NumServoCntrls"
            };
        }
    }

    public class GetPGainResp {
        public GetPGainResp() { }
        public GetPGainResp(List<NabtoCmdParam> parameters) {
            foreach (NabtoCmdParam param in parameters) {
                if (param.Name.Equals("PGainResp")) {
                    int.TryParse(param.Value, out int value);
                    this.PGainResp = value;
                }
            }
        }

        /// <summary>
        /// Reads element 0 only, trimmed; an empty list throws.
        /// </summary>
        public GetPGainResp(List<string> parameters) {
            int.TryParse(parameters[0].Trim(), out int value);
            this.PGainResp = value;
        }

        public int PGainResp { get; set; }

        public long GetValue(string type) {
            if (type == "PGainResp") { return PGainResp; }
            return -1;
        }

        public List<string> GetNames() {
            return new List<string>() {
                "PGainResp"
            };
        }
    }

    public class GetPidUpdateRateResp {
        public GetPidUpdateRateResp() { }
        /// <summary>
        /// PidUpdateRateResp parses as uint, so negative or non-numeric text stores 0.
        /// </summary>
        public GetPidUpdateRateResp(List<NabtoCmdParam> parameters) {
            foreach (NabtoCmdParam param in parameters) {
                if (param.Name.Equals("PidUpdateRateResp")) {
                    uint.TryParse(param.Value, out uint value);
                    this.PidUpdateRateResp = value;
                }
            }
        }

        public GetPidUpdateRateResp(List<string> parameters) {
            uint.TryParse(parameters[0].Trim(), out uint value);
            this.PidUpdateRateResp = value;
        }

        public uint PidUpdateRateResp { get; set; }

        public long GetValue(string type) {
            if (type == "PidUpdateRateResp") { return PidUpdateRateResp; }
            return -1;
        }

        public List<string> GetNames() {
            return new List<string>() {
                "PidUpdateRateResp"
            };
        }
    }

    public class GetServoStatusResp {
        public GetServoStatusResp() { }
        /// <summary>
        /// Reads seven named values, two of them packed bitfields. ErrorBits and StatusBits stay
        /// null unless their params are present.
        /// </summary>
        public GetServoStatusResp(List<NabtoCmdParam> parameters) {
            foreach (NabtoCmdParam param in parameters) {
                if (param.Name.Equals("CntrlMode")) {
                    int.TryParse(param.Value, out int value);
                    this.CntrlMode = value;
                }
                if (param.Name.Equals("FollowingError")) {
                    int.TryParse(param.Value, out int value);
                    this.FollowingError = value;
                }
                // ErrorBits decoding: bit 0 is HomeError, bit 1 SensorError, bit 2 ActuatorError
                // and bit 3 NotHomed; higher bits are ignored. Shift binds tighter than &, so
                // value >> 1 & 0x01 means (value >> 1) & 1. For example, "5" (binary 0101) sets
                // HomeError and ActuatorError only.
                if (param.Name.Equals("ErrorBits")) {
                    int.TryParse(param.Value, out int val);
                    int value = val;
                    bool homeError = ((value & 0x01) == 0x01) ? true : false;
                    bool sensorError = ((value >> 1 & 0x01) == 0x01) ? true : false;
                    bool actuatorError = ((value >> 2 & 0x01) == 0x01) ? true : false;
                    bool notHomed = ((value >> 3 & 0x01) == 0x01) ? true : false;

                    this.ErrorBits = new ErrorBitsBF(homeError, sensorError, actuatorError, notHomed);
                }
                // StatusBits decoding: bit 0 is HasHomed, bit 1 IsActuatorEnabled, bit 2
                // IsControlling and bit 3 InDeadband. For example, "6" (binary 0110) makes
                // IsActuatorEnabled and IsControlling true. Unparsable text gives 0, so an object
                // with all four flags false is still created.
                if (param.Name.Equals("StatusBits")) {
                    int.TryParse(param.Value, out int val);
                    int value = val;
                    bool hasHomed = ((value & 0x01) == 0x01) ? true : false;
                    bool isControlling = ((value >> 2 & 0x01) == 0x01) ? true : false;
                    bool isActuatorEnabled = ((value >> 1 & 0x01) == 0x01) ? true : false;
                    bool inDeadband = ((value >> 3 & 0x01) == 0x01) ? true : false;

                    this.StatusBits = new StatusBitsBF(hasHomed, isControlling, isActuatorEnabled, inDeadband);
                }
                if (param.Name.Equals("CurrentTargetVal")) {
                    int.TryParse(param.Value, out int value);
                    this.CurrentTargetVal = value;
                }
                if (param.Name.Equals("CurrentPV")) {
                    int.TryParse(param.Value, out int value);
                    this.CurrentPV = value;
                }
                if (param.Name.Equals("Stability")) {
                    int.TryParse(param.Value, out int value);
                    this.Stability = value;
                }
            }
        }

        /// <summary>
        /// Positional order: CntrlMode, FollowingError, ErrorBits, StatusBits, CurrentTargetVal,
        /// CurrentPV, Stability. Fewer than seven elements throw ArgumentOutOfRangeException. This
        /// form always sets both bitfield objects.
        /// </summary>
        public GetServoStatusResp(List<string> parameters) {
            int.TryParse(parameters[0].Trim(), out int cntrlMode);
            this.CntrlMode = cntrlMode;
            int.TryParse(parameters[1].Trim(), out int followError);
            this.FollowingError = followError;
            int.TryParse(parameters[2].Trim(), out int error);
            int value = error;
            bool homeError = ((value & 0x01) == 0x01) ? true : false;
            bool sensorError = ((value >> 1 & 0x01) == 0x01) ? true : false;
            bool actuatorError = ((value >> 2 & 0x01) == 0x01) ? true : false;
            bool notHomed = ((value >> 3 & 0x01) == 0x01) ? true : false;
            this.ErrorBits = new ErrorBitsBF(homeError, sensorError, actuatorError, notHomed);
            int.TryParse(parameters[3].Trim(), out int status);
            // Reuses value for the status word; the bits decode as in the named constructor.
            value = status;
            bool hasHomed = ((value & 0x01) == 0x01) ? true : false;
            bool isControlling = ((value >> 2 & 0x01) == 0x01) ? true : false;
            bool isActuatorEnabled = ((value >> 1 & 0x01) == 0x01) ? true : false;
            bool inDeadband = ((value >> 3 & 0x01) == 0x01) ? true : false;
            this.StatusBits = new StatusBitsBF(hasHomed, isControlling, isActuatorEnabled, inDeadband);
            int.TryParse(parameters[4].Trim(), out int targetVal);
            this.CurrentTargetVal = targetVal;
            int.TryParse(parameters[5].Trim(), out int pv);
            this.CurrentPV = pv;
            int.TryParse(parameters[6].Trim(), out int stability);
            this.Stability = stability;
        }

        public int CntrlMode { get; set; }
        public int FollowingError { get; set; }
        public ErrorBitsBF ErrorBits { get; set; }
        public StatusBitsBF StatusBits { get; set; }
        public int CurrentTargetVal { get; set; }
        public int CurrentPV { get; set; }
        public int Stability { get; set; }

        /// <summary>
        /// ErrorBits.* and StatusBits.* keys return 1 or 0 for the flag. They read through
        /// ErrorBits and StatusBits, which must be non-null, so the parameterless constructor or a
        /// named list without those params makes these keys throw NullReferenceException.
        /// </summary>
        public long GetValue(string type) {
            if (type == "CntrlMode") { return CntrlMode; }
            if (type == "FollowingError") { return FollowingError; }
            if (type == "ErrorBits.HomeError") { return ErrorBits.HomeError ? 1 : 0; }
            if (type == "ErrorBits.SensorError") { return ErrorBits.SensorError ? 1 : 0; }
            if (type == "ErrorBits.ActuatorError") { return ErrorBits.ActuatorError ? 1 : 0; }
            if (type == "ErrorBits.NotHomed") { return ErrorBits.NotHomed ? 1 : 0; }
            if (type == "StatusBits.HasHomed") { return StatusBits.HasHomed ? 1 : 0; }
            if (type == "StatusBits.IsControlling") { return StatusBits.IsControlling ? 1 : 0; }
            if (type == "StatusBits.IsActuatorEnabled") { return StatusBits.IsActuatorEnabled ? 1 : 0; }
            if (type == "StatusBits.InDeadband") { return StatusBits.InDeadband ? 1 : 0; }
            if (type == "CurrentTargetVal") { return CurrentTargetVal; }
            if (type == "CurrentPV") { return CurrentPV; }
            if (type == "Stability") { return Stability; }
            return -1;
        }

        /// <summary>
        /// Thirteen keys, in the positional layout's order, with each bitfield expanded into its
        /// four flags.
        /// </summary>
        public List<string> GetNames() {
            return new List<string>() {
                "CntrlMode", "FollowingError", "ErrorBits.HomeError", "ErrorBits.SensorError",
                "ErrorBits.ActuatorError", "ErrorBits.NotHomed", "StatusBits.HasHomed", "StatusBits.IsControlling",
                "StatusBits.IsActuatorEnabled", "StatusBits.InDeadband", "CurrentTargetVal", "CurrentPV", "Stability"
            };
        }
    }

    public class GetStabilityParamsResp {
        public GetStabilityParamsResp() { }
        /// <summary>
        /// Both values parse as uint, so negative or non-numeric text stores 0, and a missing name
        /// leaves 0.
        /// </summary>
        public GetStabilityParamsResp(List<NabtoCmdParam> parameters) {
            foreach (NabtoCmdParam param in parameters) {
                if (param.Name.Equals("StabilityTolResp")) {
                    uint.TryParse(param.Value, out uint value);
                    this.StabilityTolResp = value;
                }
                if (param.Name.Equals("StabilityTimeResp")) {
                    uint.TryParse(param.Value, out uint value);
                    this.StabilityTimeResp = value;
                }
            }
        }

        /// <summary>
        /// Needs at least two elements, tolerance first and then time; a shorter list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public GetStabilityParamsResp(List<string> parameters) {
            uint.TryParse(parameters[0].Trim(), out uint value);
            this.StabilityTolResp = value;
            uint.TryParse(parameters[1].Trim(), out uint stability);
            this.StabilityTimeResp = stability;
        }

        public uint StabilityTolResp { get; set; }
        public uint StabilityTimeResp { get; set; }

        /// <summary>
        /// Both uint values widen to long without loss, so only an unknown key yields -1.
        /// </summary>
        public long GetValue(string type) {
            if (type == "StabilityTolResp") { return StabilityTolResp; }
            if (type == "StabilityTimeResp") { return StabilityTimeResp; }
            return -1;
        }

        public List<string> GetNames() {
            return new List<string>() {
                "StabilityTolResp", "StabilityTimeResp"
            };
        }
    }
}
