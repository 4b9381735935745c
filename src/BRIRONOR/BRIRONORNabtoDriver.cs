/*
 * Builds BRIRONOR command requests in two wire forms and parses their replies into typed objects.
 * Each per-command method of BRIRONORNabtoDriver gathers the values to send and the expected reply
 * fields as NabtoCmdParam lists. It then passes them to CreateJsonRequestString for the Nabto
 * transport or to CreateSerialRequestString for serial. The reply classes read a reply back either
 * by field name from a NabtoCmdParam list or by position from a split serial line, so the
 * rParameters order in a builder is the contract their positional constructors rely on. GetNames
 * and GetValue then expose every reply field under a flat name, including single bits of packed
 * status bytes.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.BRIRONOR
{
    /// <summary>
    /// Typed view of the GetStatus reply, filled either from named JSON parameters or from a
    /// positional serial field list.
    /// </summary>
    public class GetStatusResp
    {
        /// <summary>
        /// Leaves every property at its default value so that the public setters can fill it.
        /// </summary>
        public GetStatusResp() { }

        /// <summary>
        /// Matching is by exact, case-sensitive name. Names that are not listed are ignored, and a
        /// field that never appears keeps its default (null for the bit-field objects, 0 for
        /// numbers).
        /// </summary>
        public GetStatusResp(List<NabtoCmdParam> parameters)
        {
            // Every name test runs for every parameter, with no early exit. If a name appears
            // twice in the list, the later value overwrites the earlier one.
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("StatusBits"))
                {
                    // A value that fails to parse becomes 0 through TryParse, which reads as all
                    // flags clear rather than as an error.
                    int byteBfVal;
                    int.TryParse(param.Value, out byteBfVal);
                    // Bits 0..3 in order; for example 9 (binary 1001) gives Programming and Init
                    // true.
                    bool Programming = (byteBfVal & 1) == 1;
                    bool Cbusdebug = ((byteBfVal >> 1) & 1) == 1;
                    bool Expbusdebug = ((byteBfVal >> 2) & 1) == 1;
                    bool Init = ((byteBfVal >> 3) & 1) == 1;

                    // A new bit-field object is built each time the name appears, so no flag from
                    // an earlier StatusBits entry survives into the result.
                    this.StatusBits = new StatusBitsBF(Programming, Cbusdebug, Expbusdebug, Init);
                }

                if (param.Name.Equals("ErrorBits"))
                {
                    int byteBfVal;
                    // As with StatusBits, a value that does not parse reads as no errors. Bits
                    // above 3 are ignored, so 16 (binary 10000) gives all four flags false.
                    int.TryParse(param.Value, out byteBfVal);
                    // Bit order follows ErrorBitsBFEnum: 0 Flashfail, 1 Sensormia, 2
                    // Frontpanelmia, 3 Pidfail.
                    bool Flashfail = (byteBfVal & 1) == 1;
                    bool Sensormia = ((byteBfVal >> 1) & 1) == 1;
                    bool Frontpanelmia = ((byteBfVal >> 2) & 1) == 1;
                    bool Pidfail = ((byteBfVal >> 3) & 1) == 1;

                    this.ErrorBits = new ErrorBitsBF(Flashfail, Sensormia, Frontpanelmia, Pidfail);
                }

                if (param.Name.Equals("deflectionAbs"))
                {
                    int val;
                    // A number outside int range, such as 3000000000, fails TryParse and is stored
                    // as 0, the same as missing text.
                    int.TryParse(param.Value, out val);
                    this.deflectionAbs = val;
                }

                if (param.Name.Equals("deflectionRel"))
                {
                    int val;
                    int.TryParse(param.Value, out val);
                    this.deflectionRel = val;
                }

                if (param.Name.Equals("force"))
                {
                    int val;
                    int.TryParse(param.Value, out val);
                    this.force = val;
                }

                if (param.Name.Equals("temperature"))
                {
                    int val;
                    int.TryParse(param.Value, out val);
                    this.temperature = val;
                }

                if (param.Name.Equals("CurrentCmd"))
                {
                    // Parsed as uint so that command numbers above int range are kept; a negative
                    // text parses to 0.
                    uint val;
                    uint.TryParse(param.Value, out val);
                    this.CurrentCmd = val;
                }

                // GetStatus declares TestState as UINT8, and the int property holds any 0..255
                // value it can carry.
                if (param.Name.Equals("TestState"))
                {
                    int val;
                    int.TryParse(param.Value, out val);
                    this.TestState = val;
                }

                // The name string must match the GetStatus rParameters entry character for
                // character, because the named device reply is matched against it.
                if (param.Name.Equals("LegacyCurentLoadItr"))
                {
                    int val;
                    int.TryParse(param.Value, out val);
                    this.LegacyCurentLoadItr = val;
                }

                if (param.Name.Equals("LegacyLoadDuration"))
                {
                    int val;
                    int.TryParse(param.Value, out val);
                    this.LegacyLoadDuration = val;
                }

                if (param.Name.Equals("WDstatus"))
                {
                    int byteBfVal;
                    int.TryParse(param.Value, out byteBfVal);
                    // Only the low four bits are read; any higher bits in the byte are dropped.
                    bool Centralbus = (byteBfVal & 1) == 1;
                    bool Expbus = ((byteBfVal >> 1) & 1) == 1;
                    bool Datamonger = ((byteBfVal >> 2) & 1) == 1;
                    bool Bbrlegacyresponse = ((byteBfVal >> 3) & 1) == 1;

                    this.WDstatus = new WDstatusBF(Centralbus, Expbus, Datamonger, Bbrlegacyresponse);
                }

            }

        }


        /// <summary>
        /// Serial replies are positional, so the order must match the rParameters order in
        /// GetStatus: StatusBits, ErrorBits, deflectionAbs, deflectionRel, force, temperature,
        /// CurrentCmd, TestState, LegacyCurentLoadItr, LegacyLoadDuration, WDstatus. Fewer than 11
        /// entries throws ArgumentOutOfRangeException.
        /// </summary>
        public GetStatusResp(List<string> parameters)
        {

            int byteBfVal0;
            // Each field is trimmed because serial fields may carry spaces around the commas; text
            // that still does not parse gives 0.
            int.TryParse(parameters[0].Trim(), out byteBfVal0);
            // For example, the field " 5" trims to "5" (binary 0101). That sets Programming and
            // Expbusdebug true and Cbusdebug and Init false.
            bool Programming = (byteBfVal0 & 1) == 1;
            bool Cbusdebug = ((byteBfVal0 >> 1) & 1) == 1;
            bool Expbusdebug = ((byteBfVal0 >> 2) & 1) == 1;
            bool Init = ((byteBfVal0 >> 3) & 1) == 1;

            this.StatusBits = new StatusBitsBF(Programming, Cbusdebug, Expbusdebug, Init);

            // Index 1 is ErrorBits and uses the same low-four-bit decoding as StatusBits.
            int byteBfVal;
            int.TryParse(parameters[1].Trim(), out byteBfVal);
            bool Flashfail = (byteBfVal & 1) == 1;
            bool Sensormia = ((byteBfVal >> 1) & 1) == 1;
            bool Frontpanelmia = ((byteBfVal >> 2) & 1) == 1;
            bool Pidfail = ((byteBfVal >> 3) & 1) == 1;

            this.ErrorBits = new ErrorBitsBF(Flashfail, Sensormia, Frontpanelmia, Pidfail);

            // Indexes 2 through 9 are plain numbers in GetStatus order. Each one is parsed on its
            // own, so a single bad field becomes 0 without affecting its neighbours.
            int val;
            int.TryParse(parameters[2].Trim(), out val);
            this.deflectionAbs = val;
            int deflectionRel;
            int.TryParse(parameters[3].Trim(), out deflectionRel);
            this.deflectionRel = deflectionRel;

            int force;
            int.TryParse(parameters[4].Trim(), out force);
            this.force = force;

            int temperature;
            int.TryParse(parameters[5].Trim(), out temperature);
            this.temperature = temperature;

            // This is the same uint parse as in the named constructor. Values up to 4294967295 are
            // kept whole, and text such as "-1" fails and gives 0.
            uint currentCmd;
            uint.TryParse(parameters[6].Trim(), out currentCmd);
            this.CurrentCmd = currentCmd;

            int testState;
            int.TryParse(parameters[7].Trim(), out testState);
            this.TestState = testState;

            int legacyCurentLoadItr;
            int.TryParse(parameters[8].Trim(), out legacyCurentLoadItr);
            this.LegacyCurentLoadItr = legacyCurentLoadItr;

            int legacyLoadDuration;
            int.TryParse(parameters[9].Trim(), out legacyLoadDuration);
            this.LegacyLoadDuration = legacyLoadDuration;

            // Index 10, WDstatus, is the last field read. Any entries past it in the list are
            // ignored.
            int byteBfVal1;
            int.TryParse(parameters[10].Trim(), out byteBfVal1);
            bool Centralbus = (byteBfVal1 & 1) == 1;
            bool Expbus = ((byteBfVal1 >> 1) & 1) == 1;
            bool Datamonger = ((byteBfVal1 >> 2) & 1) == 1;
            bool Bbrlegacyresponse = ((byteBfVal1 >> 3) & 1) == 1;

            this.WDstatus = new WDstatusBF(Centralbus, Expbus, Datamonger, Bbrlegacyresponse);


        }

        /// <summary>
        /// The three bit-field properties each hold flags decoded from one status byte. The other
        /// properties each hold one reply field as parsed.
        /// </summary>
        public StatusBitsBF StatusBits { get; set; }
        public ErrorBitsBF ErrorBits { get; set; }
        public int deflectionAbs { get; set; }
        public int deflectionRel { get; set; }
        public int force { get; set; }
        public int temperature { get; set; }
        public uint CurrentCmd { get; set; }
        public int TestState { get; set; }
        public int LegacyCurentLoadItr { get; set; }
        public int LegacyLoadDuration { get; set; }
        public WDstatusBF WDstatus { get; set; }

        /// <summary>
        /// Looks up one reported value by the dotted name from GetNames. Flags return 0 or 1. Any
        /// other name returns -1, which a signed reading can also legitimately hold.
        /// </summary>
        public long GetValue(string type)
        {
            // Checks run in GetNames order and stop at the first exact match. A flag name reads
            // through its bit-field property, so that property must have been filled by parsing or
            // by its setter before the call.
            if (type == "StatusBits.Programming")
            {
                return (this.StatusBits.Programming == false) ? 0 : 1;
            }
            if (type == "StatusBits.Cbusdebug")
            {
                return (this.StatusBits.Cbusdebug == false) ? 0 : 1;
            }
            if (type == "StatusBits.Expbusdebug")
            {
                return (this.StatusBits.Expbusdebug == false) ? 0 : 1;
            }
            if (type == "StatusBits.Init")
            {
                return (this.StatusBits.Init == false) ? 0 : 1;
            }
            if (type == "ErrorBits.Flashfail")
            {
                return (this.ErrorBits.Flashfail == false) ? 0 : 1;
            }
            if (type == "ErrorBits.Sensormia")
            {
                return (this.ErrorBits.Sensormia == false) ? 0 : 1;
            }
            if (type == "ErrorBits.Frontpanelmia")
            {
                return (this.ErrorBits.Frontpanelmia == false) ? 0 : 1;
            }
            if (type == "ErrorBits.Pidfail")
            {
                return (this.ErrorBits.Pidfail == false) ? 0 : 1;
            }
            // Widening from int to long keeps the sign, so a negative reading comes back as the
            // same negative long.
            if (type == "deflectionAbs")
            {
                return this.deflectionAbs;
            }
            if (type == "deflectionRel")
            {
                return this.deflectionRel;
            }
            if (type == "force")
            {
                return this.force;
            }
            if (type == "temperature")
            {
                return this.temperature;
            }
            if (type == "CurrentCmd")
            {
                // A uint always fits in the long return type, so no sign change occurs here.
                return this.CurrentCmd;
            }
            if (type == "TestState")
            {
                return this.TestState;
            }
            if (type == "LegacyCurentLoadItr")
            {
                return this.LegacyCurentLoadItr;
            }
            if (type == "LegacyLoadDuration")
            {
                return this.LegacyLoadDuration;
            }
            if (type == "WDstatus.Centralbus")
            {
                return (this.WDstatus.Centralbus == false) ? 0 : 1;
            }
            if (type == "WDstatus.Expbus")
            {
                return (this.WDstatus.Expbus == false) ? 0 : 1;
            }
            if (type == "WDstatus.Datamonger")
            {
                return (this.WDstatus.Datamonger == false) ? 0 : 1;
            }
            if (type == "WDstatus.Bbrlegacyresponse")
            {
                return (this.WDstatus.Bbrlegacyresponse == false) ? 0 : 1;
            }
            // Reached for any name not matched above, including names that differ from a listed
            // one only in letter case.
            return -1;
        }

        /// <summary>
        /// The list order matches the GetValue checks; keep both in step when adding a field.
        /// </summary>
        public List<string> GetNames()
        {
            // Bit-field flags are named as Property.Flag, and plain numbers use the property name
            // alone. Every entry is a string that GetValue accepts.
            return new List<string> { "StatusBits.Programming", "StatusBits.Cbusdebug", "StatusBits.Expbusdebug", "StatusBits.Init", "ErrorBits.Flashfail", "ErrorBits.Sensormia", "ErrorBits.Frontpanelmia", "ErrorBits.Pidfail", "deflectionAbs", "deflectionRel", "force", "temperature", "CurrentCmd", "TestState", "LegacyCurentLoadItr", "LegacyLoadDuration", "WDstatus.Centralbus", "WDstatus.Expbus", "WDstatus.Datamonger", "WDstatus.Bbrlegacyresponse" };
        }
    }

    /// <summary>
    /// Reply to GetTargetTemp, with a single INT32 field.
    /// </summary>
    public class GetTargetTempResp
    {
        public GetTargetTempResp() { }

        /// <summary>
        /// The value stays 0 when the name is absent or does not parse.
        /// </summary>
        public GetTargetTempResp(List<NabtoCmdParam> parameters)
        {
            // Only one name is recognised. If it appears more than once, the last occurrence wins.
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("CurrentTargetTemp"))
                {
                    int val;
                    int.TryParse(param.Value, out val);
                    this.CurrentTargetTemp = val;
                }
            }
        }

        /// <summary>
        /// Only the first serial field is read; an empty list throws.
        /// </summary>
        public GetTargetTempResp(List<string> parameters)
        {

            int val;
            // For example, the field " -12 " trims and parses to -12. Fields after the first are
            // never read.
            int.TryParse(parameters[0].Trim(), out val);
            this.CurrentTargetTemp = val;

        }

        public int CurrentTargetTemp { get; set; }

        /// <summary>
        /// Returns CurrentTargetTemp for its one name and -1 for any other name, the same sentinel
        /// the other reply classes use.
        /// </summary>
        public long GetValue(string type)
        {
            if (type == "CurrentTargetTemp")
            {
                return this.CurrentTargetTemp;
            }
            return -1;
        }

        public List<string> GetNames()
        {
            // A single-entry list, matching the one name GetValue recognises.
            return new List<string> { "CurrentTargetTemp" };
        }
    }

    /// <summary>
    /// Reply to GetTargetTempLegacy. The device declares the field as INT16, but it is stored in an
    /// int.
    /// </summary>
    public class GetTargetTempLegacyResp
    {
        public GetTargetTempLegacyResp() { }

        /// <summary>
        /// Reads CurrentTargetTempLegacy by name. A missing or unparsable value leaves 0, and a
        /// repeated name keeps the last value.
        /// </summary>
        public GetTargetTempLegacyResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("CurrentTargetTempLegacy"))
                {
                    int val;
                    // int.TryParse accepts the whole int range here, so a value beyond the INT16
                    // range is kept rather than rejected.
                    int.TryParse(param.Value, out val);
                    this.CurrentTargetTempLegacy = val;
                }
            }
        }

        /// <summary>
        /// Reads only the first serial field, trimmed. An empty list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public GetTargetTempLegacyResp(List<string> parameters)
        {

            int val;
            int.TryParse(parameters[0].Trim(), out val);
            this.CurrentTargetTempLegacy = val;

        }

        public int CurrentTargetTempLegacy { get; set; }

        /// <summary>
        /// Returns the stored value for its one name and -1 for anything else.
        /// </summary>
        public long GetValue(string type)
        {
            if (type == "CurrentTargetTempLegacy")
            {
                return this.CurrentTargetTempLegacy;
            }
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string> { "CurrentTargetTempLegacy" };
        }
    }

    /// <summary>
    /// Holds no state. Every method builds a new request string from its arguments, so one instance
    /// can serve any number of commands in any order.
    /// </summary>
    public class BRIRONORNabtoDriver
    {
        public BRIRONORNabtoDriver()
        {
        }

        /// <summary>
        /// Builds only the tail of a JSON object. It starts with a leading comma and ends by
        /// closing two braces, so the caller must supply the opening part. For example cmdNum 4
        /// with no params gives `, "cmdNum":4, "cmdName":"GetStatus", "params": [ ], "rParams":
        /// [{...}, ... ]}}`.
        /// </summary>
        public string CreateJsonRequestString(int cmdNum, string cmdName, List<NabtoCmdParam> parameters, List<NabtoCmdParam> rParameters)
        {
            // cmdNum is written as a bare JSON number, while cmdName on the next line is written
            // as a quoted string exactly as given.
            string jsonPayload = ", \"cmdNum\":" + cmdNum.ToString();
            jsonPayload = jsonPayload + ", \"cmdName\":\"" + cmdName.ToString() + "\"";
            jsonPayload = jsonPayload + ", \"params\": [ ";
            // Commas go between entries only, so an empty list yields an empty array.
            for (int i = 0; i < parameters.Count; i++)
            {
                NabtoCmdParam param = parameters[i];
                // For example, a UINT8 parameter named Sensor with value 1 becomes
                // {"name":"Sensor", "value":"1", "type":N, "isBinary":0}, where N is the integer
                // value of the CmdParamTypes member.
                jsonPayload = jsonPayload + "{\"name\":\"" + param.Name + "\", \"value\":";
                // Every value is written as a JSON string, whatever its numeric type; the numeric
                // "type" field tells the receiver how to read it.
                jsonPayload = jsonPayload + "\"" + param.Value + "\", \"type\":" + (int)param.Type + ", \"isBinary\":" + ((param.IsBinary) ? "1" : "0") + "}";
                if (i < parameters.Count - 1)
                {
                    jsonPayload = jsonPayload + ", ";
                }
            }
            // The params array is closed before rParams opens, so the request values and the
            // expected reply fields stay in separate arrays.
            jsonPayload = jsonPayload + "], \"rParams\": [";
            for (int j = 0; j < rParameters.Count; j++)
            {
                NabtoCmdParam param = rParameters[j];
                // Reply parameters carry no value, only the name and type the device is expected
                // to send back.
                jsonPayload = jsonPayload + "{\"name\":\"" + param.Name + "\", \"type\":" + (int)param.Type + ", \"isBinary\":" + ((param.IsBinary) ? "1" : "0") + "}";
                if (j < rParameters.Count - 1)
                {
                    jsonPayload = jsonPayload + ", ";
                }
            }
            // The trailing text closes the rParams array, then the two braces that the caller's
            // prefix is expected to have opened.
            jsonPayload = jsonPayload + " ]}}";
            return jsonPayload;
        }

        /// <summary>
        /// Serial form: the command number, then each value after a comma, ended by a newline. For
        /// example SetSensorScaling(1, 100, -5) with command 7 gives "7,1,100,-5\n".
        /// </summary>
        public string CreateSerialRequestString(int cmdNum, List<NabtoCmdParam> parameters)
        {
            // The command number always comes first. A command with no values is therefore just
            // the number followed by the newline.
            string serialString = cmdNum.ToString();
            foreach(NabtoCmdParam param in parameters) {
                // A byte array is written as ", " then its length, a space, and the text. For
                // example "abc" gives ", 3 abc".
                if (param.Type == CmdParamTypes.ARRAY_UINT8)
                {
                   serialString = serialString + ", " + param.Value.Length + " " + param.Value;
                }
                else
                {
                   // All other types add a comma with no space, followed by the value text exactly
                   // as the builder produced it.
                   serialString = serialString + "," +  param.Value;
                }
            }
            // The newline marks the end of the command line.
            serialString = serialString + "\n";
            return serialString;
        }

        /// <summary>
        /// Each builder below follows one pattern. Values go in cmdParameters in the order the
        /// device expects, and the expected reply fields go in rParameters. The same command number
        /// is used for both transports, and any other CommType returns the text "Invalid CommType"
        /// instead of throwing.
        /// </summary>
        public string ApplyLoad(CommType commType, LoadTypeEnum LoadType, UInt16 LoadDuration)
        {
            List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
            // ApplyLoad expects no reply fields, so rParameters stays empty and the JSON rParams
            // array is written as "[ ]".
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            // The enum is sent as its integer value, declared as UINT8.
            cmdParameters.Add(new NabtoCmdParam("LoadType", ((int)LoadType).ToString(), CmdParamTypes.UINT8, false));
            // Because the argument is a UInt16, LoadDuration is already limited to 0..65535 when
            // it becomes text.
            cmdParameters.Add(new NabtoCmdParam("LoadDuration", LoadDuration.ToString(), CmdParamTypes.UINT16, false));

            if (commType == CommType.NABTO) {
                // 15 matches CNUM_APPLY_LOAD.
                return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_APPLY_LOAD, "ApplyLoad", cmdParameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_APPLY_LOAD, cmdParameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Both enums are cast to int and sent as UINT8, with DebugOutput first and DebugLevel
        /// second.
        /// </summary>
        public string EnableDebugOut(CommType commType, DebugOutputEnum DebugOutput, DebugLevelEnum DebugLevel)
        {
            List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            cmdParameters.Add(new NabtoCmdParam("DebugOutput", ((int)DebugOutput).ToString(), CmdParamTypes.UINT8, false));
            cmdParameters.Add(new NabtoCmdParam("DebugLevel", ((int)DebugLevel).ToString(), CmdParamTypes.UINT8, false));

            if (commType == CommType.NABTO) {
                return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_ENABLEDEBUGOUT, "EnableDebugOut", cmdParameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                // The serial form sends the values without names, so parameter order is all the
                // device receives.
                return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_ENABLEDEBUGOUT, cmdParameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Takes no parameters and expects no reply fields, so the serial form is just "1000\n".
        /// </summary>
        public string ForceProperCurrentCmd(CommType commType)
        {
            // With both lists empty, the JSON form has empty params and rParams arrays, and the
            // serial form carries only the command number.
            List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();


            if (commType == CommType.NABTO) {
                return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_FORCE_PROPER_CURRENT_CMD, "ForceProperCurrentCmd", cmdParameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_FORCE_PROPER_CURRENT_CMD, cmdParameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// A query with no request values. Only the two INT32 reply fields are described, gain
        /// before offset.
        /// </summary>
        public string GetDeflectionScaling(CommType commType)
        {
            List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            // Gain is listed before Offset, and that is the order they appear in the JSON rParams
            // array.
            rParameters.Add(new NabtoCmdParam("DeflectionGain", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("DeflectionOffset", CmdParamTypes.INT32, false));

            if (commType == CommType.NABTO) {
                return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_DEFLECTION_SCALING, "GetDeflectionScaling", cmdParameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                // Serial requests omit rParameters; the reply layout is known only by command
                // number.
                return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_DEFLECTION_SCALING, cmdParameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Same shape as GetDeflectionScaling, but with its own command number and reply names.
        /// </summary>
        public string GetLegacyDeflectionScaling(CommType commType)
        {
            List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            rParameters.Add(new NabtoCmdParam("LegacyDeflectionGain", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("LegacyDeflectionOffset", CmdParamTypes.INT32, false));

            if (commType == CommType.NABTO) {
                return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_LEGACY_DEFLECTION_SCALING, "GetLegacyDeflectionScaling", cmdParameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_LEGACY_DEFLECTION_SCALING, cmdParameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Another no-argument query describing a gain and an offset, both INT32.
        /// </summary>
        public string GetLegacyLoadScaling(CommType commType)
        {
            List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            rParameters.Add(new NabtoCmdParam("LegacyLoadGain", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("LegacyLoadOffset", CmdParamTypes.INT32, false));

            if (commType == CommType.NABTO) {
                return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_LEGACY_LOAD_SCALING, "GetLegacyLoadScaling", cmdParameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_LEGACY_LOAD_SCALING, cmdParameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// The reply field types are narrower here (UINT16, INT16, UINT8) than in the newer scaling
        /// commands.
        /// </summary>
        public string GetLegacyStatus(CommType commType)
        {
            // The request has no values. The reply describes five fields.
            List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            rParameters.Add(new NabtoCmdParam("LegacyDeflection", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("LegacyRawLoad", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("LegacyLoad", CmdParamTypes.UINT16, false));
            // LegacyTemperature is the only signed field in this reply. The others are unsigned.
            rParameters.Add(new NabtoCmdParam("LegacyTemperature", CmdParamTypes.INT16, false));
            rParameters.Add(new NabtoCmdParam("LegacyStatusFlags", CmdParamTypes.UINT8, false));

            if (commType == CommType.NABTO) {
                return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_LEGACY_STATUS, "GetLegacyStatus", cmdParameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_LEGACY_STATUS, cmdParameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Same two-field gain and offset shape as the other scaling queries.
        /// </summary>
        public string GetLegacyTempScaling(CommType commType)
        {
            List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            rParameters.Add(new NabtoCmdParam("LegacyTempGain", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("LegacyTempOffset", CmdParamTypes.INT32, false));

            if (commType == CommType.NABTO) {
                return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_LEGACY_TEMP_SCALING, "GetLegacyTempScaling", cmdParameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_LEGACY_TEMP_SCALING, cmdParameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Gain then offset, both INT32, with no request values.
        /// </summary>
        public string GetLoadScaling(CommType commType)
        {
            List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            rParameters.Add(new NabtoCmdParam("LoadGain", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("LoadOffset", CmdParamTypes.INT32, false));

            if (commType == CommType.NABTO) {
                return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_LOAD_SCALING, "GetLoadScaling", cmdParameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_LOAD_SCALING, cmdParameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// A no-argument query for three raw INT32 values.
        /// </summary>
        public string GetRawReadings(CommType commType)
        {
            List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            // Raw readings are listed in deflection, load, temperature order.
            rParameters.Add(new NabtoCmdParam("RawDeflection", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("RawLoad", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("RawTemp", CmdParamTypes.INT32, false));

            if (commType == CommType.NABTO) {
                return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_RAW_READINGS, "GetRawReadings", cmdParameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_RAW_READINGS, cmdParameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// The reply field order here defines the positional order that
        /// GetStatusResp(List&lt;string&gt;) relies on.
        /// </summary>
        public string GetStatus(CommType commType)
        {
            List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            // StatusBits, ErrorBits and WDstatus are single packed bytes, and GetStatusResp splits
            // each one into four flags.
            rParameters.Add(new NabtoCmdParam("StatusBits", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("ErrorBits", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("deflectionAbs", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("deflectionRel", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("force", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("temperature", CmdParamTypes.INT32, false));
            // Because this field is declared UINT32, GetStatusResp reads CurrentCmd with
            // uint.TryParse.
            rParameters.Add(new NabtoCmdParam("CurrentCmd", CmdParamTypes.UINT32, false));
            // TestState, LegacyCurentLoadItr and LegacyLoadDuration are narrower on the wire than
            // the int properties that hold them in GetStatusResp.
            rParameters.Add(new NabtoCmdParam("TestState", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("LegacyCurentLoadItr", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("LegacyLoadDuration", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("WDstatus", CmdParamTypes.UINT8, false));

            if (commType == CommType.NABTO) {
                return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_STATUS, "GetStatus", cmdParameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_STATUS, cmdParameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        public string GetTargetTemp(CommType commType)
        {
            List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            // GetTargetTempResp reads this single INT32 back under the same name, or as the first
            // serial field.
            rParameters.Add(new NabtoCmdParam("CurrentTargetTemp", CmdParamTypes.INT32, false));

            if (commType == CommType.NABTO) {
                return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_TARGET_TEMP, "GetTargetTemp", cmdParameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_TARGET_TEMP, cmdParameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        public string GetTargetTempLegacy(CommType commType)
        {
            List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            // Declared INT16 on the device, while GetTargetTemp uses INT32.
            rParameters.Add(new NabtoCmdParam("CurrentTargetTempLegacy", CmdParamTypes.INT16, false));

            if (commType == CommType.NABTO) {
                return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_TARGET_TEMP_LEGACY, "GetTargetTempLegacy", cmdParameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_TARGET_TEMP_LEGACY, cmdParameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Like ForceProperCurrentCmd, this sends only the command number and expects no reply
        /// fields.
        /// </summary>
        public string SavePID(CommType commType)
        {
            List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();


            if (commType == CommType.NABTO) {
                return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SAVEPID, "SavePID", cmdParameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SAVEPID, cmdParameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// The full Int32 range is passed through as decimal text without any range check.
        /// </summary>
        public string SetBathTemp(CommType commType, Int32 TargetTemp)
        {
            List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            // A negative temperature keeps its minus sign. For example, -250 is appended to the
            // serial line as ",-250".
            cmdParameters.Add(new NabtoCmdParam("TargetTemp", TargetTemp.ToString(), CmdParamTypes.INT32, false));

            if (commType == CommType.NABTO) {
                return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SET_BATH_TEMP, "SetBathTemp", cmdParameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SET_BATH_TEMP, cmdParameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// The Int16 parameter limits values to -32768..32767 before any text is built.
        /// </summary>
        public string SetBathTempLegacy(CommType commType, Int16 TargetTempLegacy)
        {
            List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            // Int16.ToString writes plain decimal, so -100 is sent as "-100".
            cmdParameters.Add(new NabtoCmdParam("TargetTempLegacy", TargetTempLegacy.ToString(), CmdParamTypes.INT16, false));

            if (commType == CommType.NABTO) {
                return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SET_BATH_TEMP_LEGACY, "SetBathTempLegacy", cmdParameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SET_BATH_TEMP_LEGACY, cmdParameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        public string SetDeflectionReference(CommType commType, Int32 DeflectionReference)
        {
            List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            // Sent as signed decimal text declared INT32. No reply fields are expected.
            cmdParameters.Add(new NabtoCmdParam("DeflectionReference", DeflectionReference.ToString(), CmdParamTypes.INT32, false));

            if (commType == CommType.NABTO) {
                return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SET_DEFLECTION_REFERENCE, "SetDeflectionReference", cmdParameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SET_DEFLECTION_REFERENCE, cmdParameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// UInt32 values above int range are written as decimal text, so serial and JSON both carry
        /// the full value.
        /// </summary>
        public string SetExcitationFreq(CommType commType, UInt32 ExcitationFreq)
        {
            List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            // For example, 4000000000 becomes the text "4000000000", declared UINT32 in the JSON
            // form.
            cmdParameters.Add(new NabtoCmdParam("ExcitationFreq", ExcitationFreq.ToString(), CmdParamTypes.UINT32, false));

            if (commType == CommType.NABTO) {
                return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SET_EXCITATION_FREQUENCY, "SetExcitationFreq", cmdParameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SET_EXCITATION_FREQUENCY, cmdParameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        public string SetLegacyReportStreaming(CommType commType, LegacyStreamEnum LegacyStream)
        {
            List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            // The enum's integer value is sent as UINT8. A cast value outside the defined members
            // still goes out unchanged.
            cmdParameters.Add(new NabtoCmdParam("LegacyStream", ((int)LegacyStream).ToString(), CmdParamTypes.UINT8, false));

            if (commType == CommType.NABTO) {
                return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SET_LEGACY_REPORT_STREAMING, "SetLegacyReportStreaming", cmdParameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SET_LEGACY_REPORT_STREAMING, cmdParameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Sensor, Gain and Offset are sent in this order; changing the order changes their meaning
        /// in the serial form.
        /// </summary>
        public string SetSensorScaling(CommType commType, SensorEnum Sensor, Int32 Gain, Int32 Offset)
        {
            List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            cmdParameters.Add(new NabtoCmdParam("Sensor", ((int)Sensor).ToString(), CmdParamTypes.UINT8, false));
            // Gain and Offset cover the full Int32 range, and negatives are written with a leading
            // minus sign.
            cmdParameters.Add(new NabtoCmdParam("Gain", Gain.ToString(), CmdParamTypes.INT32, false));
            cmdParameters.Add(new NabtoCmdParam("Offset", Offset.ToString(), CmdParamTypes.INT32, false));

            if (commType == CommType.NABTO) {
                return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SET_SENSOR_SCALING, "SetSensorScaling", cmdParameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SET_SENSOR_SCALING, cmdParameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Any byte 0..255 is sent; this code defines no named modes.
        /// </summary>
        public string SetTempCntrlMode(CommType commType, Byte TempCntrlMode)
        {
            List<NabtoCmdParam> cmdParameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            // Byte.ToString writes the value as decimal with no padding, so 7 is sent as "7".
            cmdParameters.Add(new NabtoCmdParam("TempCntrlMode", TempCntrlMode.ToString(), CmdParamTypes.UINT8, false));

            if (commType == CommType.NABTO) {
                return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SET_TEMPERATURE_CONTROL_MODE, "SetTempCntrlMode", cmdParameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SET_TEMPERATURE_CONTROL_MODE, cmdParameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }



    }
}
