using System;
using System.Collections.Generic;

namespace CmdSetApi.BaseCmds
{
    /// <summary>
    /// Builds request strings for each command, either as JSON for the Nabto link or as a
    /// comma-separated serial line.
    /// </summary>
    public class BaseCmdsNabtoDriver
    {
        public BaseCmdsNabtoDriver()
        { }

        /// <summary>
        /// The result starts with ", " and ends with " ]}}", so it is a fragment that continues an
        /// already opened object. Values are inserted without escaping, so a quote in a name or
        /// value changes the JSON. Types are written as their enum integers.
        /// </summary>
        public string CreateJsonRequestString(int cmdNum, string cmdName, List<NabtoCmdParam> parameters, List<NabtoCmdParam> rParameters)
        {
            string val = ", \"cmdNum\":" + cmdNum.ToString();
            val += ", \"cmdName\":\"" + cmdName.ToString() + "\"";

            val += ", \"params\": [ ";
            for (int i = 0; i < parameters.Count; i++)
            {
                NabtoCmdParam param = parameters[i];
                // Request parameters carry a value. Return parameters only declare a name and
                // type.
                val += "{\"name\":\"" + param.Name + "\", \"value\":";
                val += "\"" + param.Value + "\", \"type\":" + (int)param.Type + ", \"isBinary\":" + (param.IsBinary ? "1" : "0") + "}";
                // The separator goes between items only, so an empty list gives "[ ]".
                if (i < parameters.Count - 1)
                {
                    val += ", ";
                }
            }
            val += "], \"rParams\": [";
            for (int i = 0; i < rParameters.Count; i++)
            {
                NabtoCmdParam param = rParameters[i];
                val += "{\"name\":\"" + param.Name + "\", \"type\":" + (int)param.Type + ", \"isBinary\":" + (param.IsBinary ? "1" : "0") + "}";
                if (i < rParameters.Count - 1)
                {
                    val += ", ";
                }
            }
            val += " ]}}";
            return val;
        }

        /// <summary>
        /// Builds the command number followed by each value. For example, command 7 with BootType 1
        /// gives "7,1\n". The parameter order defines the positional order on the wire.
        /// </summary>
        public string CreateSerialRequestString(int cmdNum, List<NabtoCmdParam> parameters)
        {
            string val = cmdNum.ToString();

            foreach (NabtoCmdParam param in parameters)
            {
                // Byte arrays are prefixed with their character length. For example, "abc" adds ",
                // 3 abc", while scalars add ",value" with no space.
                if (param.Type == CmdParamTypes.ARRAY_UINT8)
                    val += ", " + param.Value.Length + " " + param.Value;
                else
                    val += "," + param.Value;
            }

            // The newline terminates the serial command.
            val += "\n";
            return val;
        }

        /// <summary>
        /// Get the board information. This is useful in testing to check that the required controller module is communicating 
        ///     with the module manager.
        /// </summary>
        /// <param name="commType">The communication type to build the request for.</param>
        public string GetBoardInfo(CommType commType)
        {
            // This command sends no arguments.
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();

            // List of the returned parameters
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            // The order and types here describe the expected reply. They match the positional
            // order read by GetBoardInfoResp.
            rParameters.Add(new NabtoCmdParam("BoardType", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("BoardRev", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("BoardFWVersion", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("BoardSN", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("ProductName", CmdParamTypes.ARRAY_UINT8, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString((int)CmdTypes.GET_BOARD_INFO, "GetBoardInfo", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CmdTypes.GET_BOARD_INFO, parameters);
            }
            // Any other CommType returns this text instead of a request, so callers get a string
            // rather than an exception.
            return "Invalid CommType";
        }

        /// <summary>
        /// Get the maximum frequency of the internal CBus.
        /// </summary>
        /// <param name="commType">The communication type to build the request for.</param>
        public string GetCBusMaxFreq(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();

            // List of the returned parameters
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            // This is requested as UINT32, which is why the reply class stores the value as uint.
            rParameters.Add(new NabtoCmdParam("CBusMaxFrequency", CmdParamTypes.UINT32, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString((int)CmdTypes.GET_CBUS_MAX_FREQ, "GetCBusMaxFreq", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CmdTypes.GET_CBUS_MAX_FREQ, parameters);
            }
            return "Invalid CommType";
        }

        /// <summary>
        /// Get the minimum delay before acknowledging the message, in [m*30ns]. Message delay must
        ///     exceed this delay, it can take longer, but never faster.
        /// </summary>
        /// <param name="commType">The communication type to build the request for.</param>
        public string GetCBusMinAckDelay(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>(); 
            
            // List of the returned parameters
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("CBusMinAckDel", CmdParamTypes.UINT16, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString((int)CmdTypes.GET_CBUS_MIN_ACK_DELAY, "GetCBusMinAckDelay", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CmdTypes.GET_CBUS_MIN_ACK_DELAY, parameters);
            }
            return "Invalid CommType";
        }

        /// <summary>
        /// Get the CBus protocol version.
        /// </summary>
        /// <param name="commType">The communication type to build the request for.</param>
        public string GetCBusVer(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();

            // List of the returned parameters
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("CBusVersion", CmdParamTypes.UINT16, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString((int)CmdTypes.GET_CBUS_VERSION, "GetCBusVer", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CmdTypes.GET_CBUS_VERSION, parameters);
            }
            return "Invalid CommType";
        }

        /// <summary>
        /// The boot type is sent as its enum integer in a single UINT8 parameter. No reply fields
        /// are declared.
        /// </summary>
        public string ResetCPU(CommType commType, CmdSetApi.BaseCmds.BootTypeEnum BootType)
        {
            // List of the parameters
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            // Casting to int and then formatting sends the numeric value rather than the enum
            // name.
            parameters.Add(new NabtoCmdParam("BootType", ((int)BootType).ToString(), CmdParamTypes.UINT8, false));

            // List of the returned parameters
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString((int)CmdTypes.RESET_CPU, "ResetCPU", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString((int)CmdTypes.RESET_CPU, parameters);
            }
            return "Invalid CommType";
        }
    }
}
