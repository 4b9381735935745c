/*
 * Builds request strings for a front-panel device's commands, with one method per command. Each
 * command method lists its request values as decimal text, and lists the names and types of the
 * values it expects back. It then passes both lists to one of two encoders, chosen by CommType.
 * NABTO uses CreateJsonRequestString, which writes both lists as a JSON fragment. SERIAL uses
 * CreateSerialRequestString, which writes only the command number and the request values as one
 * comma-separated line. Any other CommType returns the text "Invalid CommType", and no state is
 * kept between calls.
 */
using CmdSetApi;
using System;
using System.Collections.Generic;
using System.Management;

namespace CmdSetApi.BRIRONORFrontPanel
{
    public class BRIRONORFrontPanelNabtoDriver
    {
        public BRIRONORFrontPanelNabtoDriver()
        {

        }
        #region string createRequestString(cmdNum, cmdName, reqest/response Param Lists)

        /// <summary>
        /// Concatenates the keys in a fixed order: cmdNum, cmdName, params and rParams. Each params
        /// entry holds a name, the value as a quoted string, the CmdParamTypes value as an integer,
        /// and isBinary as 1 or 0. The result starts with a comma and ends with " ]}}", which
        /// closes the rParams array and two enclosing objects, so the caller must supply the
        /// opening text this is appended to.
        /// </summary>
        public string CreateJsonRequestString(int cmdNum, string cmdName, List<NabtoCmdParam> parameters, List<NabtoCmdParam> rParameters)
        {
            string jsonPayload = ", \"cmdNum\":" + cmdNum.ToString();
            jsonPayload += ", \"cmdName\":\"" + cmdName.ToString() + "\"";
            jsonPayload += ", \"params\": [ ";
            for (int n = 0; n < parameters.Count; n++)
            {
                NabtoCmdParam param = parameters[n];
                jsonPayload += "{\"name\":\"" + param.Name + "\", \"value\":";
                jsonPayload += "\"" + param.Value + "\", \"type\":" + (int)param.Type + ", \"isBinary\":" + (param.IsBinary ? "1" : "0") + "}";
                // A separator goes only between entries, so one entry has no trailing comma and an
                // empty list yields "[ ]".
                if (n < parameters.Count - 1)
                {
                    jsonPayload += ", ";
                }
            }

            jsonPayload += "], \"rParams\": [";
            for (int n = 0; n < rParameters.Count; n++)
            {
                NabtoCmdParam rParam = rParameters[n];
                // Response entries carry no value field; they only describe the values expected
                // back.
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
        /// The serial form carries no command name and no response list, only the command number
        /// and each request value in list order, ending in a newline. Example: cmdNum 6 with "300"
        /// and "150" gives "6,300,150\n", and cmdNum 4 with no parameters gives "4\n".
        /// </summary>
        public string CreateSerialRequestString(int cmdNum, List<NabtoCmdParam> parameters)
        {
            string serialPayload = cmdNum.ToString ();
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Type == CmdParamTypes.ARRAY_UINT8)
                {
                    // An ARRAY_UINT8 value is written after a comma and space, prefixed by its
                    // character count and a space: Value "ABC" appends ", 3 ABC".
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
        /// Command 4 takes no inputs. The six reply entries are in the order GetStatusResp's
        /// list-of-strings constructor reads them by position, so the two must stay aligned.
        /// </summary>
        public string GetStatus(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("InputStates", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("OutputStates", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("CurrCoolDuty", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("CurrHeatDuty", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("CurrDACP8mV", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("CurrDACP9mV", CmdParamTypes.UINT16, false));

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
                // This comes back as ordinary text rather than an exception, so to the caller it
                // looks like any other request string.
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// UInt16 arguments keep each DAC value within 0–65535; serial example: 1200 and 800 give
        /// "5,1200,800\n".
        /// </summary>
        public string SetDacOutputVoltage(CommType commType, UInt16 DacP8mV, UInt16 DacP9mV)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("DacP8mV", DacP8mV.ToString(), CmdParamTypes.UINT16, false));
            parameters.Add(new NabtoCmdParam("DacP9mV", DacP9mV.ToString(), CmdParamTypes.UINT16, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(5, "SetDacOutputVoltage", parameters, rParameters);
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
        /// Both enums are cast to int and declared UINT8, so their values must fit in 0–255 for
        /// that type to hold.
        /// </summary>
        public string SetLoadlActuation(CommType commType, LocalButtonPressEnum LocalButtonPress, LoadActuationValueEnum LoadActuationValue)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("LocalButtonPress", ((int)LocalButtonPress).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("LoadActuationValue", ((int)LoadActuationValue).ToString(), CmdParamTypes.UINT8, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(7, "SetLoadlActuation", parameters, rParameters);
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
        /// Cool duty goes first, then heat duty; list order is wire order in both encoders.
        /// </summary>
        public string SetPwmOutputs(CommType commType, UInt16 CoolDutyCycle, UInt16 HeatDutyCycle)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("CoolDutyCycle", CoolDutyCycle.ToString(), CmdParamTypes.UINT16, false));
            parameters.Add(new NabtoCmdParam("HeatDutyCycle", HeatDutyCycle.ToString(), CmdParamTypes.UINT16, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(6, "SetPwmOutputs", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return (CreateSerialRequestString(6, parameters));
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// A single byte value (0–255) is sent as command 8, with no reply values listed.
        /// </summary>
        public string SetRemoteActuation(CommType commType, byte RemoteModeActuation)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("RemoteModeActuation", RemoteModeActuation.ToString(), CmdParamTypes.UINT8, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(8, "SetRemoteActuation", parameters, rParameters);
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
    }
}
