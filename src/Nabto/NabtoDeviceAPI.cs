/*
 * Request strings for a device's numbered command set are built here, and the device's replies are
 * parsed back. NabtoNabtoDriver turns each command into either a JSON fragment for TCP or a
 * comma-separated line for serial, using the same command number in both. The JSON form also lists
 * the reply fields it expects (rParams) with their types, while the serial form sends only the
 * number and the inputs. The response classes read those reply fields back, either by name from a
 * NabtoCmdParam list or by position from a list of strings, and numeric fields are exposed through
 * GetNames and GetValue. The driver keeps no state, so its methods may be called in any order.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Management;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CmdSetApi.Bootloader;
using CmdSetApi.Nabto;

namespace CmdSetApi.Nabto
{
    /// <summary>
    /// Reply to GetCBusMaxFreq, which requests one UINT32 field named "CBusMaxFrequency". The name
    /// looked up here is the same string, and an absent or unparsable value leaves 0.
    /// </summary>
    public class GetCBusMaxFreqResp
    {
        public GetCBusMaxFreqResp() { }
        public GetCBusMaxFreqResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("CBusMaxFrequency"))
                {
                    uint paramValue;
                    uint.TryParse(param.Value, out paramValue);
                    CBusMaxFrequency = paramValue;
                }
            }
        }

        public GetCBusMaxFreqResp(List<string> parameters)
        {
            uint paramValue;
            uint.TryParse(parameters[0].Trim(), out paramValue);
            CBusMaxFrequency = paramValue;
        }

        public uint CBusMaxFrequency { get; set; }

        public long GetValue(string type)
        {
            if (type == "CBusMaxFrequency")
            {
                return this.CBusMaxFrequency;
            }
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>() { "CBusMaxFrequency" };
        }
    }
    /// <summary>
    /// Reply to GetCBusMinAckDelay. The field is requested as UINT16 but parsed into an int, which
    /// holds that whole range.
    /// </summary>
    public class GetCBusMinAckDelayResp
    {
        public GetCBusMinAckDelayResp() { }
        public GetCBusMinAckDelayResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("CBusMinAckDel"))
                {
                    int paramValue;
                    int.TryParse(param.Value, out paramValue);
                    CBusMinAckDel = paramValue;
                }
            }
        }

        public GetCBusMinAckDelayResp(List<string> parameters)
        {
            int paramValue;
            int.TryParse(parameters[0].Trim(), out paramValue);
            CBusMinAckDel = paramValue;
        }

        public int CBusMinAckDel { get; set; }

        public long GetValue(string type)
        {
            if (type == "CBusMinAckDel")
            {
                return this.CBusMinAckDel;
            }
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>() { "CBusMinAckDel" };
        }
    }
    /// <summary>
    /// Reply to GetCBusVer. Parsing follows the same name-or-position rules, with index 0 as the
    /// only positional field.
    /// </summary>
    public class GetCBusVerResp
    {
        public GetCBusVerResp() { }
        public GetCBusVerResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("CBusVersion"))
                {
                    int paramValue;
                    int.TryParse(param.Value, out paramValue);
                    CBusVersion = paramValue;
                }
            }
        }

        public GetCBusVerResp(List<string> parameters)
        {
            int paramValue;
            int.TryParse(parameters[0].Trim(), out paramValue);
            CBusVersion = paramValue;
        }

        public int CBusVersion { get; set; }

        public long GetValue(string type)
        {
            if (type == "CBusVersion")
            {
                return this.CBusVersion;
            }
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>() { "CBusVersion" };
        }
    }
    /// <summary>
    /// Both fields are text, so GetValue and GetNames expose nothing and callers read the
    /// properties directly. The parameterless constructor leaves both fields null, while the two
    /// parsing constructors start them at "".
    /// </summary>
    public class GetNabtoDeviceIDResp
    {
        public GetNabtoDeviceIDResp() { }
        public GetNabtoDeviceIDResp(List<NabtoCmdParam> parameters)
        {
            this.rNabtoID = "";
            this.rNabtoDeviceName = "";
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("rNabtoID"))
                {
                    // The named form stores Value unchanged. Only the positional form cuts the
                    // text at its first space.
                    this.rNabtoID = param.Value;
                }
                if (param.Name.Equals("rNabtoDeviceName"))
                {
                    this.rNabtoDeviceName = param.Value;
                }
            }
        }

        /// <summary>
        /// Field 0 is the ID and field 1 the name, each "length text": the property takes
        /// everything after the first space of the trimmed field. For "7 abc def" it becomes
        /// "abc def". With no space it stays "".
        /// </summary>
        public GetNabtoDeviceIDResp(List<string> parameters)
        {
            rNabtoID = "";
            rNabtoDeviceName = "";
            if (parameters[0].Trim().Contains(" ")){
                string parameter = parameters[0].Trim();
                rNabtoID = parameter.Substring(parameter.IndexOf(' ')+1);
            }
            if (parameters[1].Trim().Contains(" "))
            {
                string parameter = parameters[1].Trim();
                rNabtoDeviceName = parameter.Substring(parameter.IndexOf(' ') + 1);
            }
        }

        public string rNabtoID { get; set; }
        public string rNabtoDeviceName { get; set; }

        /// <summary>
        /// Returns -1 whatever the name, because neither field is numeric.
        /// </summary>
        public long GetValue(string type)
        {
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>() { };
        }
    }
    /// <summary>
    /// Holds four text fields in the order mode, IP, mask, gateway. These match the four rParams
    /// that GetNetworkIP requests, under the same names.
    /// </summary>
    public class GetNetworkIPResp
    {
        public GetNetworkIPResp() { }
        public GetNetworkIPResp(List<NabtoCmdParam> parameters)
        {
            this.rNetworkMode = "";
            this.rNetworkIP = "";
            this.rNetworkMask = "";
            this.rNetworkGateway = "";
            foreach (NabtoCmdParam param in parameters)
            {
                if (param.Name.Equals("rNetworkMode"))
                {
                    this.rNetworkMode = param.Value;
                }
                if (param.Name.Equals("rNetworkIP"))
                {
                    this.rNetworkIP = param.Value;
                }
                if (param.Name.Equals("rNetworkMask"))
                {
                    this.rNetworkMask = param.Value;
                }
                if (param.Name.Equals("rNetworkGateway"))
                {
                    this.rNetworkGateway = param.Value;
                }
            }

        }
        /// <summary>
        /// Each of the four fields is trimmed and cut after its first space, as in
        /// GetNabtoDeviceIDResp. A field with no space leaves its property as "", and fewer than
        /// four entries throws ArgumentOutOfRangeException.
        /// </summary>
        public GetNetworkIPResp(List<string> parameters)
        {
            rNetworkMode = "";
            rNetworkIP = "";
            rNetworkMask = "";
            rNetworkGateway = "";
            if (parameters[0].Trim().Contains(" "))
            {
                string parameter = parameters[0].Trim();
                rNetworkMode = parameter.Substring(parameter.IndexOf(' ') + 1);
            }
            if (parameters[1].Trim().Contains(" "))
            {
                string parameter = parameters[1].Trim();
                rNetworkIP = parameter.Substring(parameter.IndexOf(' ') + 1);
            }
            if (parameters[2].Trim().Contains(" "))
            {
                string parameter = parameters[2].Trim();
                rNetworkMask = parameter.Substring(parameter.IndexOf(' ') + 1);
            }
            if (parameters[3].Trim().Contains(" "))
            {
                string parameter = parameters[3].Trim();
                rNetworkGateway = parameter.Substring(parameter.IndexOf(' ') + 1);
            }
        }

        public string rNetworkMode { get; set; }
        public string rNetworkIP { get; set; }
        public string rNetworkMask { get; set; }
        public string rNetworkGateway { get; set; }

        /// <summary>
        /// Returns -1 for every name, because all four fields are strings.
        /// </summary>
        public long GetValue(string type)
        {
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>() { };
        }
    }
    /// <summary>
    /// Shares its simple name with the bootloader GetStatusResp. Inside namespace CmdSetApi.Nabto
    /// the name resolves to this class before the one brought in by the using directive, so code
    /// that imports both namespaces from outside them must qualify the name.
    /// </summary>
    public class GetStatusResp
    {
        public GetStatusResp() { }

        public GetStatusResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam param in parameters)
            {
                // Bit 0 is Networkup, bit 1 Apscanrunning and bit 2 Apscandone; higher bits are
                // ignored. Example: "6" is binary 110, so Networkup is false and the other two are
                // true.
                if (param.Name.Equals("StatusBits"))
                {
                    uint paramValue;
                    uint.TryParse(param.Value, out paramValue);

                    bool networkup = (((paramValue >> 0) & 0x01) == 1);
                    bool apscanrunning = (((paramValue >> 1) & 0x01) == 1);
                    bool apscandone = (((paramValue >> 2) & 0x01) == 1);

                    this.StatusBits = new StatusBitsBF(networkup, apscanrunning, apscandone);
                }

                // Only bit 0 is read. "3" sets Cmderror true; "2" leaves it false.
                if (param.Name.Equals("ErrorBits"))
                {
                    uint paramValue;
                    uint.TryParse(param.Value, out paramValue);

                    bool cmderror = (((paramValue >> 0) & 0x01) == 1);

                    this.ErrorBits = new ErrorBitsBF(cmderror);
                }
            }
        }

        /// <summary>
        /// Index 0 holds the status bits and index 1 the error bits, decoded as in the named form.
        /// Unparsable text gives 0, which clears every flag.
        /// </summary>
        public GetStatusResp(List<string> parameters)
        {
            uint paramValue;
            uint.TryParse(parameters[0].Trim(), out paramValue);

            bool networkup = (((paramValue >> 0) & 0x01) == 1);
            bool apscanrunning = (((paramValue >> 1) & 0x01) == 1);
            bool apscandone = (((paramValue >> 2) & 0x01) == 1);

            this.StatusBits = new StatusBitsBF(networkup, apscanrunning, apscandone);

            

            uint paramValue1;
            uint.TryParse(parameters[1].Trim(), out paramValue1);

            bool cmderror = (((paramValue1 >> 0) & 0x01) == 1);

            this.ErrorBits = new ErrorBitsBF(cmderror);
        }

        public StatusBitsBF StatusBits{ get; set; }
        public ErrorBitsBF ErrorBits { get; set; }

        /// <summary>
        /// A StatusBits key needs StatusBits to be set, and the ErrorBits key needs ErrorBits. If
        /// the named list lacked the matching entry, that property is null and reading its flag
        /// throws NullReferenceException.
        /// </summary>
        public long GetValue(string type)
        {
            if (type == "StatusBits.Networkup")
            {
                return StatusBits.Networkup? 1 : 0;
            }
            if (type == "StatusBits.Apscanrunning")
            {
                return StatusBits.Apscanrunning ? 1 : 0;
            }
            if (type == "StatusBits.Apscandone")
            {
                return StatusBits.Apscandone ? 1 : 0;
            }
            if (type == "ErrorBits.Cmderror")
            {
                return ErrorBits.Cmderror ? 1 : 0;
            }
            return -1;
        }

        public List<string> GetNames()
        {
            return new List<string>() { "StatusBits.Networkup", "StatusBits.Apscanrunning", "StatusBits.Apscandone", "ErrorBits.Cmderror" };
        }
    }
    /// <summary>
    /// Each public command method fills a list of inputs and a list of expected reply fields, then
    /// chooses the wire format by CommType. The class holds no fields.
    /// </summary>
    public class NabtoNabtoDriver
    {
        public NabtoNabtoDriver()
        {
            
        }

        /// <summary>
        /// The result starts with ", " and ends with " ]}}", so the caller must supply the opening
        /// of the enclosing JSON object. Values are escaped, so a quote or backslash in one reaches
        /// the device as it is.
        /// </summary>
        public string CreateJsonRequestString(int cmdNum, string cmdName, List<NabtoCmdParam> parameters, List<NabtoCmdParam> rParameters)
        {
            string requestString;

            // Starts with a comma so the result can follow fields the caller has already written
            // into the object.
            requestString = ", \"cmdNum\":" + cmdNum.ToString();

            requestString += ", \"cmdName\":\"" + cmdName.ToString() + "\"";

            requestString += ", \"params\": [ ";
            for (int i = 0; i < parameters.Count; i++)
            {
                var param = parameters[i];
                requestString += "{\"name\":\"" + param.Name + "\", \"value\":";
                // JsonConvert.ToString returns the value as a quoted JSON string literal,
                // including the surrounding quotes.
                requestString += Newtonsoft.Json.JsonConvert.ToString(param.Value) + ", ";

                // Type is written as the enum's numeric value, and isBinary as 1 or 0 rather than
                // JSON true or false.
                requestString += "\"type\":" + (int)param.Type + ", ";
                requestString += "\"isBinary\":" + (param.IsBinary ? "1" : "0") + "}";
                // A separator follows every entry except the last, so the array has no trailing
                // comma; an empty list gives "[ ]".
                if (i < parameters.Count - 1)
                {
                    requestString += ", ";
                }
            }

            requestString += "], \"rParams\": [";
            for (int i = 0; i < rParameters.Count; i++)
            {
                var rParam = rParameters[i];
                // Reply descriptors carry no value, only a name, a type and the binary flag, which
                // together list the fields the device should return.
                requestString += "{\"name\":\""+ rParam.Name + "\", \"type\":"+ (int)rParam.Type +", \"isBinary\":"+ (rParam.IsBinary? "1" : "0") +"}";
                if (i < rParameters.Count - 1)
                {
                    requestString += ", ";
                }
            }
            // Closes the rParams array and two objects, so the text before this result has to open
            // two braces for the whole to be valid JSON.
            requestString += " ]}}";
                return requestString;
        }

        /// <summary>
        /// Line format: the command number, then for each input either ", &lt;length&gt;
        /// &lt;text&gt;" for ARRAY_UINT8 or "," followed by the text for any other type, ending in
        /// a newline. The length is the string's character count, and Value must be non-null for
        /// ARRAY_UINT8. Example: ConnectAP with "abc" and "wxyz" gives "6, 3 abc, 4 wxyz\n".
        /// </summary>
        public string CreateSerialRequestString(int cmdNum, List<NabtoCmdParam> parameters)
        {
            string requestString = cmdNum.ToString();
            foreach (var param in parameters)
            {
                if (param.Type == CmdParamTypes.ARRAY_UINT8)
                {
                    requestString += ", " + param.Value.Length + " " + param.Value;
                }
                else
                {
                    requestString += "," + param.Value;
                }
            }
            // The newline ends the request. A command with no inputs, such as GetStatus, is just
            // its number, so GetStatus produces "4\n".
            requestString += "\n";
            return requestString;
        }

        /// <summary>
        /// Command 6 sends both inputs as text, length-prefixed on serial, and expects no reply
        /// fields, so its JSON rParams array is empty.
        /// </summary>
        public string ConnectAP(CommType commType, string APName, string APPassword)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("APName", APName, CmdParamTypes.ARRAY_UINT8, false));
            parameters.Add(new NabtoCmdParam("APPassword", APPassword, CmdParamTypes.ARRAY_UINT8, false));

            if (commType == CommType.TCP)
            {
                return CreateJsonRequestString(6, "ConnectAP", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(6, parameters);
            }
            // Reached for any CommType other than TCP or SERIAL. The message comes back as an
            // ordinary string, so callers must compare against it to tell it apart from a request.
            return "Invalid CommType";
        }

        /// <summary>
        /// Command 0 requests four UINT16 reply fields. On serial only "0\n" is sent, because
        /// rParams exist only in the JSON form.
        /// </summary>
        public string GetBoardInfo(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            rParameters.Add(new NabtoCmdParam("BoardType", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("BoardRev", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("BoardFWVersion", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("BoardSN", CmdParamTypes.UINT16, false));

            if (commType == CommType.TCP)
            {
                return CreateJsonRequestString(0, "GetBoardInfo", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(0, parameters);
            }
            return "Invalid CommType";
        }

        /// <summary>
        /// Command 2 has no inputs. Its single reply field is the one GetCBusMaxFreqResp looks up
        /// by the same name.
        /// </summary>
        public string GetCBusMaxFreq(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            rParameters.Add(new NabtoCmdParam("CBusMaxFrequency", CmdParamTypes.UINT32, false));

            if (commType == CommType.TCP)
            {
                return CreateJsonRequestString(2, "GetCBusMaxFreq", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(2, parameters);
            }
            return "Invalid CommType";
        }

        /// <summary>
        /// Command 3. The requested name "CBusMinAckDel" must stay equal to the name
        /// GetCBusMinAckDelayResp matches, or the parsed value stays 0.
        /// </summary>
        public string GetCBusMinAckDelay(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            rParameters.Add(new NabtoCmdParam("CBusMinAckDel", CmdParamTypes.UINT16, false));

            if (commType == CommType.TCP)
            {
                return CreateJsonRequestString(3, "GetCBusMinAckDelay", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(3, parameters);
            }
            return "Invalid CommType";
        }

        /// <summary>
        /// Example for TCP: this method returns ", "cmdNum":1, "cmdName":"GetCBusVer", "params": [
        /// ], "rParams": [{"name":"CBusVersion", "type":" followed by the int value of UINT16 and
        /// ", "isBinary":0} ]}}". For serial it returns "1\n".
        /// </summary>
        public string GetCBusVer(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            rParameters.Add(new NabtoCmdParam("CBusVersion", CmdParamTypes.UINT16, false));

            if (commType == CommType.TCP)
            {
                return CreateJsonRequestString(1, "GetCBusVer", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(1, parameters);
            }
            return "Invalid CommType";
        }

        /// <summary>
        /// Command 9 requests two text fields, which GetNabtoDeviceIDResp stores under the same
        /// names.
        /// </summary>
        public string GetNabtoDeviceID(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            rParameters.Add(new NabtoCmdParam("rNabtoID", CmdParamTypes.ARRAY_UINT8, false));
            rParameters.Add(new NabtoCmdParam("rNabtoDeviceName", CmdParamTypes.ARRAY_UINT8, false));

            if (commType == CommType.TCP)
            {
                return CreateJsonRequestString(9, "GetNabtoDeviceID", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(9, parameters);
            }
            return "Invalid CommType";
        }

        /// <summary>
        /// Command 8 requests four text fields in the order GetNetworkIPResp reads them by
        /// position.
        /// </summary>
        public string GetNetworkIP(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            rParameters.Add(new NabtoCmdParam("rNetworkMode", CmdParamTypes.ARRAY_UINT8, false));
            rParameters.Add(new NabtoCmdParam("rNetworkIP", CmdParamTypes.ARRAY_UINT8, false));
            rParameters.Add(new NabtoCmdParam("rNetworkMask", CmdParamTypes.ARRAY_UINT8, false));
            rParameters.Add(new NabtoCmdParam("rNetworkGateway", CmdParamTypes.ARRAY_UINT8, false));

            if (commType == CommType.TCP)
            {
                return CreateJsonRequestString(8, "GetNetworkIP", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(8, parameters);
            }
            return "Invalid CommType";
        }

        /// <summary>
        /// Command 4 requests two UINT32 bit sets, which GetStatusResp in this namespace decodes
        /// into flags.
        /// </summary>
        public string GetStatus(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            rParameters.Add(new NabtoCmdParam("StatusBits", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("ErrorBits", CmdParamTypes.UINT32, false));

            if (commType == CommType.TCP)
            {
                return CreateJsonRequestString(4, "GetStatus", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(4, parameters);
            }
            return "Invalid CommType";
        }

        /// <summary>
        /// Command 5 sends the ID and the name as length-prefixed text and expects no reply fields.
        /// </summary>
        public string SetNabtoDeviceID(CommType commType, string NabtoID, string NabtoDeviceName)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("NabtoID", NabtoID, CmdParamTypes.ARRAY_UINT8, false));
            parameters.Add(new NabtoCmdParam("NabtoDeviceName", NabtoDeviceName, CmdParamTypes.ARRAY_UINT8, false));

            if (commType == CommType.TCP)
            {
                return CreateJsonRequestString(5, "SetNabtoDeviceID", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(5, parameters);
            }
            return "Invalid CommType";
        }

        public string SetNetworkIP(CommType commType, IPModeEnum IPMode, string IPAddress, string NetworkMask, string NetworkGateway)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            // IPMode is sent as the decimal value of the enum. Being UINT8, it gets no length
            // prefix on serial, while the three address strings after it do, so the line begins
            // "7," followed by that number.
            parameters.Add(new NabtoCmdParam("IPMode", ((int)IPMode).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("IPAddress", IPAddress, CmdParamTypes.ARRAY_UINT8, false));
            parameters.Add(new NabtoCmdParam("NetworkMask", NetworkMask, CmdParamTypes.ARRAY_UINT8, false));
            parameters.Add(new NabtoCmdParam("NetworkGateway", NetworkGateway, CmdParamTypes.ARRAY_UINT8, false));

            if (commType == CommType.TCP)
            {
                return CreateJsonRequestString(7, "SetNetworkIP", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(7, parameters);
            }
            return "Invalid CommType";
        }

    }
}
