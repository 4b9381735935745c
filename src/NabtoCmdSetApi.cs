/*
 * Sends a fixed set of board commands over one of two transports chosen by the constructor: a
 * serial port or a Nabto URL request. Each command method asks m_NabtoNabtoDriver for the command
 * body and puts a prefix in front of it. Serial commands start with the final address and board
 * type. Nabto commands start with the URL from StartOfURL. The method then sends the command and
 * checks the reply. A serial reply is a single line: CheckValidSerialResponse validates it, then
 * the first three fields are dropped and the rest go to the response type. A Nabto reply is a
 * DeviceGenericCmdResp; it must have responseStatus 1 and, for the getters, an echoed cmdName that
 * matches the command. Every command method returns false with errorMsg set, or with the out
 * response left null, when any step fails.
 */
using System;
using CmdSetApi.Nabto;
using System.Collections.Generic;

namespace CmdSetApi
{
    public class NabtoCmdSetApi
    {
        /// <summary>
        /// Builds the transport-specific command text for every command; both constructors create
        /// it.
        /// </summary>
        private NabtoNabtoDriver m_NabtoNabtoDriver;

        /// <summary>
        /// Set only by the Nabto constructor, so it is null in serial mode; StartOfURL reads its
        /// PairedDeviceID.
        /// </summary>
        private  NabtoComm       m_nabtoComm;
        /// <summary>
        /// Set only by the serial constructor, so it is null in Nabto mode; only the SERIAL
        /// branches use it.
        /// </summary>
        private  SerialComm      m_serialComm;

        /// <summary>
        /// Written as the first field of every serial command and as "finalAddress" in every Nabto
        /// URL.
        /// </summary>
        private int m_finalAddress;
        /// <summary>
        /// Set only by the Nabto constructor and sent only in the URL; in serial mode it stays 0
        /// and is never used.
        /// </summary>
        private int m_sourceAddress;
        /// <summary>
        /// Set only by the serial constructor; it is the second field of every serial command and
        /// stays 0 in Nabto mode.
        /// </summary>
        private int m_boardType;
        

        /// <summary>
        /// Fixed at construction and checked first in every command method. A value other than
        /// SERIAL or NABTO makes each command method skip both branches and return false with an
        /// empty errorMsg.
        /// </summary>
        private CommType m_commType;

        /// <summary>
        /// Nabto mode: m_serialComm stays null and m_boardType stays 0, so only the NABTO branches
        /// can run.
        /// </summary>
        public NabtoCmdSetApi(int finalAddress, int sourceAddress, NabtoComm comm)
        {
            m_finalAddress = finalAddress;
            m_sourceAddress = sourceAddress;
            m_nabtoComm = comm;
            m_NabtoNabtoDriver = new NabtoNabtoDriver();
            m_commType = CommType.NABTO;
        }

        /// <summary>
        /// Serial mode: m_nabtoComm stays null and m_sourceAddress stays 0, so StartOfURL must not
        /// be reached with this instance.
        /// </summary>
        public NabtoCmdSetApi(int finalAddress, int boardType, SerialComm comm)
        {
            m_finalAddress = finalAddress;
            m_boardType = boardType;
            m_serialComm = comm;
            m_NabtoNabtoDriver = new NabtoNabtoDriver();
            m_commType = CommType.SERIAL;
        }

        String StartOfURL()
        {
            String start_of_url =
                       "nabto://" + m_nabtoComm.PairedDeviceID + "/" + "DeviceGenericCmd.json?" +
                       "json={" +
                          "\"request\"" + ":" + "{" +
                       "\"sourceAddress\"" + ":" + m_sourceAddress +
                       ", \"finalAddress\"" + ":" + m_finalAddress;

            return start_of_url;
        }
        /// <summary>
        /// Checks one serial reply line. The line must begin with "$", and after a split on commas
        /// the third field (index 2) must start with "AC". There must also be exactly numRespParams
        /// plus three fields. For example, with numRespParams 1, "$5,2,ACK,7" splits into 4 fields
        /// and passes.
        /// </summary>
        private bool CheckValidSerialResponse( string response, int numRespParams, out string errorMsg )
        {
            // Cleared first so that a passing reply leaves errorMsg empty. An empty reply has no
            // "$" at index 0 and ends in the "no $ found" message.
            errorMsg = "";

            // CHECK IF starts with $
            if (response.IndexOf('$') == 0)
            {
                // CHECK FOR ACK OR NAK
                string[] response_params = response.Split(',');

                // The length test comes first so that indexing field 2 cannot go out of range. A
                // "$" anywhere other than position 0 counts as missing.
                if (response_params.Length >= 3 &&
                    response_params[2].Trim().ToUpper().StartsWith("AC")  && 
                    response_params.Length == numRespParams + 3)
                {
                    return true;
                }
                else if (response_params.Length>=4 && response_params[2].Trim().ToUpper() == "NAK")
                {
                    // Only the fourth field is reported. For "$5,2,NAK,12,x" the message is "NAK :
                    // 12" and "x" is dropped. A NAK with just three fields falls through to the
                    // checks below.
                    errorMsg = "NAK : " + response_params[3];
                }
                else if( response_params.Length < numRespParams + 3)
                {
                    // Reached when there are too few fields and the third is neither an accepted
                    // ACK nor a NAK with a reason. For example, "$5,2,ACK" with numRespParams 1
                    // has 3 fields, not 4.
                    errorMsg = "Invalid number of response parameters";
                }
                else
                {
                    // Catches the remaining cases. These include an ACK with more fields than
                    // expected and a bare three-field NAK when numRespParams is 0. The whole reply
                    // is echoed into the message.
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
        /// Turns each character into two uppercase hex digits, so "AB" becomes "4142" and an empty
        /// string gives "". Each char is cast to a byte, and in an unchecked context a character
        /// above 0xFF keeps only its low byte. The output holds only hex digits, so commas or
        /// spaces in the input cannot add fields to a comma-separated serial command.
        /// </summary>
        public string ConvertToBytes(String input)
        {
            string output = "";

            char[] input_string_array = input.ToCharArray();

            for (int i = 0; i < input_string_array.Length; i++)
            {
                byte byte_to_add = (byte)input_string_array[i];
                // Builds the string by repeated concatenation, one new string per character.
                output = output + byte_to_add.ToString("X2");
            }
            return output;
        }

        /// <summary>
        /// Byte-array form of the same encoding with no truncation; for example, {0x0A, 0xFF} gives
        /// "0AFF".
        /// </summary>
        public string ConvertToBytes(byte[] input)
        {
            string output = "";

            foreach (byte b in input)
            {
                output = output + b.ToString("X2");
            }

            return output;
        }

        // -------------------------------------------------------------------------------

        /// <summary>
        /// ADASID-70    I want to use nabto to connect to a specific wifi network
        /// </summary>
        public bool ConnectAP(string APName, string APPassword, out string errorMsg)
        {
            // Cleared so that the return value, not errorMsg, signals the result once a branch has
            // run.
            errorMsg = "";
            bool connect_ap_status = false;

            // In serial mode both strings are hex-encoded before the driver sees them. The Nabto
            // branch below passes them to the driver unencoded.
            if (m_commType == CommType.SERIAL)
            {
                string APNameBytes = ConvertToBytes(APName);
                string APPasswordBytes = ConvertToBytes(APPassword);

                // The serial command is the final address, board type and driver text, joined by
                // ", ". For example, address 5 and board type 2 give "5, 2, " followed by the
                // driver output.
                string commandText = m_finalAddress + ", " + m_boardType + ", " + 
                    m_NabtoNabtoDriver.ConnectAP(m_commType, APNameBytes, APPasswordBytes);

                // If the write fails, errorMsg keeps the port's message and no reply is read, so a
                // later reply stays on the port for the next read.
                if (m_serialComm.WriteToPort(commandText, out errorMsg))
                {
                    // ReadLine blocks until a newline arrives. If the port has a read timeout set,
                    // a timeout gives "", which fails the check below with errorMsg.
                    string respText = m_serialComm.ReadLineFromPort();
                    // Inserts a comma after "ACK " so that a reply like "$5,2,ACK 7" splits as
                    // "$5", "2", "ACK", " 7". A reply with no space after ACK is left as it is.
                    respText = respText.Replace("ACK ", "ACK, ");

                    // No parameters are expected, so only "$…", the address field and the ACK may
                    // come back. "$5,2,ACK " (with a trailing space) becomes four fields after the
                    // Replace and is rejected.
                    if (CheckValidSerialResponse(respText, 0, out errorMsg))
                    {
                        connect_ap_status = true;
                    }
                }

                // Serial result; the Nabto branch below is not tried.
                return connect_ap_status;
            }
            else if (m_commType == CommType.NABTO)
            {
                // The AP name and password go into the URL as given, after the prefix from
                // StartOfURL.
                string connect_ap_url =
                    StartOfURL() +
                    m_NabtoNabtoDriver.ConnectAP(m_commType, APName, APPassword);

                DeviceGenericCmdResp resp;

                // On a transport failure errorMsg comes from SendCommand and resp is not
                // inspected.
                if ( m_nabtoComm.SendCommand( connect_ap_url, out resp, out errorMsg))
                {
                    // A responseStatus of 1 counts as success. Unlike the getters, this method
                    // does not check the echoed cmdName.
                    if (resp.response.responseStatus == 1)
                    {
                        connect_ap_status = true;
                    }
                    else
                    {
                        // Reports the device's status and errorCode, and the method returns false.
                        errorMsg = "CBus: responseStatus " + resp.response.responseStatus + "."
                            + "ErrorCode : " + resp.response.errorCode;
                    }
                }

                return connect_ap_status;
            }
            // Reached only when m_commType is neither SERIAL nor NABTO.
            return connect_ap_status;
        }

        /// <summary>
        /// Get the Nabto device serial number, manufacturer name and product name, 
        /// ADASID-100 As a user I want to identify nabto boards
        /// </summary>
        public bool GetBoardInfo(out GetBoardInfoResp GetBoardInfoResp, out string errorMsg)
        {
            // Stays null unless the reply passes every check, so callers must test the return
            // value before using it.
            GetBoardInfoResp = null;
            errorMsg = "";

            bool getboardinfo_status = false;

            // Serial
            if (m_commType == CommType.SERIAL)
            {
                // GetBoardInfo takes no arguments, so the command is just the address prefix plus
                // the driver text.
                string commandText = m_finalAddress + ", " + m_boardType + ", " +  m_NabtoNabtoDriver.GetBoardInfo(m_commType);

                if (m_serialComm.WriteToPort(commandText, out errorMsg))
                {
                    string respText = m_serialComm.ReadLineFromPort();
                    respText = respText.Replace("ACK ", "ACK, ");

                    // Four parameters are expected, so the reply must split into exactly seven
                    // fields.
                    if (CheckValidSerialResponse(respText, 4, out errorMsg))
                    {
                        List<string> respParams = new List<string>(respText.Split(','));
                        // Drops "$…", the address field and the ACK, leaving the four parameters.
                        // The first parameter keeps the leading space that the Replace inserted,
                        // and none of them is trimmed before the response constructor sees them.
                        respParams.RemoveRange(0, 3);

                        GetBoardInfoResp = new GetBoardInfoResp(respParams);
                        getboardinfo_status = true;
                    }
                }
            }
            // Nabto
            else if (m_commType == CommType.NABTO)
            {
                // DO NABTO
                string url =
                 StartOfURL() +
                 m_NabtoNabtoDriver.GetBoardInfo(m_commType);

                DeviceGenericCmdResp resp;

                // On a transport failure errorMsg is already set by SendCommand and the response
                // stays null.
                if (m_nabtoComm.SendCommand(url, out resp, out errorMsg))
                {
                    if (resp.response.responseStatus == 1)
                    {
                        // The device echoes the request's cmdName. A mismatch rejects the reply
                        // even when its status is 1, so a reply meant for another command is not
                        // parsed as board info.
                        if (resp.request.cmdName == "GetBoardInfo")
                        {
                            GetBoardInfoResp = new GetBoardInfoResp(resp.response.responseParameters);
                            getboardinfo_status = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + resp.request.cmdName + "does not match command response type of GetBoardInfoResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + resp.response.responseStatus + "."
                            + "ErrorCode : " + resp.response.errorCode;
                    }
                }
            }
            // False whenever any write, read check, status check or name check failed.
            return getboardinfo_status;
        }

        /// <summary>
        /// Reads the maximum CBus frequency of the board
        /// </summary>
        public bool GetCBusMaxFreq(out GetCBusMaxFreqResp GetCBusMaxFreqResp, out string errorMsg)
        {
            GetCBusMaxFreqResp = null;
            errorMsg = "";
            bool GetCBusMaxFreqResp_status = false;

            // Serial
            if (m_commType == CommType.SERIAL)
            {
                // Same serial prefix as the other commands, followed by the driver's text for this
                // query.
                string commandText = m_finalAddress + ", " + m_boardType + ", " + m_NabtoNabtoDriver.GetCBusMaxFreq(m_commType);

                if (m_serialComm.WriteToPort(commandText, out errorMsg))
                {
                    string respText = m_serialComm.ReadLineFromPort();
                    respText = respText.Replace("ACK ", "ACK, ");

                    // One parameter is expected, so a valid reply such as "$5,2,ACK,100" has
                    // exactly four fields.
                    if (CheckValidSerialResponse(respText, 1, out errorMsg))
                    {
                        List<string> respParams = new List<string>(respText.Split(','));
                        // After the first three fields are removed, the single remaining field is
                        // the frequency value passed on.
                        respParams.RemoveRange(0, 3);

                        GetCBusMaxFreqResp = new GetCBusMaxFreqResp(respParams);
                        GetCBusMaxFreqResp_status = true;
                    }
                }
            }
            // Nabto
            else if (m_commType == CommType.NABTO)
            {
                string url =
                 StartOfURL() +
                 m_NabtoNabtoDriver.GetCBusMaxFreq(m_commType);

                DeviceGenericCmdResp resp;

                // Process
                if (m_nabtoComm.SendCommand(url, out resp, out errorMsg))
                {
                    if (resp.response.responseStatus == 1)
                    {
                        // The echoed name must be exactly "GetCBusMaxFreq"; the comparison is
                        // case-sensitive.
                        if (resp.request.cmdName == "GetCBusMaxFreq")
                        {
                            GetCBusMaxFreqResp = new GetCBusMaxFreqResp(resp.response.responseParameters);
                            GetCBusMaxFreqResp_status = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + resp.request.cmdName + "does not match command response type of GetCBusMaxFreqResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + resp.response.responseStatus + "."
                            + "ErrorCode : " + resp.response.errorCode;
                    }
                }
            }

            // The response object is non-null only when this returns true.
            return GetCBusMaxFreqResp_status;
        }

        /// <summary>
        /// ADASID-52	I want to use nabto to perform an action that confirms the CBUS MIN ACK Delay (CBUS specs)
        /// </summary>
        public bool GetCBusMinAckDelay(out GetCBusMinAckDelayResp GetCBusMinAckDelayResp, out string errorMsg)
        {
            GetCBusMinAckDelayResp = null;
            errorMsg = "";
            bool getCbusMinAck_status = false;

            if (m_commType == CommType.SERIAL)
            {
                // No arguments are sent; the driver supplies the whole command body.
                string commandText = m_finalAddress + ", " + m_boardType + ", " + m_NabtoNabtoDriver.GetCBusMinAckDelay(m_commType);

                if (m_serialComm.WriteToPort(commandText, out errorMsg))
                {
                    string respText = m_serialComm.ReadLineFromPort();
                    respText = respText.Replace("ACK ", "ACK, ");

                    // Expects one parameter, the same four-field shape as GetCBusMaxFreq.
                    if (CheckValidSerialResponse(respText, 1, out errorMsg))
                    {
                        List<string> respParams = new List<string>(respText.Split(','));
                        respParams.RemoveRange(0, 3);

                        // Gets the untrimmed list left after the three header fields are removed.
                        GetCBusMinAckDelayResp = new GetCBusMinAckDelayResp(respParams);
                        getCbusMinAck_status = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string url =
                 StartOfURL() +
                 m_NabtoNabtoDriver.GetCBusMinAckDelay(m_commType);

                DeviceGenericCmdResp resp;

                // Process
                if (m_nabtoComm.SendCommand(url, out resp, out errorMsg))
                {
                    if (resp.response.responseStatus == 1)
                    {
                        // Guards against parsing a reply for another command as a delay value.
                        if (resp.request.cmdName == "GetCBusMinAckDelay")
                        {
                            GetCBusMinAckDelayResp = new GetCBusMinAckDelayResp(resp.response.responseParameters);
                            getCbusMinAck_status = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + resp.request.cmdName + "does not match command response type of GetCBusMinAckDelayResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + resp.response.responseStatus + "."
                            + "ErrorCode : " + resp.response.errorCode;
                    }
                }

            }

            // False with errorMsg set when any check fails; also false with an empty message when
            // neither branch ran.
            return getCbusMinAck_status;
        }

        /// <summary>
        /// Reads the CBus version of the board
        /// </summary>
        public bool GetCBusVer(out GetCBusVerResp GetCBusVerResp, out string errorMsg)
        {
            GetCBusVerResp = null;
            errorMsg = "";

            bool GetCBusVerResp_status = false;

            // Serial
            if (m_commType == CommType.SERIAL)
            {
                string commandText = m_finalAddress + ", " + m_boardType + ", " + m_NabtoNabtoDriver.GetCBusVer(m_commType);

                if (m_serialComm.WriteToPort(commandText, out errorMsg))
                {
                    string respText = m_serialComm.ReadLineFromPort();
                    respText = respText.Replace("ACK ", "ACK, ");

                    // Expects one parameter, so the reply must split into four fields.
                    if (CheckValidSerialResponse(respText, 1, out errorMsg))
                    {
                        List<string> respParams = new List<string>(respText.Split(','));
                        // Leaves the version field only; the response type receives it as a
                        // one-element list.
                        respParams.RemoveRange(0, 3);

                        GetCBusVerResp = new GetCBusVerResp(respParams);
                        GetCBusVerResp_status = true;
                    }
                }

            }
            // Nabto
            else if (m_commType == CommType.NABTO)
            {
                string url =
                 StartOfURL() +
                 m_NabtoNabtoDriver.GetCBusVer(m_commType);

                DeviceGenericCmdResp resp;

                // Process
                if (m_nabtoComm.SendCommand(url, out resp, out errorMsg))
                {
                    if (resp.response.responseStatus == 1)
                    {
                        // GetCBusVer
                        if (resp.request.cmdName == "GetCBusVer")
                        {
                            GetCBusVerResp = new GetCBusVerResp(resp.response.responseParameters);
                            GetCBusVerResp_status = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + resp.request.cmdName + "does not match command response type of GetCBusVerResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + resp.response.responseStatus + "."
                            + "ErrorCode : " + resp.response.errorCode;
                    }
                }

            }

            // GetCBusVerResp is null whenever this is false.
            return GetCBusVerResp_status;
        }

        /// <summary>
        /// ADASID-98    I want to identfy the Nabto ID and device name
        /// </summary>
        public bool GetNabtoDeviceID( out GetNabtoDeviceIDResp GetNabtoDeviceIDResp, out string errorMsg)
        {
            GetNabtoDeviceIDResp = null;
            errorMsg = "";

            bool GetNabtoDeviceIDResp_status = false;

            // Serial
            if (m_commType == CommType.SERIAL)
            {

                string commandText = m_finalAddress + ", " + m_boardType + ", " + m_NabtoNabtoDriver.GetNabtoDeviceID(m_commType);

                if (m_serialComm.WriteToPort(commandText, out errorMsg))
                {
                    string respText = m_serialComm.ReadLineFromPort();
                    respText = respText.Replace("ACK ", "ACK, ");

                    // Two parameters are expected, so the reply must split into exactly five
                    // fields.
                    if (CheckValidSerialResponse(respText, 2, out errorMsg))
                    {
                        List<string> respParams = new List<string>(respText.Split(','));
                        // The two remaining fields are passed in reply order to the response
                        // constructor.
                        respParams.RemoveRange(0, 3);

                        GetNabtoDeviceIDResp = new GetNabtoDeviceIDResp(respParams);
                        GetNabtoDeviceIDResp_status = true; 
                    }
                }
            }
            // Nabto
            else if (m_commType == CommType.NABTO)
            {
                // DO NABTO
                string url =
                 StartOfURL() +
                 m_NabtoNabtoDriver.GetNabtoDeviceID(m_commType);

                DeviceGenericCmdResp resp;

                if (m_nabtoComm.SendCommand(url, out resp, out errorMsg))
                {
                    if (resp.response.responseStatus == 1)
                    {
                        //GetNabtoDeviceID
                        if (resp.request.cmdName == "GetNabtoDeviceID")
                        {
                            GetNabtoDeviceIDResp = new GetNabtoDeviceIDResp(resp.response.responseParameters);
                            GetNabtoDeviceIDResp_status = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + resp.request.cmdName + "does not match command response type of GetNabtoDeviceIDResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + resp.response.responseStatus + "."
                            + "ErrorCode : " + resp.response.errorCode;
                    }
                }

            }

            // The result and the out object are set together, only in the two success paths.
            return GetNabtoDeviceIDResp_status;
        }

        /// <summary>
        /// ADASID-48	I want to use nabto to perform an cmdSet action that confirms the existing Network IP settings
        /// </summary>
        public bool GetNetworkIP( out GetNetworkIPResp GetNetworkIPResp, out string errorMsg)
        {
            GetNetworkIPResp = null;
            errorMsg = "";
            // flag indicating if process was successfull.
            bool GetNetworkIPResp_status = false;

            
            // Only the SERIAL and NABTO values lead to a request; any other value returns false at
            // once.
            if (m_commType == CommType.SERIAL)
            {

                string commandText = m_finalAddress + ", " + m_boardType + ", " + m_NabtoNabtoDriver.GetNetworkIP(m_commType);

                if( m_serialComm.WriteToPort(commandText, out errorMsg))
                {
                    string respText = m_serialComm.ReadLineFromPort();
                    respText = respText.Replace("ACK ", "ACK, ");

                    // Four parameters are expected, so seven fields in total.
                    if (CheckValidSerialResponse(respText, 4, out errorMsg))
                    {
                        List<string> respParams = new List<string>(respText.Split(','));
                        // Removes the header fields and passes the four network values as they
                        // came, without trimming.
                        respParams.RemoveRange(0, 3);

                        GetNetworkIPResp = new GetNetworkIPResp(respParams);
                        GetNetworkIPResp_status = true;
                    }
                }
            }
            // Nabto
            else if (m_commType == CommType.NABTO)
            {
                // DO NABTO
                string url =
                 StartOfURL() +
                 m_NabtoNabtoDriver.GetNetworkIP(m_commType);

                DeviceGenericCmdResp resp;

                if (m_nabtoComm.SendCommand(url, out resp, out errorMsg))
                {
                    if (resp.response.responseStatus == 1)
                    {
                        //GetNetworkIP
                        if (resp.request.cmdName == "GetNetworkIP")
                        {
                            GetNetworkIPResp = new GetNetworkIPResp(resp.response.responseParameters);
                            GetNetworkIPResp_status = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + resp.request.cmdName + "does not match command response type of GetNetworkIPResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + resp.response.responseStatus + "."
                            + "ErrorCode : " + resp.response.errorCode;
                    }
                }
            }

            // False whenever errorMsg was set by the port, the transport or the checks.
            return GetNetworkIPResp_status;
        }

        /// <summary>
        /// ADASID-54	I want to use nabto to perform an cmdSet action that confirms the RESPONSE value of the board (CBUS specs)
        /// </summary>
        public bool GetStatus(out GetStatusResp GetStatusResp, out string errorMsg)
        {
            GetStatusResp = null;
            errorMsg = "";

            bool GetStatusResp_status = false;

            // Serial
            if (m_commType == CommType.SERIAL)
            {
                string commandText = m_finalAddress + ", " + m_boardType + ", " + m_NabtoNabtoDriver.GetStatus(m_commType);

                if (m_serialComm.WriteToPort(commandText, out errorMsg))
                {
                    string respText = m_serialComm.ReadLineFromPort();
                    respText = respText.Replace("ACK ", "ACK, ");

                    // Two parameters are expected, so the reply must split into exactly five
                    // fields.
                    if (CheckValidSerialResponse(respText, 2, out errorMsg))
                    {
                        List<string> respParams = new List<string>(respText.Split(','));
                        // Leaves the two status values for GetStatusResp.
                        respParams.RemoveRange(0, 3);

                        GetStatusResp = new GetStatusResp(respParams);
                        GetStatusResp_status = true;
                    }
                }
            }
            // Nabto
            else if (m_commType == CommType.NABTO)
            {
                string url =
                 StartOfURL() +
                 m_NabtoNabtoDriver.GetStatus(m_commType);

                DeviceGenericCmdResp resp;

                if (m_nabtoComm.SendCommand(url, out resp, out errorMsg))
                {
                    if (resp.response.responseStatus == 1)
                    {
                        //GetStatus
                        if (resp.request.cmdName == "GetStatus")
                        {
                            GetStatusResp = new GetStatusResp(resp.response.responseParameters);
                            GetStatusResp_status = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + resp.request.cmdName + "does not match command response type of GetStatusResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + resp.response.responseStatus + "."
                            + "ErrorCode : " + resp.response.errorCode;
                    }
                }

            }

            // True only when GetStatusResp was built.
            return GetStatusResp_status;
        }

        /// <summary>
        /// ADASID-14	As a user, I want the nabto_device_id attribute value to be changeable anytime via over-IP connection
        /// </summary>
        public bool SetNabtoDeviceID(string NabtoID, string NabtoDeviceName, out string errorMsg)
        {
            errorMsg = "";
            bool setnabtodeviceid_status = false;


            if (m_commType == CommType.SERIAL)
            {
                // Both strings are hex-encoded, so commas inside the ID or name cannot split the
                // serial command.
                string NabtoIDBytes = ConvertToBytes(NabtoID);
                string NabtoNameBytes = ConvertToBytes(NabtoDeviceName);

                string commandText = m_finalAddress + ", " + m_boardType + ", " + m_NabtoNabtoDriver.SetNabtoDeviceID(m_commType, NabtoIDBytes, NabtoNameBytes);

                if (m_serialComm.WriteToPort(commandText, out errorMsg))
                {
                    string respText = m_serialComm.ReadLineFromPort();
                    respText = respText.Replace("ACK ", "ACK, ");

                    // A set command expects no parameters, only the three header fields.
                    if(CheckValidSerialResponse(respText, 0, out errorMsg))
                    {
                        setnabtodeviceid_status = true;
                    }
                }

                // Serial result; the Nabto branch is not tried.
                return setnabtodeviceid_status;
            }
            else if (m_commType == CommType.NABTO)
            {
                // Unlike the serial branch, the ID and name reach the driver unencoded and are
                // appended to the URL prefix.
                string setnabtodeviceid_url =
                                        StartOfURL() +
                                        m_NabtoNabtoDriver.SetNabtoDeviceID(m_commType, NabtoID, NabtoDeviceName);

                DeviceGenericCmdResp resp;

                if(m_nabtoComm.SendCommand(setnabtodeviceid_url, out resp, out errorMsg))
                {
                    // Status 1 is enough here; the echoed cmdName is not compared.
                    if (resp.response.responseStatus == 1)
                    {
                        setnabtodeviceid_status = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + resp.response.responseStatus + "."
                           + "ErrorCode : " + resp.response.errorCode;
                    }
                }

                return setnabtodeviceid_status;
            }

            // Reached only when m_commType matches neither branch.
            return setnabtodeviceid_status;
        }

        /// <summary>
        /// ADASID-44	I want to use nabto to perform an action that sets the board in static mode
        /// ADASID-36 As a user, I want the cmdSet IP address / network settings value mode to be changeable anytime via over-IP connection
        /// ADASID-34 As a user, I want the cmdSet IP address / network settings value mode to be changeable anytime via serial
        /// ADASID-42 I want to use nabto to perform an action that sets the board in dynamic mode
        /// </summary>
        public bool SetNetworkIP( IPModeEnum IPMode, string IPAddress, string NetworkMask, string NetworkGateway, out string errorMsg)
        {
            errorMsg = "";
            bool setnetworkip_status = false;

            if (m_commType == CommType.SERIAL)
            {
                string IPAddressBytes = ConvertToBytes(IPAddress);
                string NetworkMaskBytes = ConvertToBytes(NetworkMask);
                string NetworkGatewayBytes = ConvertToBytes(NetworkGateway);

                string commandText = m_finalAddress + ", " + m_boardType + ", " +
                    m_NabtoNabtoDriver.SetNetworkIP(
                        m_commType, IPMode, IPAddressBytes, NetworkMaskBytes, NetworkGatewayBytes );

                if ( m_serialComm.WriteToPort(commandText, out errorMsg))
                {
                    string respText = m_serialComm.ReadLineFromPort();
                    respText = respText.Replace("ACK ", "ACK, ");
                    // Success needs an ACK with no parameters. A NAK sets errorMsg to "NAK : "
                    // followed by its fourth field.
                    if(CheckValidSerialResponse(respText, 0, out errorMsg))
                    {
                        setnetworkip_status = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                // The Nabto branch passes the same mode and the three address strings unencoded.
                string url =
                   StartOfURL() +
                   m_NabtoNabtoDriver.SetNetworkIP(
                       m_commType, IPMode, IPAddress, NetworkMask, NetworkGateway);

                DeviceGenericCmdResp resp;

                if (m_nabtoComm.SendCommand(url, out resp, out errorMsg))
                {
                    // Only status 1 counts as applied; any other status is reported with its
                    // errorCode.
                    if (resp.response.responseStatus == 1)
                    {
                        setnetworkip_status = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + resp.response.responseStatus + "."
                           + "ErrorCode : " + resp.response.errorCode;
                    }
                }
            }

            // Shared return for both branches; false with an empty errorMsg when neither branch
            // ran.
            return setnetworkip_status;
        }

    }       // END
}
