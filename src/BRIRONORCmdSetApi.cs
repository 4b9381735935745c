using CmdSetApi.BRIRONOR;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Management;

namespace CmdSetApi
{
    public class BRIRONORCmdSetApi
    {
        BRIRONORNabtoDriver m_BRIRONORNabtoDriver;
        NabtoComm m_nabtoComm;
        SerialComm m_serialComm;
        int m_finalAddress;
        int m_sourceAddress;
        int m_boardType;
        /// <summary>
        /// Set once by the constructor and never changed. Every command method branches on it, and
        /// it is also passed to the driver so the driver can format the command text for the
        /// matching transport.
        /// </summary>
        CommType m_commType;

        /// <summary>
        /// Remote-link constructor. It records the source and final addresses used in every URL.
        /// The board type stays 0 and m_serialComm stays null, so only the NABTO branches of the
        /// command methods can run on this instance.
        /// </summary>
        public BRIRONORCmdSetApi(int finalAddress, int sourceAddress, NabtoComm comm)
        {
            m_finalAddress = finalAddress;
            m_sourceAddress = sourceAddress;
            m_nabtoComm = comm;
            m_BRIRONORNabtoDriver = new BRIRONORNabtoDriver();
            m_commType = CommType.NABTO;
        }

        /// <summary>
        /// Serial constructor. The final address and board type prefix every serial command line.
        /// The source address stays 0 and m_nabtoComm stays null, so StartOfURL must not be used on
        /// this instance.
        /// </summary>
        public BRIRONORCmdSetApi(int finalAddress, int boardType, SerialComm comm)
        {
            m_finalAddress = finalAddress;
            m_boardType = boardType;
            m_serialComm = comm;
            m_BRIRONORNabtoDriver = new BRIRONORNabtoDriver();
            m_commType = CommType.SERIAL;
        }

        /// <summary>
        /// This builds the request URL for the remote link only. It uses the paired device ID, the
        /// source address and the final address, and it deliberately leaves the JSON object open.
        /// The command text appended by each caller must supply the rest of the request and the
        /// closing braces. It depends on m_nabtoComm, which only the NABTO constructor sets, so
        /// calling it on a serial instance dereferences a null connection.
        /// </summary>
        string StartOfURL()
        {
            return "nabto://" + m_nabtoComm.PairedDeviceID + "/" + "DeviceGenericCmd.json?" +
                "json={\"request\":{" + "\"sourceAddress\":" + m_sourceAddress.ToString() + ", \"finalAddress\":" + m_finalAddress.ToString();
        }

        /// <summary>
        /// Checks one serial reply line against the expected number of data fields. It returns true
        /// only for a '$'-prefixed AC reply with the exact count. In every other case errorMsg says
        /// why: a NAK with its reason, too few fields, any other mismatch, or no leading '$'.
        /// </summary>
        bool CheckValidSerialResponse(string response, int numRespParams, out string errorMsg)
        {
            errorMsg = "";
            // The '$' must be the very first character. Leading whitespace or an empty line gives
            // IndexOf other than 0 and is reported as having no '$'.
            if (response.IndexOf('$') == 0)
            {
                string[] responseParams = response.Split(',');
                //if ($ AC)
                if ((responseParams.Length >= 3) && (responseParams[2].Trim().ToUpper().StartsWith("AC")) && (responseParams.Length == (numRespParams + 3)))
                {
                    return true; // valid response
                }
                else if ((responseParams.Length >= 4) && (responseParams[2].Trim().ToUpper() == "NAK"))
                {
                    errorMsg = "NAK : " + responseParams[3];
                }
                else if (responseParams.Length < (numRespParams + 3))
                {
                    errorMsg = "Invalid number of response parameters";
                }
                else
                {
                    errorMsg = "Serial Response Error : " + response;
                }
            }
            else
            {
                errorMsg = "Invalid response, no $ found.";
            }
            return false;
        }

        /// <summary>
        /// Returns two uppercase hex digits per character. For example, "AB" gives "4142". The cast
        /// to byte keeps only the low 8 bits of each UTF-16 char, so characters above 0xFF lose
        /// their high byte. An empty string gives an empty result.
        /// </summary>
        public string ConvertToBytes (string input)
        {
            string convertedStr = "";
            char[] array = input.ToCharArray();
            foreach (char val in array)
            {
                byte valB = (byte)val;
                convertedStr += valB.ToString("X2");
            }
            return convertedStr;
        }

        /// <summary>
        /// Returns two uppercase hex digits per byte, in array order. For example, { 0x0A, 0xFF }
        /// gives "0AFF". An empty array gives an empty string.
        /// </summary>
        public string ConvertToBytes(byte[] input)
        {
            string convertedStr = "";
            foreach (byte val in input)
            {
                convertedStr += val.ToString("X2");
            }
            return convertedStr;
        }

        /// <summary>
        /// Each public command follows the same pattern. On serial, it writes "finalAddress,
        /// boardType, command" and then reads exactly one reply line. On the remote link, it sends
        /// the URL and checks responseStatus. It returns true only when the device acknowledged the
        /// command, and errorMsg carries the reason otherwise.
        /// </summary>
        public bool ApplyLoad(BRIRONOR.LoadTypeEnum LoadType, ushort LoadDuration, out string
errorMsg)
        {
            errorMsg = "";
            bool success = false;
            if (m_commType == CommType.SERIAL)
            {
                // command RESULT format for serial requests.
                // final address, board type, command result
                // where command result is just the part of the request starting with the command name.
                // Everything after the comma.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORNabtoDriver.ApplyLoad(m_commType, LoadType, LoadDuration);
                // When the write fails, errorMsg already holds the port's reason and success stays
                // false, so no reply is read.
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    //read one line here, whole response comes in one string.
                    string response = m_serialComm.ReadLineFromPort();
                    // A controller can reply "ACK 5" with no comma before the first value.
                    // Inserting the comma makes that value its own field, so the field count and
                    // the fixed offset of 3 still line up. For example, "$012, 3, ACK 5, 7"
                    // becomes "$012, 3, ACK, 5, 7".
                    response = response.Replace("ACK ", "ACK, ");
                    //          $iii, N, AC
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string start = StartOfURL() + m_BRIRONORNabtoDriver.ApplyLoad(m_commType, LoadType, LoadDuration);
                // execute request
                DeviceGenericCmdResp response;
                // SendCommand fills errorMsg on transport failure. On transport success,
                // responseStatus still has to be OK before the command counts as accepted.
                if (m_nabtoComm.SendCommand(start, out response, out errorMsg))
                {
                    if (response.response.responseStatus == (int)ResponseStatusEnum.OK)
                    {
                        success = true;
                    }
                    else
                    {
                        // The device status and error code are reported together so a rejected
                        // command can be told apart from a transport failure.
                        errorMsg = "CBus: responseStatus " + response.response.responseStatus + ".ErrorCode : " + response.response.errorCode;

                    }
                }
            }
            // If neither transport branch ran, this returns false with an empty errorMsg. The
            // constructors only ever set SERIAL or NABTO, so one branch always runs.
            return success;
        }

        /// <summary>
        /// Sends the chosen debug output channel and level. The reply carries no data fields, only
        /// the acknowledgement.
        /// </summary>
        public bool EnableDebugOut(BRIRONOR.DebugOutputEnum DebugOutput, BRIRONOR.DebugLevelEnum
DebugLevel, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;
            if (m_commType == CommType.SERIAL)
            {
                // command RESULT format for serial requests.
                // final address, board type, command result
                // where command result is just the part of the request starting with the command name.
                // Everything after the comma.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORNabtoDriver.EnableDebugOut(m_commType, DebugOutput, DebugLevel);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    //read one line here, whole response comes in one string.
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    //          $iii, N, AC
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string start = StartOfURL() + m_BRIRONORNabtoDriver.EnableDebugOut(m_commType, DebugOutput, DebugLevel);
                // execute request
                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(start, out response, out errorMsg))
                {
                    if (response.response.responseStatus == (int)ResponseStatusEnum.OK)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + response.response.responseStatus + ".ErrorCode : " + response.response.errorCode;

                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Sends a parameterless command. Success means only that the controller acknowledged it.
        /// No values come back.
        /// </summary>
        public bool ForceProperCurrentCmd(out string errorMsg)
        {
            errorMsg = "";
            bool success = false;
            if (m_commType == CommType.SERIAL)
            {
                // command RESULT format for serial requests.
                // final address, board type, command result
                // where command result is just the part of the request starting with the command name.
                // Everything after the comma.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORNabtoDriver.ForceProperCurrentCmd(m_commType);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    //read one line here, whole response comes in one string.
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    //          $iii, N, AC
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string start = StartOfURL() + m_BRIRONORNabtoDriver.ForceProperCurrentCmd(m_commType);
                // execute request
                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(start, out response, out errorMsg))
                {
                    if (response.response.responseStatus == (int)ResponseStatusEnum.OK)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + response.response.responseStatus + ".ErrorCode : " + response.response.errorCode;

                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Reads the deflection gain multiplier and offset shifts. The out value stays null unless
        /// the method returns true.
        /// </summary>
        public bool GetDeflectionScaling(out BRIRONOR.GetDeflectionScalingResp
GetDeflectionScalingResp, out string errorMsg)
        {
            GetDeflectionScalingResp = null;
            errorMsg = "";
            bool success = false;
            if (m_commType == CommType.SERIAL)
            {
                // command RESULT format for serial requests.
                // final address, board type, command result
                // where command result is just the part of the request starting with the command name.
                // Everything after the comma.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORNabtoDriver.GetDeflectionScaling(m_commType);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    //read one line here, whole response comes in one string.
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    //          $iii, N, AC, deflectionGainMultiplier, deflectionOffsetShifts
                    if (CheckValidSerialResponse(response, 2, out errorMsg))
                    {
                        //reply all and get right params then send that to the constructor
                        List<string> responseParams = new List<string>(response.Split(','));
                        // This drops the address, board type and AC fields, leaving only the data
                        // values in reply order. The remaining strings still carry the leading
                        // space from ", " because they are not trimmed here.
                        responseParams.RemoveRange(0, 3);
                        GetDeflectionScalingResp = new BRIRONOR.GetDeflectionScalingResp(responseParams);
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                // The request text from the driver completes the JSON opened by StartOfURL.
                string start = StartOfURL() + m_BRIRONORNabtoDriver.
                GetDeflectionScaling(m_commType);
                // execute request
                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(start, out response, out errorMsg))
                {
                    if (response.response.responseStatus == (int)ResponseStatusEnum.OK)
                    {
                        // The echoed command name must match the request. A reply to another
                        // command is rejected, so parameters are never parsed into the wrong
                        // response type.
                        if (response.request.cmdName == "GetDeflectionScaling")
                        {
                            // On the remote link the parameters come already separated in
                            // responseParameters, so no field offset is removed here.
                            GetDeflectionScalingResp = new BRIRONOR.GetDeflectionScalingResp(response.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            // The message has no space before "does", so the name and the text run
                            // together in the output.
                            errorMsg = "CmdName " + response.request.cmdName + "does not match command response type of GetDeflectionScalingResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + response.response.responseStatus + ".ErrorCode : " + response.response.errorCode;

                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Same exchange as GetDeflectionScaling, using the legacy command. The serial reply also
        /// carries two fields, gain multiplier and offset shifts.
        /// </summary>
        public bool GetLegacyDeflectionScaling(out BRIRONOR.GetLegacyDeflectionScalingResp
GetLegacyDeflectionScalingResp, out string errorMsg)
        {
            GetLegacyDeflectionScalingResp = null;
            errorMsg = "";
            bool success = false;
            if (m_commType == CommType.SERIAL)
            {
                // command RESULT format for serial requests.
                // final address, board type, command result
                // where command result is just the part of the request starting with the command name.
                // Everything after the comma.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORNabtoDriver.GetLegacyDeflectionScaling(m_commType);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    //read one line here, whole response comes in one string.
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    //          $iii, N, AC, deflectionGainMultiplier, deflectionOffsetShifts
                    if (CheckValidSerialResponse(response, 2, out errorMsg))
                    {
                        //reply all and get right params then send that to the constructor
                        List<string> responseParams = new List<string>(response.Split(','));
                        // This removes the three header fields so that only the two scaling values
                        // reach the response constructor.
                        responseParams.RemoveRange(0, 3);
                        GetLegacyDeflectionScalingResp = new BRIRONOR.GetLegacyDeflectionScalingResp(responseParams);
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string start = StartOfURL() + m_BRIRONORNabtoDriver.
                GetLegacyDeflectionScaling(m_commType);
                // execute request
                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(start, out response, out errorMsg))
                {
                    if (response.response.responseStatus == (int)ResponseStatusEnum.OK)
                    {
                        if (response.request.cmdName == "GetLegacyDeflectionScaling")
                        {
                            GetLegacyDeflectionScalingResp = new BRIRONOR.GetLegacyDeflectionScalingResp(response.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + response.request.cmdName + "does not match command response type of GetLegacyDeflectionScalingResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + response.response.responseStatus + ".ErrorCode : " + response.response.errorCode;

                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Reads the legacy load gain multiplier and offset shifts. The out value stays null on any
        /// failure.
        /// </summary>
        public bool GetLegacyLoadScaling(out BRIRONOR.GetLegacyLoadScalingResp
GetLegacyLoadScalingResp, out string errorMsg)
        {
            GetLegacyLoadScalingResp = null;
            errorMsg = "";
            bool success = false;
            if (m_commType == CommType.SERIAL)
            {
                // command RESULT format for serial requests.
                // final address, board type, command result
                // where command result is just the part of the request starting with the command name.
                // Everything after the comma.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORNabtoDriver.GetLegacyLoadScaling(m_commType);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {

                    //read one line here, whole response comes in one string.
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    //          $iii, N, AC, loadGainMultiplier, loadOffsetShifts
                    if (CheckValidSerialResponse(response, 2, out errorMsg))
                    {
                        //reply all and get right params then send that to the constructor
                        List<string> responseParams = new List<string>(response.Split(','));
                        // Only the two load scaling values remain after the three header fields
                        // are removed.
                        responseParams.RemoveRange(0, 3);
                        GetLegacyLoadScalingResp = new BRIRONOR.GetLegacyLoadScalingResp(responseParams);
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string start = StartOfURL() + m_BRIRONORNabtoDriver.
                GetLegacyLoadScaling(m_commType);
                // execute request
                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(start, out response, out errorMsg))
                {
                    if (response.response.responseStatus == (int)ResponseStatusEnum.OK)
                    {
                        if (response.request.cmdName == "GetLegacyLoadScaling")
                        {
                            GetLegacyLoadScalingResp = new BRIRONOR.GetLegacyLoadScalingResp(response.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + response.request.cmdName + "does not match command response type of GetLegacyLoadScalingResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + response.response.responseStatus + ".ErrorCode : " + response.response.errorCode;

                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Reads the legacy status block: last received value, battery voltage, temperature, logged
        /// error and battery cut-off.
        /// </summary>
        public bool GetLegacyStatus(out BRIRONOR.GetLegacyStatusResp GetLegacyStatusResp, out
string errorMsg)
        {
            GetLegacyStatusResp = null;
            errorMsg = "";
            bool success = false;
            if (m_commType == CommType.SERIAL)
            {
                // command RESULT format for serial requests.
                // final address, board type, command result
                // where command result is just the part of the request starting with the command name.
                // Everything after the comma.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORNabtoDriver.GetLegacyStatus(m_commType);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    //read one line here, whole response comes in one string.
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    //          $iii, N, AC, lastRxVal, lastBatteryVoltage, lastTemperature, loggedError, batteryVCut
                    if (CheckValidSerialResponse(response, 5, out errorMsg))
                    {
                        //reply all and get right params then send that to the constructor
                        List<string> responseParams = new List<string>(response.Split(','));
                        // After the header is removed, the five status values are passed in the
                        // order the controller sends them.
                        responseParams.RemoveRange(0, 3);
                        GetLegacyStatusResp = new BRIRONOR.GetLegacyStatusResp(responseParams);
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string start = StartOfURL() + m_BRIRONORNabtoDriver.
                GetLegacyStatus(m_commType);
                // execute request
                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(start, out response, out errorMsg))
                {
                    if (response.response.responseStatus == (int)ResponseStatusEnum.OK)
                    {
                        if (response.request.cmdName == "GetLegacyStatus")
                        {
                            GetLegacyStatusResp = new BRIRONOR.GetLegacyStatusResp(response.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + response.request.cmdName + "does not match command response type of GetLegacyStatusResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + response.response.responseStatus + ".ErrorCode : " + response.response.errorCode;

                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Reads the legacy temperature gain multiplier and offset shifts. The out value stays null
        /// on failure.
        /// </summary>
        public bool GetLegacyTempScaling(out BRIRONOR.GetLegacyTempScalingResp
GetLegacyTempScalingResp, out string errorMsg)
        {
            GetLegacyTempScalingResp = null;
            errorMsg = "";
            bool success = false;
            if (m_commType == CommType.SERIAL)
            {
                // command RESULT format for serial requests.
                // final address, board type, command result
                // where command result is just the part of the request starting with the command name.
                // Everything after the comma.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORNabtoDriver.GetLegacyTempScaling(m_commType);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    //read one line here, whole response comes in one string.
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    //          $iii, N, AC, temperatureGainMultiplier, temperatureOffsetShifts
                    if (CheckValidSerialResponse(response, 2, out errorMsg))
                    {
                        //reply all and get right params then send that to the constructor
                        List<string> responseParams = new List<string>(response.Split(','));
                        // Only the two temperature scaling values remain after the header is
                        // removed.
                        responseParams.RemoveRange(0, 3);
                        GetLegacyTempScalingResp = new BRIRONOR.GetLegacyTempScalingResp(responseParams);
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string start = StartOfURL() + m_BRIRONORNabtoDriver.
                GetLegacyTempScaling(m_commType);
                // execute request
                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(start, out response, out errorMsg))
                {
                    if (response.response.responseStatus == (int)ResponseStatusEnum.OK)
                    {
                        if (response.request.cmdName == "GetLegacyTempScaling")
                        {
                            GetLegacyTempScalingResp = new BRIRONOR.GetLegacyTempScalingResp(response.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + response.request.cmdName + "does not match command response type of GetLegacyTempScalingResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + response.response.responseStatus + ".ErrorCode : " + response.response.errorCode;

                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Reads the current load gain multiplier and offset shifts.
        /// </summary>
        public bool GetLoadScaling(out BRIRONOR.GetLoadScalingResp GetLoadScalingResp, out
string errorMsg)
        {
            GetLoadScalingResp = null;
            errorMsg = "";
            bool success = false;
            if (m_commType == CommType.SERIAL)
            {
                // command RESULT format for serial requests.
                // final address, board type, command result
                // where command result is just the part of the request starting with the command name.
                // Everything after the comma.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORNabtoDriver.GetLoadScaling(m_commType);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    //read one line here, whole response comes in one string.
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    //          $iii, N, AC, loadGainMultiplier, loadOffsetShifts
                    if (CheckValidSerialResponse(response, 2, out errorMsg))
                    {
                        //reply all and get right params then send that to the constructor
                        List<string> responseParams = new List<string>(response.Split(','));
                        // Only the two load scaling values remain after the three header fields
                        // are removed.
                        responseParams.RemoveRange(0, 3);
                        GetLoadScalingResp = new BRIRONOR.GetLoadScalingResp(responseParams);
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string start = StartOfURL() + m_BRIRONORNabtoDriver.
                GetLoadScaling(m_commType);
                // execute request
                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(start, out response, out errorMsg))
                {
                    if (response.response.responseStatus == (int)ResponseStatusEnum.OK)
                    {
                        if (response.request.cmdName == "GetLoadScaling")
                        {
                            GetLoadScalingResp = new BRIRONOR.GetLoadScalingResp(response.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + response.request.cmdName + "does not match command response type of GetLoadScalingResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + response.response.responseStatus + ".ErrorCode : " + response.response.errorCode;

                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Reads the raw counts: clockwise and counter-clockwise source current, and
        /// counter-clockwise excitation.
        /// </summary>
        public bool GetRawReadings(out BRIRONOR.GetRawReadingsResp GetRawReadingsResp, out
string errorMsg)
        {
            GetRawReadingsResp = null;
            errorMsg = "";
            bool success = false;
            if (m_commType == CommType.SERIAL)
            {
                // command RESULT format for serial requests.
                // final address, board type, command result
                // where command result is just the part of the request starting with the command name.
                // Everything after the comma.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORNabtoDriver.GetRawReadings(m_commType);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    //read one line here, whole response comes in one string.
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    //          $iii, N, AC, sourceCurrentCountsCw, sourceCurrentCountsCcw, ccwExcitationCounts
                    if (CheckValidSerialResponse(response, 3, out errorMsg))
                    {
                        //reply all and get right params then send that to the constructor
                        List<string> responseParams = new List<string>(response.Split(','));
                        // The three raw count strings are passed in reply order after the header
                        // is removed.
                        responseParams.RemoveRange(0, 3);
                        GetRawReadingsResp = new BRIRONOR.GetRawReadingsResp(responseParams);
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string start = StartOfURL() + m_BRIRONORNabtoDriver.
                GetRawReadings(m_commType);
                // execute request
                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(start, out response, out errorMsg))
                {
                    if (response.response.responseStatus == (int)ResponseStatusEnum.OK)
                    {
                        if (response.request.cmdName == "GetRawReadings")
                        {
                            GetRawReadingsResp = new BRIRONOR.GetRawReadingsResp(response.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + response.request.cmdName + "does not match command response type of GetRawReadingsResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + response.response.responseStatus + ".ErrorCode : " + response.response.errorCode;

                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Reads the full status block, which is the largest reply in this class.
        /// </summary>
        public bool GetStatus(out BRIRONOR.GetStatusResp GetStatusResp, out string errorMsg)
        {
            GetStatusResp = null;
            errorMsg = "";
            bool success = false;
            if (m_commType == CommType.SERIAL)
            {
                // command RESULT format for serial requests.
                // final address, board type, command result
                // where command result is just the part of the request starting with the command name.
                // Everything after the comma.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORNabtoDriver.GetStatus(m_commType);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    //read one line here, whole response comes in one string.
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Eleven data fields are expected, so the full serial reply must have exactly
                    // 14 fields. Any other count fails.
                    if (CheckValidSerialResponse(response, 11, out errorMsg))
                    {
                        //reply all and get right params then send that to the constructor
                        List<string> responseParams = new List<string>(response.Split(','));
                        // After the header is removed, exactly 11 values reach the response
                        // constructor, in controller order.
                        responseParams.RemoveRange(0, 3);
                        GetStatusResp = new BRIRONOR.GetStatusResp(responseParams);
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string start = StartOfURL() + m_BRIRONORNabtoDriver.
                GetStatus(m_commType);
                // execute request
                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(start, out response, out errorMsg))
                {
                    if (response.response.responseStatus == (int)ResponseStatusEnum.OK)
                    {
                        if (response.request.cmdName == "GetStatus")
                        {
                            GetStatusResp = new BRIRONOR.GetStatusResp(response.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + response.request.cmdName + "does not match command response type of GetStatusResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + response.response.responseStatus + ".ErrorCode : " + response.response.errorCode;

                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Reads the bath target temperature as a single value.
        /// </summary>
        public bool GetTargetTemp(out BRIRONOR.GetTargetTempResp GetTargetTempResp, out
string errorMsg)
        {
            GetTargetTempResp = null;
            errorMsg = "";
            bool success = false;
            if (m_commType == CommType.SERIAL)
            {
                // command RESULT format for serial requests.
                // final address, board type, command result
                // where command result is just the part of the request starting with the command name.
                // Everything after the comma.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORNabtoDriver.GetTargetTemp(m_commType);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    //read one line here, whole response comes in one string.
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    //          $iii, N, AC, targetTemperature
                    if (CheckValidSerialResponse(response, 1, out errorMsg))
                    {
                        //reply all and get right params then send that to the constructor
                        List<string> responseParams = new List<string>(response.Split(','));
                        // Only the target temperature value remains after the header is removed.
                        responseParams.RemoveRange(0, 3);
                        GetTargetTempResp = new BRIRONOR.GetTargetTempResp(responseParams);
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string start = StartOfURL() + m_BRIRONORNabtoDriver.
                GetTargetTemp(m_commType);
                // execute request
                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(start, out response, out errorMsg))
                {
                    if (response.response.responseStatus == (int)ResponseStatusEnum.OK)
                    {
                        if (response.request.cmdName == "GetTargetTemp")
                        {
                            GetTargetTempResp = new BRIRONOR.GetTargetTempResp(response.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + response.request.cmdName + "does not match command response type of GetTargetTempResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + response.response.responseStatus + ".ErrorCode : " + response.response.errorCode;

                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Reads the legacy target temperature as a single value.
        /// </summary>
        public bool GetTargetTempLegacy(out BRIRONOR.GetTargetTempLegacyResp
GetTargetTempLegacyResp, out string errorMsg)
        {
            GetTargetTempLegacyResp = null;
            errorMsg = "";
            bool success = false;
            if (m_commType == CommType.SERIAL)
            {
                // command RESULT format for serial requests.
                // final address, board type, command result
                // where command result is just the part of the request starting with the command name.
                // Everything after the comma.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORNabtoDriver.GetTargetTempLegacy(m_commType);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    //read one line here, whole response comes in one string.
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    //          $iii, N, AC, targetTemperatureLegacy
                    if (CheckValidSerialResponse(response, 1, out errorMsg))
                    {
                        //reply all and get right params then send that to the constructor
                        List<string> responseParams = new List<string>(response.Split(','));
                        // Only the legacy target temperature value remains after the header is
                        // removed.
                        responseParams.RemoveRange(0, 3);
                        GetTargetTempLegacyResp = new BRIRONOR.GetTargetTempLegacyResp(responseParams);
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string start = StartOfURL() + m_BRIRONORNabtoDriver.
                GetTargetTempLegacy(m_commType);
                // execute request
                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(start, out response, out errorMsg))
                {
                    if (response.response.responseStatus == (int)ResponseStatusEnum.OK)
                    {
                        if (response.request.cmdName == "GetTargetTempLegacy")
                        {
                            GetTargetTempLegacyResp = new BRIRONOR.GetTargetTempLegacyResp(response.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + response.request.cmdName + "does not match command response type of GetTargetTempLegacyResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + response.response.responseStatus + ".ErrorCode : " + response.response.errorCode;

                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Sends a parameterless save command. The reply carries only the acknowledgement.
        /// </summary>
        public bool SavePID(out string errorMsg)
        {
            errorMsg = "";
            bool success = false;
            if (m_commType == CommType.SERIAL)
            {
                // command RESULT format for serial requests.
                // final address, board type, command result
                // where command result is just the part of the request starting with the command name.
                // Everything after the comma.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORNabtoDriver.SavePID(m_commType);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    //read one line here, whole response comes in one string.
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    //          $iii, N, AC
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                // Set-style commands on the remote link do not compare the echoed command name.
                // Only responseStatus decides success.
                string start = StartOfURL() + m_BRIRONORNabtoDriver.
                SavePID(m_commType);
                // execute request
                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(start, out response, out errorMsg))
                {
                    if (response.response.responseStatus == (int)ResponseStatusEnum.OK)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + response.response.responseStatus + ".ErrorCode : " + response.response.errorCode;

                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Sends the new bath target temperature. The value's units and range are whatever the
        /// driver and controller define, and nothing is checked here.
        /// </summary>
        public bool SetBathTemp(int TargetTemp, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;
            if (m_commType == CommType.SERIAL)
            {
                // command RESULT format for serial requests.
                // final address, board type, command result
                // where command result is just the part of the request starting with the command name.
                // Everything after the comma.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORNabtoDriver.SetBathTemp(m_commType, TargetTemp);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    //read one line here, whole response comes in one string.
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    //          $iii, N, AC
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string start = StartOfURL() + m_BRIRONORNabtoDriver.
                SetBathTemp(m_commType, TargetTemp);
                // execute request
                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(start, out response, out errorMsg))
                {
                    if (response.response.responseStatus == (int)ResponseStatusEnum.OK)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + response.response.responseStatus + ".ErrorCode : " + response.response.errorCode;

                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Legacy form of the bath temperature command. It takes a short, so the caller cannot pass
        /// values beyond the 16-bit range.
        /// </summary>
        public bool SetBathTempLegacy(short TargetTempLegacy, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;
            if (m_commType == CommType.SERIAL)
            {
                // command RESULT format for serial requests.
                // final address, board type, command result
                // where command result is just the part of the request starting with the command name.
                // Everything after the comma.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORNabtoDriver.SetBathTempLegacy(m_commType, TargetTempLegacy);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    //read one line here, whole response comes in one string.
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    //          $iii, N, AC
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string start = StartOfURL() + m_BRIRONORNabtoDriver.
                SetBathTempLegacy(m_commType, TargetTempLegacy);
                // execute request
                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(start, out response, out errorMsg))
                {
                    if (response.response.responseStatus == (int)ResponseStatusEnum.OK)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + response.response.responseStatus + ".ErrorCode : " + response.response.errorCode;

                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Sends a deflection reference value unchanged to the driver. No range check is made here.
        /// </summary>
        public bool SetDeflectionReference(int DeflectionReference, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;
            if (m_commType == CommType.SERIAL)
            {
                // command RESULT format for serial requests.
                // final address, board type, command result
                // where command result is just the part of the request starting with the command name.
                // Everything after the comma.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORNabtoDriver.SetDeflectionReference(m_commType, DeflectionReference);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    //read one line here, whole response comes in one string.
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    //          $iii, N, AC
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string start = StartOfURL() + m_BRIRONORNabtoDriver.
                SetDeflectionReference(m_commType, DeflectionReference);
                // execute request
                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(start, out response, out errorMsg))
                {
                    if (response.response.responseStatus == (int)ResponseStatusEnum.OK)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + response.response.responseStatus + ".ErrorCode : " + response.response.errorCode;

                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Sends the excitation frequency. The parameter is unsigned, so negative values cannot be
        /// passed.
        /// </summary>
        public bool SetExcitationFreq(uint ExcitationFreq, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;
            if (m_commType == CommType.SERIAL)
            {
                // command RESULT format for serial requests.
                // final address, board type, command result
                // where command result is just the part of the request starting with the command name.
                // Everything after the comma.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORNabtoDriver.SetExcitationFreq(m_commType, ExcitationFreq);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    //read one line here, whole response comes in one string.
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    //          $iii, N, AC
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string start = StartOfURL() + m_BRIRONORNabtoDriver.
                SetExcitationFreq(m_commType, ExcitationFreq);
                // execute request
                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(start, out response, out errorMsg))
                {
                    if (response.response.responseStatus == (int)ResponseStatusEnum.OK)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + response.response.responseStatus + ".ErrorCode : " + response.response.errorCode;

                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Switches legacy report streaming according to the enum value. Only the acknowledgement
        /// line is read back.
        /// </summary>
        public bool SetLegacyReportStreaming(LegacyStreamEnum LegacyStream, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;
            if (m_commType == CommType.SERIAL)
            {
                // command RESULT format for serial requests.
                // final address, board type, command result
                // where command result is just the part of the request starting with the command name.
                // Everything after the comma.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORNabtoDriver.SetLegacyReportStreaming(m_commType, LegacyStream);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    //read one line here, whole response comes in one string.
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    //          $iii, N, AC
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string start = StartOfURL() + m_BRIRONORNabtoDriver.
                SetLegacyReportStreaming(m_commType, LegacyStream);
                // execute request
                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(start, out response, out errorMsg))
                {
                    if (response.response.responseStatus == (int)ResponseStatusEnum.OK)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + response.response.responseStatus + ".ErrorCode : " + response.response.errorCode;

                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Sets gain and offset for one sensor in a single command. Both values are sent as given,
        /// with no range check here.
        /// </summary>
        public bool SetSensorScaling(SensorEnum Sensor, int Gain, int Offset, out
string errorMsg)
        {
            errorMsg = "";
            bool success = false;
            if (m_commType == CommType.SERIAL)
            {
                // command RESULT format for serial requests.
                // final address, board type, command result
                // where command result is just the part of the request starting with the command name.
                // Everything after the comma.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORNabtoDriver.SetSensorScaling(m_commType, Sensor, Gain, Offset);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    //read one line here, whole response comes in one string.
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    //          $iii, N, AC
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string start = StartOfURL() + m_BRIRONORNabtoDriver.
                SetSensorScaling(m_commType, Sensor, Gain, Offset);
                // execute request
                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(start, out response, out errorMsg))
                {
                    if (response.response.responseStatus == (int)ResponseStatusEnum.OK)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + response.response.responseStatus + ".ErrorCode : " + response.response.errorCode;

                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Sends the temperature control mode as one byte. Which byte values are meaningful is
        /// defined by the controller, not checked here.
        /// </summary>
        public bool SetTempCntrlMode(byte TempCntrlMode, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;
            if (m_commType == CommType.SERIAL)
            {
                // command RESULT format for serial requests.
                // final address, board type, command result
                // where command result is just the part of the request starting with the command name.
                // Everything after the comma.
                string cmdString = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORNabtoDriver.SetTempCntrlMode(m_commType, TempCntrlMode);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    //read one line here, whole response comes in one string.
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    //          $iii, N, AC
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string start = StartOfURL() + m_BRIRONORNabtoDriver.
                SetTempCntrlMode(m_commType, TempCntrlMode);
                // execute request
                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(start, out response, out errorMsg))
                {
                    if (response.response.responseStatus == (int)ResponseStatusEnum.OK)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + response.response.responseStatus + ".ErrorCode : " + response.response.errorCode;

                    }
                }
            }
            return success;
        }


    }
}
