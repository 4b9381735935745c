/*
 * Builds request strings for a sensor device's commands. These cover conversions between ADC
 * counts and temperature, gain and offset scaling for the current and legacy sensor paths, raw and
 * status readings, PID values, target temperatures, LED brightness, EEPROM initialization, and
 * debug and watchdog control. Each command method builds a list of request values as decimal text
 * and a list naming the typed values expected back. It then encodes them with
 * CreateJsonRequestString for NABTO or CreateSerialRequestString for SERIAL, and any other
 * CommType gives the text "Invalid CommType". The two encoders duplicate those in the front-panel
 * driver, so a change to one copy does not reach the other, and nothing is stored between calls.
 */
using CmdSetApi;
using System;
using System.Collections.Generic;
using System.Management;

namespace CmdSetApi.BRIRONORSensors
{
    /// <summary>
    /// Has no fields, so one instance can build any number of requests in any order.
    /// </summary>
    public class BRIRONORSensorsNabtoDriver
    {
        public BRIRONORSensorsNabtoDriver()
        {

        }
        #region string createRequestString(cmdNum, cmdName, reqest/response Param Lists)

        /// <summary>
        /// Emits a fragment that begins with a comma and ends with " ]}}", so the caller supplies
        /// the text it is appended to. Request entries give a name, the value in quotes, the
        /// CmdParamTypes integer, and isBinary as 1 or 0. Response entries omit the value.
        /// </summary>
        public string CreateJsonRequestString(int cmdNum, string cmdName, List<NabtoCmdParam> parameters, List<NabtoCmdParam> rParameters)
        {
            string jsonPayload = ", \"cmdNum\":" + cmdNum.ToString();
            jsonPayload += ", \"cmdName\":\"" + cmdName.ToString() + "\"";
            jsonPayload += ", \"params\": [ ";
            // Commas go only between entries, so an empty request list still produces a valid
            // empty array.
            for (int n = 0; n < parameters.Count; n++)
            {
                NabtoCmdParam param = parameters[n];
                jsonPayload += "{\"name\":\"" + param.Name + "\", \"value\":";
                jsonPayload += "\"" + param.Value + "\", \"type\":" + (int)param.Type + ", \"isBinary\":" + (param.IsBinary ? "1" : "0") + "}";
                if (n < parameters.Count - 1)
                {
                    jsonPayload += ", ";
                }
            }

            jsonPayload += "], \"rParams\": [";
            for (int n = 0; n < rParameters.Count; n++)
            {
                NabtoCmdParam rParam = rParameters[n];
                jsonPayload += "{\"name\":\"" + rParam.Name + "\", \"type\":" + (int)rParam.Type + ", \"isBinary\":" + (rParam.IsBinary ? "1" : "0") + "}";
                if (n < rParameters.Count - 1)
                {
                    jsonPayload += ", ";
                }
            }

            jsonPayload += " ]}}";
            return jsonPayload;
        }
        /// <summary>
        /// The serial line holds only the command number and request values, with no name and no
        /// rParams, so the reply layout is not described in it.
        /// </summary>
        public string CreateSerialRequestString(int cmdNum, List<NabtoCmdParam> parameters)
        {
            string serialPayload = cmdNum.ToString ();
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Type == CmdParamTypes.ARRAY_UINT8)
                {
                    // An ARRAY_UINT8 value is written as ", <length> <text>", where length is the
                    // string's character count.
                    serialPayload += ", " + param.Value.Length + " " + param.Value;
                }
                else
                {
                    serialPayload += "," + param.Value;
                }
            }
            serialPayload += "\n";
            return serialPayload;
        }

        #endregion

        /// <summary>
        /// Command 16 sends a signed 16-bit count and lists one INT32 ConvertedTemp as the reply;
        /// serial example: -120 gives "16,-120\n".
        /// </summary>
        public string ConvertAdcCountsToTemp(CommType commType, short AdcCountsToConvert)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("AdcCountsToConvert", AdcCountsToConvert.ToString(), CmdParamTypes.INT16, false));
            rParameters.Add(new NabtoCmdParam("ConvertedTemp", CmdParamTypes.INT32, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(16, "ConvertAdcCountsToTemp", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(16, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// This is the reverse direction as command 15: an INT32 temperature goes in, and one INT16
        /// ConvertLegAdcCounts is listed back.
        /// </summary>
        public string ConvertTempToLegAdc(CommType commType, int TemperatureToConvert)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("TemperatureToConvert", TemperatureToConvert.ToString(), CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("ConvertLegAdcCounts", CmdParamTypes.INT16, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(15, "ConvertTempToLegAdc", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(15, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Takes no values in either direction, so the serial form is just "1003\n" and the JSON
        /// form has empty params and rParams.
        /// </summary>
        public string DisableWatchdog(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(1003, "DisableWatchdog", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(1003, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Both enums are sent as their integer values, declared UINT8, with output first and then
        /// level.
        /// </summary>
        public string EnableDebugOut(CommType commType, DebugOutputEnum DebugOutput, DebugLevelEnum DebugLevel)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("DebugOutput", ((int)DebugOutput).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("DebugLevel", ((int)DebugLevel).ToString(), CmdParamTypes.UINT8, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(1002, "EnableDebugOut", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(1002, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Command 9 sends nothing and lists gain then offset, both INT32, as the reply. Commands
        /// 10 to 13 use the same layout for load scaling and for the legacy deflection, load and
        /// temperature scaling.
        /// </summary>
        public string GetDeflectionScaling(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("DeflectionGain", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("DeflectionOffset", CmdParamTypes.INT32, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(9, "GetDeflectionScaling", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(9, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }

        public string GetLegacyDeflectionScaling(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("LegacyDeflectionGain", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("LegacyDeflectionOffset", CmdParamTypes.INT32, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(11, "GetLegacyDeflectionScaling", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(11, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }

        public string GetLegacyLoadScaling(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("LegacyLoadGain", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("LegacyLoadOffset", CmdParamTypes.INT32, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(12, "GetLegacyLoadScaling", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(12, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Four UINT16 values are listed back, in the order deflection, raw load, load,
        /// temperature. The number 8 here matches SetRemoteActuation's number in the front-panel
        /// driver, so a command number alone does not identify a command across drivers.
        /// </summary>
        public string GetLegacyStatus(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("LegacyDeflection", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("LegacyRawLoad", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("LegacyLoad", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("LegacyTemperature", CmdParamTypes.UINT16, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(8, "GetLegacyStatus", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(8, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }

        public string GetLegacyTempScaling(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("LegacyTempGain", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("LegacyTempOffset", CmdParamTypes.INT32, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(13, "GetLegacyTempScaling", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(13, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }

        public string GetLoadScaling(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("LoadGain", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("LoadOffset", CmdParamTypes.INT32, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(10, "GetLoadScaling", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(10, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Lists the four PID values as UINT32, in the same order SetPIDValues sends them. Command
        /// 52 reads them and command 51 writes them.
        /// </summary>
        public string GetPIDValues(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("PGain", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("IGain", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("DGain", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("PIDRate", CmdParamTypes.UINT32, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(52, "GetPIDValues", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(52, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Command 14 sends nothing and lists three INT32 raw readings: deflection, load, then
        /// temperature.
        /// </summary>
        public string GetRawReadings(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("RawDeflection", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("RawLoad", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("RawTemp", CmdParamTypes.INT32, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(14, "GetRawReadings", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(14, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Command 4 lists seven reply values: two UINT8 bytes, four INT32 measurements and one
        /// UINT32. The names keep their mixed case exactly as written, which matters to any code
        /// that matches replies by exact name.
        /// </summary>
        public string GetStatus(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("WatchDogStatus", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("ErrorBits", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("deflectionAbs", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("deflectionRel", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("force", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("temperature", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("CurrentCmd", CmdParamTypes.UINT32, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(4, "GetStatus", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(4, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Lists both the current INT32 target and the legacy UINT16 target in one reply; they are
        /// written separately by commands 17 and 19.
        /// </summary>
        public string GetTargetTemp(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("CurrentTargetTemp", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("LegacyTargetTemp", CmdParamTypes.UINT16, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(20, "GetTargetTemp", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(20, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Command 50 carries no request values and lists no reply; the command number alone
        /// selects the action.
        /// </summary>
        public string InitEEPROM(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(50, "InitEEPROM", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(50, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Sends a single INT32 reference as command 5, and lists no reply values.
        /// </summary>
        public string SetDeflectionReference(CommType commType, int DeflectionReference)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("DeflectionReference", DeflectionReference.ToString(), CmdParamTypes.INT32, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(5, "SetDeflectionReference", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(5, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Because Brightness is a byte, the value is limited to 0–255 by its type.
        /// </summary>
        public string SetLED(CommType commType, byte Brightness)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("Brightness", Brightness.ToString(), CmdParamTypes.UINT8, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(54, "SetLED", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(54, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Uses the same parameter name and type as SetTargetTemp; only the command number differs.
        /// For example, 250 gives "19,250\n" here and "17,250\n" there.
        /// </summary>
        public string SetLegacyTargetTemp(CommType commType, int TemperatureToConvert)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("TemperatureToConvert", TemperatureToConvert.ToString(), CmdParamTypes.INT32, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(19, "SetLegacyTargetTemp", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(19, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Sends P, I, D, then rate, matching the order GetPIDValues lists them. Serial example:
        /// 10, 2, 0 and 100 give "51,10,2,0,100\n".
        /// </summary>
        public string SetPIDValues(CommType commType, uint PGain, uint IGain, uint DGain, uint PIDRate)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("PGain", PGain.ToString(), CmdParamTypes.UINT32, false));
            parameters.Add(new NabtoCmdParam("IGain", IGain.ToString(), CmdParamTypes.UINT32, false));
            parameters.Add(new NabtoCmdParam("DGain", DGain.ToString(), CmdParamTypes.UINT32, false));
            parameters.Add(new NabtoCmdParam("PIDRate", PIDRate.ToString(), CmdParamTypes.UINT32, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(51, "SetPIDValues", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(51, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// The sensor enum is sent as its integer value typed UINT8, ahead of gain and offset. For
        /// an enum value of 1 with gain -5 and offset 20, the serial line is "7,1,-5,20\n".
        /// </summary>
        public string SetSensorScaling(CommType commType, SensorEnum Sensor, Int32 Gain, Int32 Offset)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("Sensor", ((int)Sensor).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("Gain", Gain.ToString(), CmdParamTypes.INT32, false));
            parameters.Add(new NabtoCmdParam("Offset", Offset.ToString(), CmdParamTypes.INT32, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(7, "SetSensorScaling", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(7, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Command 17 sends one INT32 temperature and lists no reply values.
        /// </summary>
        public string SetTargetTemp(CommType commType, Int32 TemperatureToConvert)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("TemperatureToConvert", TemperatureToConvert.ToString(), CmdParamTypes.INT32, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(17, "SetTargetTemp", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(17, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }
    }
}
