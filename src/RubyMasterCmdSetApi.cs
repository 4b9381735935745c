/*
 * Sends commands to a RubyMaster device over one of two transports, a serial port or a Nabto link,
 * chosen once by which constructor runs. Each command method follows the same path. The shared
 * driver object builds the command text. The serial branch puts the final address and board type
 * in front of it, writes the line and reads one reply line. The Nabto branch appends it to the URL
 * from StartOfURL and sends it. Replies are checked before a typed response object is built from
 * their parameters: header and field count for serial, responseStatus and, where data comes back,
 * the command name for Nabto. Each method returns true on success and otherwise leaves a reason in
 * errorMsg.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi
{
    /// <summary>
    /// An instance is bound to one transport for its lifetime. Only the fields for that transport
    /// are set, and m_commType decides which branch every command method takes.
    /// </summary>
    public class RubyMasterCmdSetApi
    {
        /// <summary>
        /// Shared by both transports: every command method asks it for the command text, passing
        /// m_commType along with the method's own arguments.
        /// </summary>
        private RubyMaster.RubyMasterNabtoDriver m_RubyMasterNabtoDriver;
        /// <summary>
        /// Set only by the Nabto constructor, so it stays null on serial instances. It is read only
        /// inside Nabto branches and StartOfURL.
        /// </summary>
        private NabtoComm m_nabtoComm;
        /// <summary>
        /// Set only by the serial constructor and null otherwise. Each serial command writes one
        /// line to it and then reads one reply line back.
        /// </summary>
        private SerialComm m_serialComm;
        /// <summary>
        /// Target address. It is the first field of every serial command line and goes into the
        /// Nabto request as finalAddress.
        /// </summary>
        private int m_finalAddress;
        /// <summary>
        /// Only the Nabto constructor sets it and only StartOfURL reads it. On serial instances it
        /// keeps the default 0.
        /// </summary>
        private int m_sourceAddress;
        /// <summary>
        /// Only the serial constructor sets it. It is the second field of every serial command
        /// line, after m_finalAddress, and stays 0 on Nabto instances.
        /// </summary>
        private int m_boardType;
        /// <summary>
        /// Fixed at construction and tested at the top of every command method. A value other than
        /// SERIAL or NABTO runs neither branch, so the command returns false with an empty
        /// errorMsg.
        /// </summary>
        private RubyMaster.CommType m_commType;

        /// <summary>
        /// Builds a Nabto-bound instance. comm is dereferenced with no null check on every command,
        /// both for PairedDeviceID and for SendCommand.
        /// </summary>
        public RubyMasterCmdSetApi(int finalAddress, int sourceAddress, NabtoComm comm)
        {
            m_finalAddress = finalAddress;
            m_sourceAddress = sourceAddress;
            m_nabtoComm = comm;
            m_RubyMasterNabtoDriver = new RubyMaster.RubyMasterNabtoDriver();
            m_commType = RubyMaster.CommType.NABTO;
        }

        /// <summary>
        /// Builds a serial-bound instance. boardType is sent with every command, while
        /// sourceAddress is never set and plays no part on this path.
        /// </summary>
        public RubyMasterCmdSetApi(int finalAddress, int boardType, SerialComm comm)
        {
            m_finalAddress = finalAddress;
            m_boardType = boardType;
            m_serialComm = comm;
            m_RubyMasterNabtoDriver = new RubyMaster.RubyMasterNabtoDriver();
            m_commType = RubyMaster.CommType.SERIAL;
        }

        /// <summary>
        /// Builds the fixed head of a Nabto request and leaves the JSON open after finalAddress, so
        /// the driver text appended by each command carries on from there. Example: with
        /// sourceAddress 1 and finalAddress 5 the result ends in {"request":{"sourceAddress":1,
        /// "finalAddress":5. It is only called inside Nabto branches, where m_nabtoComm was set.
        /// </summary>
        private string StartOfURL()
        {
            return "nabto://" + m_nabtoComm.PairedDeviceID + "/DeviceGenericCmd.json?" + 
                "json={" +
                    "\"request\":{" +
                        "\"sourceAddress\":" + m_sourceAddress.ToString() + ", " +
                        "\"finalAddress\":" + m_finalAddress.ToString();
        }
        /// <summary>
        /// Validates one serial reply line against the number of parameters the caller expects. The
        /// line must hold three header fields, the third an acknowledgement, followed by exactly
        /// numRespParams fields. It returns true only in that case; every other outcome sets
        /// errorMsg to a reason and returns false. Callers rewrite "ACK " to "ACK, " before
        /// calling, so a value after ACK counts as its own field.
        /// </summary>
        private bool CheckValidSerialResponse(string response, int numRespParams ,out string errorMsg)
        {
            errorMsg = "";
            // '$' must be the very first character. A '$' later in the line, or an empty string
            // from a read timeout, gives an index other than 0 and ends at the 'no $ found'
            // message.
            if (response.IndexOf('$') == 0)
            {
                // Splits on commas only, so any space after a comma stays in the next field. The
                // three header fields count toward the total, and a parameter value that itself
                // holds a comma adds a field and breaks the count.
                var spres = response.Split(',');
                // Acceptance needs field 2 to start with AC after trimming and upper-casing, and
                // exactly numRespParams + 3 fields. Example with numRespParams 1: "$A,B,ACK, 7"
                // splits into 4 fields, and 4 == 1 + 3, so it passes. "$A,B,ACK, 7, 8" has 5
                // fields and falls through to the final else.
                if (spres.Length >= 3 && spres[2].Trim().ToUpper().StartsWith("AC") && spres.Length == (numRespParams + 3))
                {
                    return true;
                }
                else if (spres.Length >= 4 && spres[2].Trim().ToUpper() == "NAK")
                {
                    // The NAK test is an exact match after trimming and upper-casing, and field 3
                    // is quoted as the reason: "$A,B,NAK,5" gives "NAK : 5".
                    errorMsg = "NAK : " + spres[3];
                }
                else if (spres.Length < numRespParams + 3)
                {
                    // Reached for too few fields whether or not field 2 is an ACK. A NAK line with
                    // only three fields skips the NAK branch and, when numRespParams is 0, skips
                    // this one too, because 3 is not below 3.
                    errorMsg = "Invalid number of response parameters";
                }
                else
                {
                    // Catch-all that quotes the whole line. It covers an ACK with too many fields,
                    // a field 2 that is neither AC nor NAK at or above the expected count, and a
                    // bare three-field NAK.
                    errorMsg = "Serial Response Error : " + response;
                }
            }
            else
            {
                errorMsg = "Invalid response, no $ found.";
            }
            // Every path except the first accepting branch ends here, with errorMsg already set by
            // one of the branches above.
            return false;
        }
        /// <summary>
        /// Hex-encodes text one character at a time as two upper-case hex digits, so "AB" gives
        /// "4142" and "" gives "". The serial branches send string arguments this way. A null input
        /// throws when Length is read.
        /// </summary>
        public string ConvertToBytes(string input)
        {
            string res = "";
            string param = input;
            for (int i = 0; i < param.Length; i++)
            {
                byte b = (byte)param[i];
                res += b.ToString("X2");
            }
            return res;
        }

        /// <summary>
        /// Same encoding for raw bytes: {0x0A, 0xFF} gives "0AFF". Each byte yields exactly two
        /// digits, so the result is twice the array length.
        /// </summary>
        public string ConvertToBytes(byte[] input)
        {
            string res = "";
            foreach (var b in input)
            {
                res += b.ToString("X2");
            }
            return res;
        }
        /// <summary>
        /// Sends a calibrate command that returns no parameters. Serial success needs an
        /// acknowledged line of exactly three fields, and Nabto success needs responseStatus 1.
        /// Neither path checks the command name.
        /// </summary>
        public bool CalibrateAtom(out string errorMsg)
        {
            errorMsg = "";
            bool success = false;

            // Each branch touches only the transport field its constructor set, so a serial
            // instance never reaches m_nabtoComm and a Nabto instance never reaches m_serialComm.
            if (m_commType == RubyMaster.CommType.SERIAL)
            {
                // The serial line is the final address, a comma and space, the board type, another
                // comma and space, then the driver's text. For example, address 5 and board 2 give
                // "5, 2, " in front of the command.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_RubyMasterNabtoDriver.CalibrateAtom(m_commType);

                // If the write fails, WriteToPort's errorMsg is returned as it is and no read is
                // attempted.
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    // ReadLine blocks until a newline arrives or the port's read timeout expires.
                    // A timeout gives "", which fails the check below with errorMsg.
                    var responseStr = m_serialComm.ReadLineFromPort();
                    // Turns "ACK " into "ACK, " so a value that follows ACK after a space becomes
                    // its own comma field. This lets field 2 be the acknowledgement and the rest
                    // count as parameters: "$A,B,ACK 42" becomes "$A,B,ACK, 42". Every occurrence
                    // is replaced, so "ACK " inside a parameter value also gains a comma.
                    responseStr = responseStr.Replace("ACK ", "ACK, ");

                    // Zero parameters means the reply must be exactly the three header fields and
                    // nothing more.
                    if (CheckValidSerialResponse(responseStr,0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == RubyMaster.CommType.NABTO)
            {
                // The driver text goes straight after the open finalAddress field that StartOfURL
                // leaves.
                string url = StartOfURL() + m_RubyMasterNabtoDriver.CalibrateAtom(m_commType);
                DeviceGenericCmdResp result;
                // A false return carries SendCommand's own errorMsg, and result is not read in
                // that case.
                if (m_nabtoComm.SendCommand(url, out result, out errorMsg))
                {
                    // Only responseStatus 1 counts as success. Any other value is reported
                    // together with the device's errorCode.
                    if (result.response.responseStatus == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + result.response.responseStatus + ".ErrorCode : " + result.response.errorCode;
                    }
                }
            }

            // Stays false after a failed write, a rejected reply, a Nabto status other than 1, or
            // a commType with no branch.
            return success;
        }
        /// <summary>
        /// Reads the device clock. Serial expects one parameter, and the Nabto reply must name
        /// GetDateTimeNow as its command. On any failure GetDateTimeNowResp stays null.
        /// </summary>
        public bool GetDateTimeNow(out RubyMaster.GetDateTimeNowResp GetDateTimeNowResp, out string errorMsg)
        {
            GetDateTimeNowResp = null;
            errorMsg = "";
            bool success = false;

            if (m_commType == RubyMaster.CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_RubyMasterNabtoDriver.GetDateTimeNow(m_commType);

                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    var responseStr = m_serialComm.ReadLineFromPort();
                    responseStr = responseStr.Replace("ACK ", "ACK, ");

                    // Exactly one parameter is expected, so the reply must split into four fields
                    // in all.
                    if (CheckValidSerialResponse(responseStr, 1, out errorMsg))
                    {
                        var responseList = new List<string>(responseStr.Split(','));
                        // Drops the three header fields so the response constructor sees only
                        // parameters. Each parameter keeps any space that followed its comma:
                        // "$A,B,ACK, 42" leaves [" 42"].
                        responseList.RemoveRange(0, 3);
                        GetDateTimeNowResp = new RubyMaster.GetDateTimeNowResp(responseList);
                        success = true;
                    }
                }
            }
            else if (m_commType == RubyMaster.CommType.NABTO)
            {
                string url = StartOfURL() + m_RubyMasterNabtoDriver.GetDateTimeNow(m_commType);
                DeviceGenericCmdResp result;
                if (m_nabtoComm.SendCommand(url, out result, out errorMsg))
                {
                    if (result.response.responseStatus == 1)
                    {
                        // Guards against a reply to a different command. With responseStatus 1 but
                        // a different cmdName, the method fails and the out object stays null.
                        if (result.request.cmdName == "GetDateTimeNow")
                        {
                            GetDateTimeNowResp = new RubyMaster.GetDateTimeNowResp(result.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + result.request.cmdName + "does not match command response type of GetDateTimeNowResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + result.response.responseStatus + ".ErrorCode : " + result.response.errorCode;
                    }
                }
            }

            return success;
        }
        /// <summary>
        /// Same flow as GetDateTimeNow, with ParamEnum handed to the driver. One parameter is
        /// expected back on serial, and the Nabto reply must name GetGlobalParam.
        /// </summary>
        public bool GetGlobalParam(RubyMaster.ParamEnumEnum ParamEnum, out RubyMaster.GetGlobalParamResp GetGlobalParamResp, out string errorMsg)
        {
            GetGlobalParamResp = null;
            errorMsg = "";
            bool success = false;

            if (m_commType == RubyMaster.CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_RubyMasterNabtoDriver.GetGlobalParam(m_commType, ParamEnum);

                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    var responseStr = m_serialComm.ReadLineFromPort();
                    responseStr = responseStr.Replace("ACK ", "ACK, ");

                    if (CheckValidSerialResponse(responseStr, 1, out errorMsg))
                    {
                        var responseList = new List<string>(responseStr.Split(','));
                        // What remains after the three header fields is the single parameter,
                        // passed on as a one-item list.
                        responseList.RemoveRange(0, 3);
                        GetGlobalParamResp = new RubyMaster.GetGlobalParamResp(responseList);
                        success = true;
                    }
                }
            }
            else if (m_commType == RubyMaster.CommType.NABTO)
            {
                string url = StartOfURL() + m_RubyMasterNabtoDriver.GetGlobalParam(m_commType, ParamEnum);
                DeviceGenericCmdResp result;
                if (m_nabtoComm.SendCommand(url, out result, out errorMsg))
                {
                    if (result.response.responseStatus == 1)
                    {
                        if (result.request.cmdName == "GetGlobalParam")
                        {
                            GetGlobalParamResp = new RubyMaster.GetGlobalParamResp(result.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + result.request.cmdName + "does not match command response type of GetGlobalParamResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + result.response.responseStatus + ".ErrorCode : " + result.response.errorCode;
                    }
                }
            }

            return success;
        }
        /// <summary>
        /// Serial expects 16 parameters, so 19 fields after the ACK rewrite. A reply of 18 or fewer
        /// fields gets the parameter-count message, and one of 20 or more gets the catch-all
        /// message.
        /// </summary>
        public bool GetStatus(out RubyMaster.GetStatusResp GetStatusResp, out string errorMsg)
        {
            GetStatusResp = null;
            errorMsg = "";
            bool success = false;

            if (m_commType == RubyMaster.CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_RubyMasterNabtoDriver.GetStatus(m_commType);

                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    var responseStr = m_serialComm.ReadLineFromPort();
                    responseStr = responseStr.Replace("ACK ", "ACK, ");

                    if (CheckValidSerialResponse(responseStr, 16, out errorMsg))
                    {
                        var responseList = new List<string>(responseStr.Split(','));
                        // The 16 remaining fields are passed to GetStatusResp in the order they
                        // arrived.
                        responseList.RemoveRange(0, 3);
                        GetStatusResp = new RubyMaster.GetStatusResp(responseList);
                        success = true;
                    }
                }
            }
            else if (m_commType == RubyMaster.CommType.NABTO)
            {
                string url = StartOfURL() + m_RubyMasterNabtoDriver.GetStatus(m_commType);
                DeviceGenericCmdResp result;
                if (m_nabtoComm.SendCommand(url, out result, out errorMsg))
                {
                    if (result.response.responseStatus == 1)
                    {
                        if (result.request.cmdName == "GetStatus")
                        {
                            GetStatusResp = new RubyMaster.GetStatusResp(result.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + result.request.cmdName + "does not match command response type of GetStatusResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + result.response.responseStatus + ".ErrorCode : " + result.response.errorCode;
                    }
                }
            }

            return success;
        }
        /// <summary>
        /// TestID goes to the driver. The serial reply must carry 18 parameters, 21 fields in all,
        /// and the Nabto reply must name GetT315Parameters.
        /// </summary>
        public bool GetT315Parameters(uint TestID, out RubyMaster.GetT315ParametersResp GetT315ParametersResp, out string errorMsg)
        {
            GetT315ParametersResp = null;
            errorMsg = "";
            bool success = false;

            if (m_commType == RubyMaster.CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_RubyMasterNabtoDriver.GetT315Parameters(m_commType, TestID);

                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    var responseStr = m_serialComm.ReadLineFromPort();
                    responseStr = responseStr.Replace("ACK ", "ACK, ");

                    if (CheckValidSerialResponse(responseStr, 18, out errorMsg))
                    {
                        var responseList = new List<string>(responseStr.Split(','));
                        // Leaves the 18 parameter fields, still as strings, for
                        // GetT315ParametersResp.
                        responseList.RemoveRange(0, 3);
                        GetT315ParametersResp = new RubyMaster.GetT315ParametersResp(responseList);
                        success = true;
                    }
                }
            }
            else if (m_commType == RubyMaster.CommType.NABTO)
            {
                string url = StartOfURL() + m_RubyMasterNabtoDriver.GetT315Parameters(m_commType, TestID);
                DeviceGenericCmdResp result;
                if (m_nabtoComm.SendCommand(url, out result, out errorMsg))
                {
                    if (result.response.responseStatus == 1)
                    {
                        if (result.request.cmdName == "GetT315Parameters")
                        {
                            GetT315ParametersResp = new RubyMaster.GetT315ParametersResp(result.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + result.request.cmdName + "does not match command response type of GetT315ParametersResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + result.response.responseStatus + ".ErrorCode : " + result.response.errorCode;
                    }
                }
            }

            return success;
        }
        /// <summary>
        /// TestID goes to the driver. Serial expects six parameters, nine fields in all, and the
        /// Nabto reply must name GetTestMetaData.
        /// </summary>
        public bool GetTestMetaData(uint TestID, out RubyMaster.GetTestMetaDataResp GetTestMetaDataResp, out string errorMsg)
        {
            GetTestMetaDataResp = null;
            errorMsg = "";
            bool success = false;

            if (m_commType == RubyMaster.CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_RubyMasterNabtoDriver.GetTestMetaData(m_commType, TestID);

                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    var responseStr = m_serialComm.ReadLineFromPort();
                    responseStr = responseStr.Replace("ACK ", "ACK, ");

                    if (CheckValidSerialResponse(responseStr, 6, out errorMsg))
                    {
                        var responseList = new List<string>(responseStr.Split(','));
                        responseList.RemoveRange(0, 3);
                        GetTestMetaDataResp = new RubyMaster.GetTestMetaDataResp(responseList);
                        success = true;
                    }
                }
            }
            else if (m_commType == RubyMaster.CommType.NABTO)
            {
                string url = StartOfURL() + m_RubyMasterNabtoDriver.GetTestMetaData(m_commType, TestID);
                DeviceGenericCmdResp result;
                if (m_nabtoComm.SendCommand(url, out result, out errorMsg))
                {
                    if (result.response.responseStatus == 1)
                    {
                        if (result.request.cmdName == "GetTestMetaData")
                        {
                            GetTestMetaDataResp = new RubyMaster.GetTestMetaDataResp(result.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + result.request.cmdName + "does not match command response type of GetTestMetaDataResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + result.response.responseStatus + ".ErrorCode : " + result.response.errorCode;
                    }
                }
            }

            return success;
        }
        /// <summary>
        /// Three selectors go to the driver. Serial replies must carry 20 parameters, the largest
        /// count in this class, so 23 fields in all.
        /// </summary>
        public bool GetTestResult(uint TestID, uint MeasurementResult, uint subResult, out RubyMaster.GetTestResultResp GetTestResultResp, out string errorMsg)
        {
            GetTestResultResp = null;
            errorMsg = "";
            bool success = false;

            if (m_commType == RubyMaster.CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_RubyMasterNabtoDriver.GetTestResult(m_commType, TestID, MeasurementResult, subResult);

                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    var responseStr = m_serialComm.ReadLineFromPort();
                    responseStr = responseStr.Replace("ACK ", "ACK, ");

                    if (CheckValidSerialResponse(responseStr, 20, out errorMsg))
                    {
                        var responseList = new List<string>(responseStr.Split(','));
                        // The 20 remaining fields are handed to GetTestResultResp. On Nabto the
                        // reply's responseParameters are passed instead.
                        responseList.RemoveRange(0, 3);
                        GetTestResultResp = new RubyMaster.GetTestResultResp(responseList);
                        success = true;
                    }
                }
            }
            else if (m_commType == RubyMaster.CommType.NABTO)
            {
                string url = StartOfURL() + m_RubyMasterNabtoDriver.GetTestResult(m_commType, TestID, MeasurementResult, subResult);
                DeviceGenericCmdResp result;
                if (m_nabtoComm.SendCommand(url, out result, out errorMsg))
                {
                    if (result.response.responseStatus == 1)
                    {
                        if (result.request.cmdName == "GetTestResult")
                        {
                            GetTestResultResp = new RubyMaster.GetTestResultResp(result.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + result.request.cmdName + "does not match command response type of GetTestResultResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + result.response.responseStatus + ".ErrorCode : " + result.response.errorCode;
                    }
                }
            }

            return success;
        }
        /// <summary>
        /// ToolType is handed to the driver. Serial expects six parameters, and the Nabto reply
        /// must name GetToolParameters.
        /// </summary>
        public bool GetToolParameters(RubyMaster.ToolTypeEnum ToolType, out RubyMaster.GetToolParametersResp GetToolParametersResp, out string errorMsg)
        {
            GetToolParametersResp = null;
            errorMsg = "";
            bool success = false;

            if (m_commType == RubyMaster.CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_RubyMasterNabtoDriver.GetToolParameters(m_commType, ToolType);

                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    var responseStr = m_serialComm.ReadLineFromPort();
                    responseStr = responseStr.Replace("ACK ", "ACK, ");

                    if (CheckValidSerialResponse(responseStr, 6, out errorMsg))
                    {
                        var responseList = new List<string>(responseStr.Split(','));
                        responseList.RemoveRange(0, 3);
                        GetToolParametersResp = new RubyMaster.GetToolParametersResp(responseList);
                        success = true;
                    }
                }
            }
            else if (m_commType == RubyMaster.CommType.NABTO)
            {
                string url = StartOfURL() + m_RubyMasterNabtoDriver.GetToolParameters(m_commType, ToolType);
                DeviceGenericCmdResp result;
                if (m_nabtoComm.SendCommand(url, out result, out errorMsg))
                {
                    if (result.response.responseStatus == 1)
                    {
                        if (result.request.cmdName == "GetToolParameters")
                        {
                            GetToolParametersResp = new RubyMaster.GetToolParametersResp(result.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + result.request.cmdName + "does not match command response type of GetToolParametersResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + result.response.responseStatus + ".ErrorCode : " + result.response.errorCode;
                    }
                }
            }

            return success;
        }
        /// <summary>
        /// Takes no arguments. Serial expects five parameters, eight fields in all, and the Nabto
        /// reply must name GetUserPromptMessage.
        /// </summary>
        public bool GetUserPromptMessage(out RubyMaster.GetUserPromptMessageResp GetUserPromptMessageResp, out string errorMsg)
        {
            GetUserPromptMessageResp = null;
            errorMsg = "";
            bool success = false;

            if (m_commType == RubyMaster.CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_RubyMasterNabtoDriver.GetUserPromptMessage(m_commType);

                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    var responseStr = m_serialComm.ReadLineFromPort();
                    responseStr = responseStr.Replace("ACK ", "ACK, ");

                    if (CheckValidSerialResponse(responseStr, 5, out errorMsg))
                    {
                        var responseList = new List<string>(responseStr.Split(','));
                        responseList.RemoveRange(0, 3);
                        GetUserPromptMessageResp = new RubyMaster.GetUserPromptMessageResp(responseList);
                        success = true;
                    }
                }
            }
            else if (m_commType == RubyMaster.CommType.NABTO)
            {
                string url = StartOfURL() + m_RubyMasterNabtoDriver.GetUserPromptMessage(m_commType);
                DeviceGenericCmdResp result;
                if (m_nabtoComm.SendCommand(url, out result, out errorMsg))
                {
                    if (result.response.responseStatus == 1)
                    {
                        if (result.request.cmdName == "GetUserPromptMessage")
                        {
                            GetUserPromptMessageResp = new RubyMaster.GetUserPromptMessageResp(result.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + result.request.cmdName + "does not match command response type of GetUserPromptMessageResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + result.response.responseStatus + ".ErrorCode : " + result.response.errorCode;
                    }
                }
            }

            return success;
        }
        /// <summary>
        /// The password is hex-encoded for serial but passed to the driver unchanged on Nabto.
        /// Success is an acknowledgement with no parameters on serial, or responseStatus 1 on
        /// Nabto.
        /// </summary>
        public bool RestoreFactoryDefaults(string Password, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;

            if (m_commType == RubyMaster.CommType.SERIAL)
            {
                // Example: "ab" becomes "6162" before it reaches the driver.
                string _Password = ConvertToBytes(Password);
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_RubyMasterNabtoDriver.RestoreFactoryDefaults(m_commType, _Password);

                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    var responseStr = m_serialComm.ReadLineFromPort();
                    responseStr = responseStr.Replace("ACK ", "ACK, ");

                    if (CheckValidSerialResponse(responseStr, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == RubyMaster.CommType.NABTO)
            {
                // Here Password goes to the driver as given, without ConvertToBytes.
                string url = StartOfURL() + m_RubyMasterNabtoDriver.RestoreFactoryDefaults(m_commType, Password);
                DeviceGenericCmdResp result;
                if (m_nabtoComm.SendCommand(url, out result, out errorMsg))
                {
                    if (result.response.responseStatus == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + result.response.responseStatus + ".ErrorCode : " + result.response.errorCode;
                    }
                }
            }

            return success;
        }
        /// <summary>
        /// EnableLock goes to the driver as a byte. The reply carries no parameters, and neither
        /// path checks the command name.
        /// </summary>
        public bool RotorLock(byte EnableLock, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;

            if (m_commType == RubyMaster.CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_RubyMasterNabtoDriver.RotorLock(m_commType, EnableLock);

                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    var responseStr = m_serialComm.ReadLineFromPort();
                    responseStr = responseStr.Replace("ACK ", "ACK, ");

                    if (CheckValidSerialResponse(responseStr, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == RubyMaster.CommType.NABTO)
            {
                string url = StartOfURL() + m_RubyMasterNabtoDriver.RotorLock(m_commType, EnableLock);
                DeviceGenericCmdResp result;
                if (m_nabtoComm.SendCommand(url, out result, out errorMsg))
                {
                    if (result.response.responseStatus == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + result.response.responseStatus + ".ErrorCode : " + result.response.errorCode;
                    }
                }
            }

            return success;
        }
        /// <summary>
        /// Inside this method DateTime names the uint parameter, not the System type, and it is
        /// handed to the driver unchanged on both transports.
        /// </summary>
        public bool SetDateTime(uint DateTime, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;

            if (m_commType == RubyMaster.CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_RubyMasterNabtoDriver.SetDateTime(m_commType, DateTime);

                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    var responseStr = m_serialComm.ReadLineFromPort();
                    responseStr = responseStr.Replace("ACK ", "ACK, ");

                    if (CheckValidSerialResponse(responseStr, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == RubyMaster.CommType.NABTO)
            {
                string url = StartOfURL() + m_RubyMasterNabtoDriver.SetDateTime(m_commType, DateTime);
                DeviceGenericCmdResp result;
                if (m_nabtoComm.SendCommand(url, out result, out errorMsg))
                {
                    if (result.response.responseStatus == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + result.response.responseStatus + ".ErrorCode : " + result.response.errorCode;
                    }
                }
            }

            return success;
        }
        /// <summary>
        /// Writes ParamValue for ParamEnum. Serial success needs exactly three reply fields, so an
        /// acknowledgement that echoed a value would fail the count.
        /// </summary>
        public bool SetGlobalParam(RubyMaster.ParamEnumEnum ParamEnum, uint ParamValue, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;

            if (m_commType == RubyMaster.CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_RubyMasterNabtoDriver.SetGlobalParam(m_commType, ParamEnum, ParamValue);

                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    var responseStr = m_serialComm.ReadLineFromPort();
                    responseStr = responseStr.Replace("ACK ", "ACK, ");

                    if (CheckValidSerialResponse(responseStr, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == RubyMaster.CommType.NABTO)
            {
                string url = StartOfURL() + m_RubyMasterNabtoDriver.SetGlobalParam(m_commType, ParamEnum, ParamValue);
                DeviceGenericCmdResp result;
                if (m_nabtoComm.SendCommand(url, out result, out errorMsg))
                {
                    if (result.response.responseStatus == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + result.response.responseStatus + ".ErrorCode : " + result.response.errorCode;
                    }
                }
            }

            return success;
        }
        /// <summary>
        /// IsPrintReady goes to the driver as a byte. Success follows the same zero-parameter rule
        /// as the other setters.
        /// </summary>
        public bool SetPrintReady(byte IsPrintReady, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;

            if (m_commType == RubyMaster.CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_RubyMasterNabtoDriver.SetPrintReady(m_commType, IsPrintReady);

                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    var responseStr = m_serialComm.ReadLineFromPort();
                    responseStr = responseStr.Replace("ACK ", "ACK, ");

                    if (CheckValidSerialResponse(responseStr, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == RubyMaster.CommType.NABTO)
            {
                string url = StartOfURL() + m_RubyMasterNabtoDriver.SetPrintReady(m_commType, IsPrintReady);
                DeviceGenericCmdResp result;
                if (m_nabtoComm.SendCommand(url, out result, out errorMsg))
                {
                    if (result.response.responseStatus == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + result.response.responseStatus + ".ErrorCode : " + result.response.errorCode;
                    }
                }
            }

            return success;
        }
        /// <summary>
        /// All six tool values go to the driver in the same order on both transports. Unlike T315,
        /// no argument here is hex-encoded.
        /// </summary>
        public bool SetToolParameters(RubyMaster.ToolTypeEnum ToolType, uint StressConstant, uint StrainConstant, uint InertiaCorrection, uint ToolGap, ushort ToolWeight, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;

            if (m_commType == RubyMaster.CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_RubyMasterNabtoDriver.SetToolParameters(m_commType, ToolType, StressConstant, StrainConstant, InertiaCorrection, ToolGap, ToolWeight);

                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    var responseStr = m_serialComm.ReadLineFromPort();
                    responseStr = responseStr.Replace("ACK ", "ACK, ");

                    if (CheckValidSerialResponse(responseStr, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == RubyMaster.CommType.NABTO)
            {
                string url = StartOfURL() + m_RubyMasterNabtoDriver.SetToolParameters(m_commType, ToolType, StressConstant, StrainConstant, InertiaCorrection, ToolGap, ToolWeight);
                DeviceGenericCmdResp result;
                if (m_nabtoComm.SendCommand(url, out result, out errorMsg))
                {
                    if (result.response.responseStatus == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + result.response.responseStatus + ".ErrorCode : " + result.response.errorCode;
                    }
                }
            }

            return success;
        }
        /// <summary>
        /// No arguments. A bare acknowledgement on serial, or responseStatus 1 on Nabto, counts as
        /// success.
        /// </summary>
        public bool Stop(out string errorMsg)
        {
            errorMsg = "";
            bool success = false;

            if (m_commType == RubyMaster.CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_RubyMasterNabtoDriver.Stop(m_commType);

                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    var responseStr = m_serialComm.ReadLineFromPort();
                    responseStr = responseStr.Replace("ACK ", "ACK, ");

                    if (CheckValidSerialResponse(responseStr, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == RubyMaster.CommType.NABTO)
            {
                string url = StartOfURL() + m_RubyMasterNabtoDriver.Stop(m_commType);
                DeviceGenericCmdResp result;
                if (m_nabtoComm.SendCommand(url, out result, out errorMsg))
                {
                    if (result.response.responseStatus == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + result.response.responseStatus + ".ErrorCode : " + result.response.errorCode;
                    }
                }
            }

            return success;
        }
        /// <summary>
        /// Starts a T315 run from a long list of settings. On serial the four string arguments are
        /// hex-encoded first and one parameter is expected back. On Nabto they go unchanged and the
        /// reply must name T315.
        /// </summary>
        public bool T315(RubyMaster.ToolTypeEnum ToolType, byte OptionByte, short LoadTemp, short CleanTemp, string TestTempList, byte TempTolerance, ushort TempEquilTime, ushort TempDelayTime, ushort TrimGap, ushort TestGap, int Target, uint Frequency, uint DwellTime, uint IntegralTime, short PassFailTemp, int Mod_Sin_Comparison, string SampleID, string Operator, string TestNotes, out RubyMaster.T315Resp T315Resp, out string errorMsg)
        {
            T315Resp = null;
            errorMsg = "";
            bool success = false;

            if (m_commType == RubyMaster.CommType.SERIAL)
            {
                // Only these four strings are converted, and numeric arguments go to the driver as
                // they are. An empty string becomes an empty hex string, and a null one throws
                // here before anything is sent.
                string _TestTempList = ConvertToBytes(TestTempList);
                string _SampleID = ConvertToBytes(SampleID);
                string _Operator = ConvertToBytes(Operator);
                string _TestNotes = ConvertToBytes(TestNotes);
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_RubyMasterNabtoDriver.T315(m_commType,ToolType, OptionByte, LoadTemp, CleanTemp, _TestTempList, TempTolerance, TempEquilTime, TempDelayTime, TrimGap, TestGap, Target, Frequency, DwellTime, IntegralTime, PassFailTemp, Mod_Sin_Comparison, _SampleID, _Operator, _TestNotes);

                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    var responseStr = m_serialComm.ReadLineFromPort();
                    responseStr = responseStr.Replace("ACK ", "ACK, ");

                    if (CheckValidSerialResponse(responseStr, 1, out errorMsg))
                    {
                        var responseList = new List<string>(responseStr.Split(','));
                        // The single remaining field is handed to T315Resp.
                        responseList.RemoveRange(0, 3);
                        T315Resp = new RubyMaster.T315Resp(responseList);
                        success = true;
                    }
                }
            }
            else if (m_commType == RubyMaster.CommType.NABTO)
            {
                // Same argument order as the serial call, but with the original strings instead of
                // their hex forms.
                string url = StartOfURL() + m_RubyMasterNabtoDriver.T315(m_commType, ToolType, OptionByte, LoadTemp, CleanTemp, TestTempList, TempTolerance, TempEquilTime, TempDelayTime, TrimGap, TestGap, Target, Frequency, DwellTime, IntegralTime, PassFailTemp, Mod_Sin_Comparison, SampleID, Operator, TestNotes);
                DeviceGenericCmdResp result;
                if (m_nabtoComm.SendCommand(url, out result, out errorMsg))
                {
                    if (result.response.responseStatus == 1)
                    {
                        if (result.request.cmdName == "T315")
                        {
                            T315Resp = new RubyMaster.T315Resp(result.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + result.request.cmdName + "does not match command response type of T315Resp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + result.response.responseStatus + ".ErrorCode : " + result.response.errorCode;
                    }
                }
            }

            return success;
        }
        /// <summary>
        /// RequestID and DesiredAction go to the driver. The reply is a bare acknowledgement with
        /// no parameters, and no command name is checked.
        /// </summary>
        public bool UserContinue(ushort RequestID, byte DesiredAction, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;

            if (m_commType == RubyMaster.CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_RubyMasterNabtoDriver.UserContinue(m_commType, RequestID, DesiredAction);

                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    var responseStr = m_serialComm.ReadLineFromPort();
                    responseStr = responseStr.Replace("ACK ", "ACK, ");

                    // A reply that carries any value after the ACK fails here, because zero
                    // parameters allows only three fields.
                    if (CheckValidSerialResponse(responseStr, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == RubyMaster.CommType.NABTO)
            {
                string url = StartOfURL() + m_RubyMasterNabtoDriver.UserContinue(m_commType, RequestID, DesiredAction);
                DeviceGenericCmdResp result;
                if (m_nabtoComm.SendCommand(url, out result, out errorMsg))
                {
                    if (result.response.responseStatus == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + result.response.responseStatus + ".ErrorCode : " + result.response.errorCode;
                    }
                }
            }

            return success;
        }
    }
}
