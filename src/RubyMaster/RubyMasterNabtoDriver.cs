using System;
using System.Collections.Generic;
using System.Linq;

namespace CmdSetApi.RubyMaster
{
    /// <summary>
    /// Class responsible for providing the JSON and Serial Requests for the API
    /// </summary>
    public class RubyMasterNabtoDriver
    {
        /// <summary>
        /// Create the JSONRequestString
        /// </summary>
        /// <param name="cmdNum"></param>
        /// <param name="cmdName"></param>
        /// <param name="parameters"></param>
        /// <param name="rParameters"></param>
        /// <returns></returns>
        public string CreateJsonRequestString(int cmdNum, string cmdName, List<NabtoCmdParam> parameters,List<NabtoCmdParam> rParameters)
        {
            // The result opens with a separating comma and closes with two braces, so it is only
            // well formed once spliced into text that has already opened both enclosing objects.
            string jsonRequestString = ", \"cmdNum\":" + cmdNum;
            jsonRequestString += ", \"cmdName\":" + "\"" + cmdName + "\"";
            jsonRequestString += ", \"params\": [ ";

            // Entries are joined with ", " and no comma follows the last one, so an empty list
            // yields "[ ]" rather than a dangling comma.
            for (int i = 0; i < parameters.Count; i++)
            {
                NabtoCmdParam parameter = parameters[i];
                // Every value is written as a quoted, escaped JSON string, whatever its declared
                // type, so numbers travel as text such as "4960".
                jsonRequestString += "{\"name\":\"" + parameter.Name + "\""+ ", \"value\":";
                // The type goes out as the enum's integer, and the binary flag goes out as 1 or 0
                // rather than true or false.
                jsonRequestString += Newtonsoft.Json.JsonConvert.ToString(parameter.Value) + ", \"type\":" + (int)parameter.Type + ", \"isBinary\":" + (parameter.IsBinary ? "1" : "0") + "}";
                if (i < parameters.Count - 1)
                {
                    jsonRequestString += ", ";
                }
            }

            jsonRequestString += "], \"rParams\": [";

            // Reply parameters carry only a name, type and binary flag, because the device fills
            // in their values in its reply.
            for (int i = 0; i < rParameters.Count; i++)
            {
                NabtoCmdParam parameter = rParameters[i];
                // This follows the same layout as the request entries above, minus the value
                // field.
                jsonRequestString += "{\"name\":\"" + parameter.Name + "\"" + ", \"type\":" + (int)parameter.Type + ", \"isBinary\":"+(parameter.IsBinary? "1" : "0") +"}";
                if (i < rParameters.Count - 1)
                {
                    jsonRequestString += ", ";
                }
            }

            jsonRequestString += " ]}}";
            return jsonRequestString;
        }
        /// <summary>
        /// Create the SerialRequestString
        /// </summary>
        /// <param name="cmdNum"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string CreateSerialRequestString(int cmdNum, List<NabtoCmdParam> parameters)
        {
            // The serial form is the command number followed by the parameter values in list
            // order, with no names, so the order in which parameters are added is the wire
            // contract.
            string serialRequestString = cmdNum.ToString();

            // Reply parameters play no part on the serial line; only request values are sent.
            foreach (NabtoCmdParam param in parameters)
            {
                // Byte-array values are length-prefixed so the receiver can tell where free text
                // ends. For example, a password "abc" for command 4016 becomes "4016, 3 abc\n".
                if (param.Type == CmdParamTypes.ARRAY_UINT8)
                {
                    // The length is the string's UTF-16 character count. This separator is ", "
                    // with a space, unlike the plain "," used for scalars.
                    serialRequestString += ", " + param.Value.Length + " " + param.Value;
                }
                else
                {
                    // Scalars are appended with a bare comma. For example, GetGlobalParam with
                    // ParamEnum 2 gives "4960,2\n".
                    serialRequestString += "," + param.Value;
                }
            }

            // The newline terminates the request on the serial line.
            serialRequestString += "\n";
            return serialRequestString;
        }

        /// <summary>
        /// Calibrate the tool currently loaded
        /// </summary>
        /// <param name="commType"></param>
        /// <returns></returns>
        public string CalibrateAtom(CommType commType)
        {

            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            // Both transports share command number 10; only the framing differs.
            switch(commType)
            {
                case CommType.NABTO: return CreateJsonRequestString(10, "CalibrateAtom", parameters, rParameters);
                case CommType.SERIAL: return CreateSerialRequestString(10, parameters);
                // Any other transport yields this literal text in place of a request, so callers
                // cannot tell it apart from a command by type alone.
                default: return "Invalid CommType";
            }
        }
        /// <summary>
        /// Get the date and time of the current time of the rtc on the device
        /// </summary>
        /// <param name="commType"></param>
        /// <returns></returns>
        public string GetDateTimeNow(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            // The device returns the clock as a single UINT32.
            rParameters.Add(new NabtoCmdParam("DateTime",CmdParamTypes.UINT32,false));
            switch (commType)
            {
                case CommType.NABTO: return CreateJsonRequestString(5, "GetDateTimeNow", parameters, rParameters);
                case CommType.SERIAL: return CreateSerialRequestString(5, parameters);
                default: return "Invalid CommType";
            }
        }
        /// <summary>
        /// Queries device for current global param value (link scale and the temperature of the chamber)
        /// </summary>
        /// <param name="commType"></param>
        /// <param name="ParamEnum">:  The global parameter to get [0]</param>
        /// <returns></returns>
        public string GetGlobalParam(CommType commType,ParamEnumEnum ParamEnum)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            // The enum's integer value is sent, so reordering or renumbering ParamEnumEnum changes
            // which setting the device reads.
            parameters.Add(new NabtoCmdParam("ParamEnum", ((int)ParamEnum).ToString(), CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("ParamValue", CmdParamTypes.UINT32, false));
            switch (commType)
            {
                // Command 4960 reads a global parameter, and 4959 writes one; keep the two in
                // step.
                case CommType.NABTO: return CreateJsonRequestString(4960, "GetGlobalParam", parameters, rParameters);
                case CommType.SERIAL: return CreateSerialRequestString(4960, parameters);
                default: return "Invalid CommType";
            }
        }
        /// <summary>
        /// Queries device for current set of values that should be in the status bar on the device and general device status information (PI loop status values, Time,ErrorBits,statusBits,ect)
        /// </summary>
        /// <param name="commType"></param>
        /// <returns></returns>
        public string GetStatus(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            // The device fills reply fields in this order, so adding, removing or reordering
            // entries changes how the reply is interpreted.
            rParameters.Add(new NabtoCmdParam("Time", CmdParamTypes.UINT32, false));
            // Only the two bit fields are flagged as binary, so they are not treated as plain
            // numbers.
            rParameters.Add(new NabtoCmdParam("ErrorBits", CmdParamTypes.UINT32, true));
            rParameters.Add(new NabtoCmdParam("StatusBits", CmdParamTypes.UINT32, true));
            rParameters.Add(new NabtoCmdParam("InterpStat", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("InterpPos", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("ComparPos", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("NormalForce", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("MotorTemp", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("Strain", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("Stress", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("ToolType", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("TestEnum", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("TestSeq", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("MeasurementNum", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("SubResultNum", CmdParamTypes.UINT32, false));
            // This testId is the identifier accepted by GetT315Parameters, GetTestMetaData and
            // GetTestResult.
            rParameters.Add(new NabtoCmdParam("testId", CmdParamTypes.UINT32, false));

            switch (commType)
            {
                case CommType.NABTO: return CreateJsonRequestString(4, "GetStatus", parameters, rParameters);
                case CommType.SERIAL: return CreateSerialRequestString(4, parameters);
                default: return "Invalid CommType";
            }
        }
        /// <summary>
        /// Get the parameters that were used in an environmental test given a test identifier (T315, temperature ramp with what temperature and tool)
        /// </summary>
        /// <param name="commType"></param>
        /// <param name="TestID">:  The unique test identifier for the desired test. [testId] from status or measurement end 
        /// PlainTextLongString</param>
        /// <returns></returns>
        public string GetT315Parameters(CommType commType,uint TestID)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("TestID",TestID.ToString(), CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("ResultStatus", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("ToolType", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("OptionByte", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("LoadTemp", CmdParamTypes.INT16, false));
            rParameters.Add(new NabtoCmdParam("CleanTemp", CmdParamTypes.INT16, false));
            // This temperature list comes back as a byte array, mirroring how T315 sends it.
            rParameters.Add(new NabtoCmdParam("TestTempList", CmdParamTypes.ARRAY_UINT8, false));
            rParameters.Add(new NabtoCmdParam("TempTolerance", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("tempEquilTime", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("TempDelayTime", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("TrimGap", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("TestGap", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("Target", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("resultFreq", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("DwellTime", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("IntegralTime", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("PassFailTemp", CmdParamTypes.INT16, false));
            rParameters.Add(new NabtoCmdParam("Mod_Sin_Comparison", CmdParamTypes.INT32, false));
            // The reply list mirrors T315's request fields, plus a result status and measurement
            // number.
            rParameters.Add(new NabtoCmdParam("MeasurementNum", CmdParamTypes.UINT16, false));

            switch (commType)
            {
                case CommType.NABTO: return CreateJsonRequestString(4956, "GetT315Parameters", parameters, rParameters);
                case CommType.SERIAL: return CreateSerialRequestString(4956, parameters);
                default: return "Invalid CommType";
            }
        }
        /// <summary>
        /// Get the test metadata given a test identifier (testId)
        /// </summary>
        /// <param name="commType"></param>
        /// <param name="TestID">:  The unique test identifier for the desired test [testId] from status or measurement end 
        /// PlainTextLongString</param>
        /// <returns></returns>
        public string GetTestMetaData(CommType commType, uint TestID)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("TestID", TestID.ToString(), CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("DateTime", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("TestEnum", CmdParamTypes.UINT8, false));
            // Notes, sample ID and operator come back as byte arrays, matching the text fields
            // T315 sends.
            rParameters.Add(new NabtoCmdParam("rTestNotes", CmdParamTypes.ARRAY_UINT8, false));
            rParameters.Add(new NabtoCmdParam("rSampleID", CmdParamTypes.ARRAY_UINT8, false));
            rParameters.Add(new NabtoCmdParam("Operator", CmdParamTypes.ARRAY_UINT8, false));
            rParameters.Add(new NabtoCmdParam("SampleLoadTime", CmdParamTypes.UINT32, false));

            switch (commType)
            {
                case CommType.NABTO: return CreateJsonRequestString(4961, "GetTestMetaData", parameters, rParameters);
                case CommType.SERIAL: return CreateSerialRequestString(4961, parameters);
                default: return "Invalid CommType";
            }
        }
        /// <summary>
        /// Get a particular test result
        /// </summary>
        /// <param name="commType"></param>
        /// <param name="TestID">The unique test identifier for the desired test. [testId] from status or measurement end PlainTextLongString</param>
        /// <param name="MeasurementResult">The measurement number for that test (e.g.  the 3 result of a temperature ramp). [MeasurementNum] from measurementend PlainTextLongString</param>
        /// <param name="subResult">The measurement sub point (e.g. in the case of 5 oscillations, 1 of 5). [subResultNum] form subresult PlainTextLongString</param>
        /// <returns></returns>
        public string GetTestResult(CommType commType,uint TestID, uint MeasurementResult, uint subResult)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            // These three identifiers are sent in the order test, measurement, sub result; the
            // serial form depends on that order.
            parameters.Add(new NabtoCmdParam("TestID", TestID.ToString(), CmdParamTypes.UINT32, false));
            parameters.Add(new NabtoCmdParam("MeasurementResult", MeasurementResult.ToString(), CmdParamTypes.UINT32, false));
            // A subResult of 0 has no special handling here; it is passed through like any other
            // value.
            parameters.Add(new NabtoCmdParam("subResult", subResult.ToString(), CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("TestEnum", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("ResultStatus", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("DateTime", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("resultFreq", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("resultGp", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("resultGpp", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("resultModulus", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("resultModSin", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("resultMod_Sin", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("resultGap", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("resultNormalForce", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("resultPhase", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("resultRawPhase", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("ShearRate", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("resultStrain", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("resultStress", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("resultTemp", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("Viscosity", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("MeasurementNum", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("Mod_Sin_Comparison", CmdParamTypes.INT32, false));
            switch (commType)
            {
                case CommType.NABTO: return CreateJsonRequestString(4955, "GetTestResult", parameters, rParameters);
                case CommType.SERIAL: return CreateSerialRequestString(4955, parameters);
                default: return "Invalid CommType";
            }
        }
        /// <summary>
        /// Get the metadata for a tool given a tool type
        /// </summary>
        /// <param name="commType"></param>
        /// <param name="ToolType">:  Tool type to return parameters for [ToolType] from ParamEnum [enum:ToolTypeEnum]</param>
        /// <returns></returns>
        public string GetToolParameters(CommType commType,ToolTypeEnum ToolType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            // The tool type is sent as UINT8, so only enum values that fit in a byte arrive
            // intact.
            parameters.Add(new NabtoCmdParam("ToolType", ((int)ToolType).ToString(), CmdParamTypes.UINT8, false));
            // The tool type is echoed back so a reply can be matched to the tool that was asked
            // for.
            rParameters.Add(new NabtoCmdParam("ToolType", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("StressConstant", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("StrainConstant", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("ToolWeight", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("ToolGap", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("InertiaCorrection", CmdParamTypes.UINT32, false));

            switch (commType)
            {
                case CommType.NABTO: return CreateJsonRequestString(4940, "GetToolParameters", parameters, rParameters);
                case CommType.SERIAL: return CreateSerialRequestString(4940, parameters);
                default: return "Invalid CommType";
            }
        }
        /// <summary>
        /// Gets the current prompt message, response 1, response 2, response 3 and response 4.  Useful if unit is in a user prompt mode
        /// </summary>
        /// <param name="commType"></param>
        /// <returns></returns>
        public string GetUserPromptMessage(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            // The message and four response texts come back as length-prefixed byte arrays.
            rParameters.Add(new NabtoCmdParam("rPromptMessage", CmdParamTypes.ARRAY_UINT8, false));
            rParameters.Add(new NabtoCmdParam("rPromptResp1", CmdParamTypes.ARRAY_UINT8, false));
            rParameters.Add(new NabtoCmdParam("rPromptResp2", CmdParamTypes.ARRAY_UINT8, false));
            rParameters.Add(new NabtoCmdParam("rPromptResp3", CmdParamTypes.ARRAY_UINT8, false));
            rParameters.Add(new NabtoCmdParam("rPromptResp4", CmdParamTypes.ARRAY_UINT8, false));

            switch (commType)
            {
                case CommType.NABTO: return CreateJsonRequestString(6, "GetUserPromptMessage", parameters, rParameters);
                case CommType.SERIAL: return CreateSerialRequestString(6, parameters);
                default: return "Invalid CommType";
            }
        }
        /// <summary>
        /// Tool the device to go back to factory defaults including DateTime
        /// </summary>
        /// <param name="commType"></param>
        /// <param name="Password">:  Rheometer CMD request password [Password] from Password PlainText</param>
        /// <returns></returns>
        public string RestoreFactoryDefaults(CommType commType,string Password)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            // The password goes out as a byte array, so the serial line carries it length-prefixed
            // and in plain text.
            parameters.Add(new NabtoCmdParam("Password", Password, CmdParamTypes.ARRAY_UINT8, false));

            switch (commType)
            {
                case CommType.NABTO: return CreateJsonRequestString(4016, "RestoreFactoryDefaults", parameters, rParameters);
                case CommType.SERIAL: return CreateSerialRequestString(4016, parameters);
                default: return "Invalid CommType";
            }
        }
        /// <summary>
        /// Lock rotor axes assembly.  Note this is only valid if rotor is not rotating or balanced
        /// </summary>
        /// <param name="commType"></param>
        /// <param name="EnableLock">Should the lock be enabled (0x00 for false, nonzero for true) [EnableLock] form PlainText SingleInteger</param>
        /// <returns></returns>
        public string RotorLock(CommType commType,byte EnableLock)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            // A byte's ToString gives decimal text, so 0 unlocks and any nonzero value from 1 to
            // 255 locks.
            parameters.Add(new NabtoCmdParam("EnableLock", EnableLock.ToString(), CmdParamTypes.UINT8, false));

            switch (commType)
            {
                case CommType.NABTO: return CreateJsonRequestString(1072, "RotorLock", parameters, rParameters);
                case CommType.SERIAL: return CreateSerialRequestString(1072, parameters);
                default: return "Invalid CommType";
            }
        }
        /// <summary>
        /// Set the RTC date/time on the device directly
        /// </summary>
        /// <param name="commType"></param>
        /// <param name="DateTime">:  Date and time as a uitn32 similar to unix time [DateTime] from PlainTextUint32 [type:uint32]</param>
        /// <returns></returns>
        public string SetDateTime(CommType commType,uint DateTime)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            // The time is sent as the decimal text of a uint, so it spans 0 to 4294967295.
            parameters.Add(new NabtoCmdParam("DateTime", DateTime.ToString(), CmdParamTypes.UINT32, false));
            switch (commType)
            {
                case CommType.NABTO: return CreateJsonRequestString(4020, "SetDateTime", parameters, rParameters);
                case CommType.SERIAL: return CreateSerialRequestString(4020, parameters);
                default: return "Invalid CommType";
            }
        }
        /// <summary>
        /// Set a global param on the device (link scale and the temperature of the chamber)
        /// </summary>
        /// <param name="commType"></param>
        /// <param name="ParamEnum">:  The global parameter to set. [ParamEnum] from [enum:ParamEnumEnum]</param>
        /// <param name="ParamValue">:  Global Param Value [ParamValue] from [[PlainTextUint32]]</param>
        /// <returns></returns>
        public string SetGlobalParam(CommType commType, ParamEnumEnum ParamEnum, uint ParamValue)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            // The parameter selector is sent before the value; the device relies on that order.
            parameters.Add(new NabtoCmdParam("ParamEnum", ((int)ParamEnum).ToString(), CmdParamTypes.UINT32, false));
            parameters.Add(new NabtoCmdParam("ParamValue", ParamValue.ToString(), CmdParamTypes.UINT32, false));
            switch (commType)
            {
                case CommType.NABTO: return CreateJsonRequestString(4959, "SetGlobalParam", parameters, rParameters);
                case CommType.SERIAL: return CreateSerialRequestString(4959, parameters);
                default: return "Invalid CommType";
            }
        }
        /// <summary>
        /// Tell the device that the printer is ready or not ready for xml results  (not used all that much, but will increase transfer rate to user if ready)
        /// </summary>
        /// <param name="commType"></param>
        /// <param name="IsPrintReady">Is the printer ready [IsPrintReady] from form [[PlainTextBoolean]]</param>
        /// <returns></returns>
        public string SetPrintReady(CommType commType, byte IsPrintReady)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            // A byte is used as the flag, and any nonzero value reads as ready per the parameter
            // description.
            parameters.Add(new NabtoCmdParam("IsPrintReady", IsPrintReady.ToString(), CmdParamTypes.UINT8, false));
            switch (commType)
            {
                case CommType.NABTO: return CreateJsonRequestString(4947, "SetPrintReady", parameters, rParameters);
                case CommType.SERIAL: return CreateSerialRequestString(4947, parameters);
                default: return "Invalid CommType";
            }
        }
        /// <summary>
        /// Set the set of tool parameters for a particular tool(stress_constant,strain_constant,intertia_constant,weight,and gap)
        /// </summary>
        /// <param name="commType"></param>
        /// <param name="ToolType">Tool Type for these parameters must be the same  passed back with any tool parameters request [ToolType] from form ParamEnum [enum:ToolTypeEnum]</param>
        /// <param name="StressConstant">:  Stress Constant [StressConstant] from PlainTextUint32 [type:uint32]</param>
        /// <param name="StrainConstant">:  Strain Constant [StrainConstant] from PlainTextUint32 [type:uint32]</param>
        /// <param name="InertiaCorrection">:  Inertia Correction [InertiaCorrection] from PlainTextUint32 [type:uint32]</param>
        /// <param name="ToolGap">:  Nominal Gap [ToolGap] from PlainTextUint32 [type:uint32]</param>
        /// <param name="ToolWeight">:  Tool Weight [ToolWeight] from PlainTextUint16 [type:uint16]</param>
        /// <returns></returns>
        public string SetToolParameters(CommType commType, ToolTypeEnum ToolType, uint StressConstant, uint StrainConstant, uint InertiaCorrection, uint ToolGap,ushort ToolWeight)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            // The send order here (stress, strain, inertia, gap, weight) differs from the reply
            // order in GetToolParameters (stress, strain, weight, gap, inertia), so match each
            // list against its own command.
            parameters.Add(new NabtoCmdParam("ToolType", ((int)ToolType).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("StressConstant", StressConstant.ToString(), CmdParamTypes.UINT32, false));
            parameters.Add(new NabtoCmdParam("StrainConstant", StrainConstant.ToString(), CmdParamTypes.UINT32, false));
            parameters.Add(new NabtoCmdParam("InertiaCorrection", InertiaCorrection.ToString(), CmdParamTypes.UINT32, false));
            parameters.Add(new NabtoCmdParam("ToolGap", ToolGap.ToString(), CmdParamTypes.UINT32, false));
            // Weight is 16 bits, while the other constants are 32.
            parameters.Add(new NabtoCmdParam("ToolWeight", ToolWeight.ToString(), CmdParamTypes.UINT16, false));
            switch (commType)
            {
                case CommType.NABTO: return CreateJsonRequestString(4019, "SetToolParameters", parameters, rParameters);
                case CommType.SERIAL: return CreateSerialRequestString(4019, parameters);
                default: return "Invalid CommType";
            }
        }
        /// <summary>
        /// Stop the currently running measurement, can be done at any point in the measurement
        /// </summary>
        /// <param name="commType"></param>
        /// <returns></returns>
        public string Stop(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            // Stop takes no parameters, so its serial form is just "4003\n".
            switch (commType)
            {
                case CommType.NABTO: return CreateJsonRequestString(4003, "Stop", parameters, rParameters);
                case CommType.SERIAL: return CreateSerialRequestString(4003, parameters);
                default: return "Invalid CommType";
            }
        }
        /// <summary>
        /// Run the T315 test, this is a temperature ramp.  Returns a test identifier for that test through a measurement end message status message.  This
        /// Id can be used to retreive measurement details
        /// </summary>
        /// <param name="commType"></param>
        /// <param name="ToolType">Tool type toUse for the test.  If tool type is not compatible the test will fail with 40034: Tool type incompatible with scan parameters [ToolType] from Form ParamEnum [enum:ToolTypeEnum]</param>
        /// <param name="OptionByte">Byte that is options for the test.  These options are defined in vrcmd.h, see command source in message form the device.  Ex. Opt_SampleLoadOnTemp T315OptionEnum [OptionByte] from Form PlainTextUint8 [type:uint8]</param>
        /// <param name="LoadTemp">Load temperature of the ramp, and equilibration temperature (Opt_SampleLoadOnTemp must be passed) [LoadTemp] from Form PlainTextInt16 [type:int16]</param>
        /// <param name="CleanTemp">Ending/cleaning temperature of the ramp (Opt_End_Cleanup must be passed) [CleanTemp] from Form PlainTextInt16 [type:int16]</param>
        /// <param name="TestTempList">List of test temperatures where all phase angle (etc) measurements will be performed Should Be A ArrayOfUint8 [TestTempList] from Form NondefaultForm ArrayOfUint8 [type:array_uint8]</param>
        /// <param name="TempTolerance">Number of Celcius the temperature can vary from and still be at temperature [TempTolerance] from Form PlainTextUint8 [type:uint8]</param>
        /// <param name="TempEquilTime">Amount of time between arriving at the temperature and performing the test at that temperature (s) [TempEquilTime] from Form PlainTextUint16 [type:uint16]</param>
        /// <param name="TempDelayTime">Amount of time between setting the temperature and arriving at the temperature (s) [TempDelayTime] from Form PlainTextUint16 [type:uint16]</param>
        /// <param name="TrimGap">Gap to autotrim to (maximum) before sample is loaded (um) [TrimGap] from Form PlainTextUint16 [type:uint16]</param>
        /// <param name="TestGap">Gap to perform the actual test at (um) [TestGap] from Form PlainTextUint16 [type:uint16]</param>
        /// <param name="Target">:  [Target] from Form PlainTextInt32 [type:int32]</param>
        /// <param name="Frequency">Test Frequency (hz) [Frequency] from NondefaultForm PlainTextUint32 [type:uint32]</param>
        /// <param name="DwellTime">Length of time to record data points at each temperature during ramp (s) Note that 2 points are recorded at each temp pls,temp and dwellTime seconds later 
        /// [DwellTime] from Form PlainTextUint32 [type:uint32]</param>
        /// <param name="IntegralTime">Time period of oscillations to perform at 1 Hz for pass fail purposes (# oscillations/# seconds =requested hz) (s) [IntegralTime] from Form PlainTextUint32 [type:uint32]</param>
        /// <param name="PassFailTemp">Temperature to run a pass fail test at ~ Celcius ~ if 2000 etc,then no pass/fail test is made [PassFailTemp] from Form PlainTextInt16 [type:int16]</param>
        /// <param name="Mod_Sin_Comparison">Boundary going from pass to fail for the pass fail test conforms to a line Mod_Sin_Comparison+Gap=Mod_Sin >?,< depending upon passFail comparison 
        /// [Mod_Sin_Comparison] from Form PlainTextInt32 [type:int32]</param>
        /// <param name="SampleID">Text payload from calling program used for identification purposes [SampleID] from Form ArrayOfUint8 [type:array_uint8]</param>
        /// <param name="Operator">Operator to run the test [Operator] from Form ArrayOfUint8 [type:array_uint8]</param>
        /// <param name="TestNotes">Text payload from calling program (up to 32 bytes) that the operator can use to denote notes about the test, these can be displayed on an xml report [TestNotes] from Form ArrayOfUint8 [type:array_uint8]</param>
        /// <returns></returns>
        public string T315(CommType commType,ToolTypeEnum ToolType, byte OptionByte, short LoadTemp, short CleanTemp, string TestTempList, byte TempTolerance, ushort TempEquilTime, ushort TempDelayTime,
            ushort TrimGap, ushort TestGap, int Target, uint Frequency, uint DwellTime, uint IntegralTime, short PassFailTemp, int Mod_Sin_Comparison, string SampleID , string Operator, string TestNotes)
        {
            // There are 19 request values in a fixed order. On serial, the four text fields
            // (TestTempList, SampleID, Operator, TestNotes) each gain a length prefix, and the
            // rest are bare.
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("ToolType", ((int)ToolType).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("OptionByte", OptionByte.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("LoadTemp", LoadTemp.ToString(), CmdParamTypes.INT16, false));
            parameters.Add(new NabtoCmdParam("CleanTemp", CleanTemp.ToString(), CmdParamTypes.INT16, false));
            // TestTempList is passed through as given and only gets length-prefixed; no conversion
            // into bytes happens here.
            parameters.Add(new NabtoCmdParam("TestTempList", TestTempList, CmdParamTypes.ARRAY_UINT8, false));
            parameters.Add(new NabtoCmdParam("TempTolerance", TempTolerance.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("TempEquilTime", TempEquilTime.ToString(), CmdParamTypes.UINT16, false));
            parameters.Add(new NabtoCmdParam("TempDelayTime", TempDelayTime.ToString(), CmdParamTypes.UINT16, false));
            parameters.Add(new NabtoCmdParam("TrimGap", TrimGap.ToString(), CmdParamTypes.UINT16, false));
            parameters.Add(new NabtoCmdParam("TestGap", TestGap.ToString(), CmdParamTypes.UINT16, false));
            parameters.Add(new NabtoCmdParam("Target", Target.ToString(), CmdParamTypes.INT32, false));
            // The request names this field Frequency, while GetT315Parameters returns it as
            // resultFreq.
            parameters.Add(new NabtoCmdParam("Frequency", Frequency.ToString(), CmdParamTypes.UINT32, false));
            parameters.Add(new NabtoCmdParam("DwellTime", DwellTime.ToString(), CmdParamTypes.UINT32, false));
            parameters.Add(new NabtoCmdParam("IntegralTime", IntegralTime.ToString(), CmdParamTypes.UINT32, false));
            parameters.Add(new NabtoCmdParam("PassFailTemp", PassFailTemp.ToString(), CmdParamTypes.INT16, false));
            parameters.Add(new NabtoCmdParam("Mod_Sin_Comparison", Mod_Sin_Comparison.ToString(), CmdParamTypes.INT32, false));
            parameters.Add(new NabtoCmdParam("SampleID", SampleID, CmdParamTypes.ARRAY_UINT8, false));
            parameters.Add(new NabtoCmdParam("Operator", Operator, CmdParamTypes.ARRAY_UINT8, false));
            parameters.Add(new NabtoCmdParam("TestNotes", TestNotes, CmdParamTypes.ARRAY_UINT8, false));
            // The only value returned is the new testId, which is used to fetch parameters,
            // metadata and results afterwards.
            rParameters.Add(new NabtoCmdParam("testId", CmdParamTypes.UINT32, false));
            switch (commType)
            {
                case CommType.NABTO: return CreateJsonRequestString(4954, "T315", parameters, rParameters);
                case CommType.SERIAL: return CreateSerialRequestString(4954, parameters);
                default: return "Invalid CommType";
            }
        }
        /// <summary>
        /// Returns from a user prompt if it was currently in a user prompt
        /// </summary>
        /// <param name="commType"></param>
        /// <param name="RequestID">:  [RequestID] from form PlainTextUint16 [type:uint16]</param>
        /// <param name="DesiredAction">:  [DesiredAction] from from PlainTextUint8 [type:uint8]</param>
        /// <returns></returns>
        public string UserContinue(CommType commType,ushort RequestID, byte DesiredAction)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            // RequestID precedes DesiredAction on the wire.
            parameters.Add(new NabtoCmdParam("RequestID", RequestID.ToString(), CmdParamTypes.UINT16, false));
            parameters.Add(new NabtoCmdParam("DesiredAction", DesiredAction.ToString(), CmdParamTypes.UINT8, false));
            switch (commType)
            {
                case CommType.NABTO: return CreateJsonRequestString(4011, "UserContinue", parameters, rParameters);
                case CommType.SERIAL: return CreateSerialRequestString(4011, parameters);
                default: return "Invalid CommType";
            }
        }
    }
}
