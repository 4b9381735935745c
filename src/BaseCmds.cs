using CmdSetApi;
using CmdSetApi.BaseCmds;
using System;
using System.Collections.Generic;

namespace CmdSetApi
{
    public class BaseCmdsCmdSetApi
    {
        private BaseCmdsNabtoDriver m_BaseCmdsNabtoDriver;
        private NabtoComm m_nabtoComm;
        private SerialComm m_serialComm;
        /// <summary>
        /// The serial constructor sets m_boardType and the Nabto constructor sets m_sourceAddress.
        /// Neither sets both, so the unset one keeps the int default of 0.
        /// </summary>
        private int m_finalAddress;
        private int m_sourceAddress;
        private int m_boardType;
        /// <summary>
        /// Every command branches on this value. Only SERIAL and NABTO are handled, so any other
        /// value makes a command return false with an empty errorMsg.
        /// </summary>
        private CommType m_commType;

        /// <summary>
        /// Constructor for the the BaseCmds CmdSetApi class. 
        /// The final address, source address, and ngtb comm must be all provided.
        /// </summary>
        /// <param name="finalAddress">Final address of the Spare Circuit</param>
        /// <param name="sourceAddress">Source Address of the BRIRONORFrontPanel where the commands are originating from.</param>
        /// <param name="comm">Nabto communication paramters</param>
        public BaseCmdsCmdSetApi(int finalAddress, int sourceAddress, NabtoComm comm)
        {
            m_finalAddress = finalAddress;
            m_sourceAddress = sourceAddress;
            m_nabtoComm = comm;
            m_BaseCmdsNabtoDriver = new BaseCmdsNabtoDriver();
            m_commType = CommType.NABTO;
        }

        /// <summary>
        /// Constructor for the the BaseCmds CmdSetApi class. 
        /// The final address, board type, and serial port thorugh which the Base Command Set Driver will be communicating must be provided.
        /// </summary>
        /// <param name="finalAddress">Final address of the target</param>
        /// <param name="boardType">Board type of the target</param>
        /// <param name="comm">The SerialCommPort object through which commands will be communicated from the class.</param>
        public BaseCmdsCmdSetApi(int finalAddress, int boardType, SerialComm comm)
        {
            m_finalAddress = finalAddress;
            m_boardType = boardType;
            m_serialComm = comm;
            m_BaseCmdsNabtoDriver = new BaseCmdsNabtoDriver();
            m_commType = CommType.SERIAL;
        }

        /// <summary>
        /// Builds the start of the URL string for a Get command.
        /// </summary>
        /// <returns>The first part/front of the URL string to execute a get command</returns>
        private string StartOfURL()
        {
            // Only valid for the Nabto constructor. In serial mode m_nabtoComm is null, so calling
            // this throws. The JSON object is left open here, and the driver's command fragment
            // has to supply the remaining fields and the closing braces.
            string startofurl = "nabto://" + m_nabtoComm.PairedDeviceID + "/DeviceGenericCmd.json?";
            // sourceAddress is only set by the Nabto constructor. The serial constructor never
            // sets it, so it stays 0 in that mode. The serial path never uses it.
            startofurl += "json={\"request\":{\"sourceAddress\":" + m_sourceAddress.ToString();
            startofurl += ", \"finalAddress\":" + m_finalAddress.ToString();
            return startofurl;
        }

        /// <summary>
        /// This function checks that the response string is valid. NAK responses, no response messages, 
        /// and ACKs with different amounts of response parameters than expected are flagged as errors.
        /// </summary>
        /// <param name="response">Response to be checked.</param>
        /// <param name="numRespParams">Number of Response Parameters expected for the GetCommand</param>
        /// <param name="errorMsg">OUT parameter of the error message that is returned if there is a problem with the response or if one is not received.</param>
        /// <returns>True if the Response is deemed valid, False if the response matches a previously defined error with its accompanying error message.</returns>
        private bool CheckValidSerialResponse(string response, int numRespParams, out string errorMsg)
        {
            errorMsg = "";
            // The '$' must be the first character. A '$' further in, or a leading space or stray
            // byte, falls into the "no $ found" branch. A null response throws here instead of
            // returning false.
            if (response.IndexOf('$') == 0)
            {
                string[] tokens = response.Split(',');
                // An ACK is accepted only if the third token starts with "AC" and the token count
                // is exactly numRespParams + 3, i.e. '$', the two header tokens and one token per
                // response parameter. For example, GetBoardInfo expects 5 parameters, so the split
                // line must have exactly 8 tokens. A line with more tokens than that fails here
                // and drops to the "Serial Response Error" branch.
                if ((tokens.Length >= 3) && (tokens[2].Trim().ToUpper().StartsWith("AC")) && tokens.Length == (numRespParams + 3))// ACK (numRespParams response params)
                {
                    return true;
                }
                else if ((tokens.Length >= 4) && (tokens[2].Trim().ToUpper() == "NAK")) // NAK
                {
                    errorMsg = "NAK : " + tokens[3];
                }
                else if (tokens.Length < (numRespParams + 3)) // We didnt get enough response parameters
                {
                    errorMsg = "Invalid number of response parameters";
                }
                else // Random error
                {
                    errorMsg = "Serial Response Error : " + response;
                }
            }
            else // no $ detected in response string
            {
                errorMsg = "Invalid response, no $ found.";
            }

            return false;
        }

        /// <summary>
        /// Converts string input to bytes. Useful wrapper to pass string as byte array. Useful for JSON DeviceGenericCmd input functionality that
        /// takes the input binary data with no format or length limitations. 
        /// </summary>
        /// <param name="input">string image for the upload image to be converted to bytes.</param>
        /// <returns>Converted Bytes in a single string format to be appended to a nabto command when converting it for Japkit.</returns>
        public string ConvertToBytes(string input)
        {
            string bytes = "";
            
            // Each char is cast to a byte, which keeps only its low 8 bits. For example, 'A'
            // (0x41) becomes "41", but a char above 0xFF loses its high byte. The output is always
            // two hex digits per input char, so "AB" gives "4142". Empty input returns an empty
            // string; null input throws.
            foreach (Byte element in input)
            {
                // Appending with string concatenation copies the whole string on every iteration,
                // so the cost grows quadratically with input length.
                bytes += element.ToString("X2");
            }

            return bytes;
        }

        /// <summary>
        /// Wrapper function to convert a string to bytes to be compatible with the Japkit syntax.
        /// </summary>
        /// <param name="input">Byte array input to be changed to string format.</param>
        /// <returns>Converted Bytes in a single string format to be appended to a nabto command when converting it for Japkit.</returns>
        public string ConvertToBytes(byte[] input)
        {
            string bytes = "";

            // Produces two uppercase hex digits per byte, in array order. For example, {0x0A,
            // 0xFF} gives "0AFF". An empty array returns an empty string.
            foreach (Byte element in input)
            {
                bytes += element.ToString("X2");
            }

            return bytes;
        }

        /// <summary>
        /// Step1- Initiates a download by sending the target board info about the image offering the target a chance to accept the download.
        /// </summary>
        /// <param name="GetBoardInfoResp">OUT Parameter with fields serial number, device type and CBus Protocol Version</param>
        /// <param name="errorMsg">OUT Parameter with an error message when there is a failure.</param>
        /// <returns>true on success. Fails if a target board does not meet the criteria to accept a download or there was a failure in sending the repsonse.</returns>
        public bool GetBoardInfo(out GetBoardInfoResp GetBoardInfoResp, out string errorMsg)
        {
            GetBoardInfoResp = null;
            errorMsg = "";
            bool success = false;

            if (m_commType == CommType.SERIAL) // SERIAL
            {
                //$<finalAddress><,<boardType>>,<seqId>, GBI
                string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BaseCmdsNabtoDriver.GetBoardInfo(m_commType);

                // On a write failure errorMsg is filled by WriteToPort and no read is attempted,
                // so a stale reply is not consumed for this command.
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    // ReadLine blocks until a newline arrives or the port's read timeout expires.
                    // A timeout gives "", so the method returns false with errorMsg.
                    string resp = m_serialComm.ReadLineFromPort();
                    // Splitting on ',' only works if "ACK" is followed by a comma. A reply written
                    // as "ACK value" would otherwise merge the ACK and the first parameter into
                    // one token. That would make the token count one short, and the parameter list
                    // would start at the wrong place. Only the first space after ACK matters;
                    // spaces inside later values are left alone.
                    resp = resp.Replace("ACK ", "ACK, ");

                    if (CheckValidSerialResponse(resp, 5, out errorMsg))
                    {
                        List<string> values = new List<string>(resp.Split(','));
                        // Removes the three header tokens ('$', header, ACK), leaving exactly the
                        // 5 response values in device order. The exact count was already checked
                        // above, so the list length is guaranteed.
                        values.RemoveRange(0, 3);
                        GetBoardInfoResp = new GetBoardInfoResp(values);
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO) //NABTO
            {
                //{"request":{"finalAddress:4,"sourceAddress":0,"dataLength":1,"data":[65],"cmdSet":2,"cmdNumber":0}}
                string json = StartOfURL() + m_BaseCmdsNabtoDriver.GetBoardInfo(m_commType);

                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(json, out response, out errorMsg))
                {
                    // A status of 1 is the only one treated as success. Any other value is
                    // reported along with the device's errorCode.
                    if (response.response.responseStatus == 1)
                    {
                        // Guards against a reply belonging to a different command. The name
                        // checked here is the one echoed back in the response's request section.
                        if(response.request.cmdName == "GetBoardInfo")
                        {
                            // The parameter list is passed as-is to the response type's
                            // constructor, which is responsible for the count and order of the
                            // values.
                            GetBoardInfoResp = new GetBoardInfoResp(response.response.responseParameters);
                            success = true; 
                        }
                        else
                        {
                            errorMsg = "CmdName " + response.request.cmdName + "does not match command response type of GetBoardInfoResp.";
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
        /// Requests the maximum clock frequency for the target CBUS Controller
        /// </summary>
        /// <param name="GetCBusMaxFreqResp">OUT Parameter with field speed with the allowable clock freq for the CBus controller</param>
        /// <param name="errorMsg">OUT Parameter with an error message when there is a failure.</param>
        /// <returns>true on success. Fails if there was a failure in sending the repsonse.</returns>
        public bool GetCBusMaxFreq(out GetCBusMaxFreqResp GetCBusMaxFreqResp, out string errorMsg)
        {
            GetCBusMaxFreqResp = null;
            errorMsg = "";
            bool success = false;

            if (m_commType == CommType.SERIAL) // SERIAL
            {
                //$<finalAddress><,<boardType>>,<seqId>, GBI
                string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BaseCmdsNabtoDriver.GetCBusMaxFreq(m_commType);

                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");

                    // One response parameter is expected, so a valid reply line splits into
                    // exactly 4 tokens.
                    if (CheckValidSerialResponse(resp, 1, out errorMsg))
                    {
                        List<string> values = new List<string>(resp.Split(','));
                        values.RemoveRange(0, 3);
                        GetCBusMaxFreqResp = new GetCBusMaxFreqResp(values);
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO) //NABTO
            {
                //{"request":{"finalAddress:4,"sourceAddress":0,"dataLength":1,"data":[65],"cmdSet":2,"cmdNumber":0}}
                string json = StartOfURL() + m_BaseCmdsNabtoDriver.GetCBusMaxFreq(m_commType);

                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(json, out response, out errorMsg))
                {
                    if (response.response.responseStatus == 1)
                    {
                        if (response.request.cmdName == "GetCBusMaxFreq")
                        {
                            GetCBusMaxFreqResp = new GetCBusMaxFreqResp(response.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + response.request.cmdName + "does not match command response type of GetCBusMaxFreqResp.";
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
        /// Request the SPARE CBus Device to return what its minimum acknowledge delay value is.
        /// </summary>
        /// <param name="GetCBusMinAckDelayResp">OUT Parameter with field speed with the minimum acknowledge delay value the CBus device needs.</param>
        /// <param name="errorMsg">OUT Parameter with an error message when there is a failure.</param>
        /// <returns>true on success. Fails if there was a failure in sending the repsonse.</returns>
        public bool GetCBusMinAckDelay(out GetCBusMinAckDelayResp GetCBusMinAckDelayResp, out string errorMsg)
        {
            GetCBusMinAckDelayResp = null;
            errorMsg = "";
            bool success = false;

            if (m_commType == CommType.SERIAL) // SERIAL
            {
                //$<finalAddress><,<boardType>>,<seqId>, GBI
                string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BaseCmdsNabtoDriver.GetCBusMinAckDelay(m_commType);

                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");

                    // One response parameter is expected here as well, so the reply must split
                    // into exactly 4 tokens.
                    if (CheckValidSerialResponse(resp, 1, out errorMsg))
                    {
                        List<string> values = new List<string>(resp.Split(','));
                        values.RemoveRange(0, 3);
                        GetCBusMinAckDelayResp = new GetCBusMinAckDelayResp(values);
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO) //NABTO
            {
                //{"request":{"finalAddress:4,"sourceAddress":0,"dataLength":1,"data":[65],"cmdSet":2,"cmdNumber":0}}
                string json = StartOfURL() + m_BaseCmdsNabtoDriver.GetCBusMinAckDelay(m_commType);

                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(json, out response, out errorMsg))
                {
                    if (response.response.responseStatus == 1)
                    {
                        if (response.request.cmdName == "GetCBusMinAckDelay")
                        {
                            GetCBusMinAckDelayResp = new GetCBusMinAckDelayResp(response.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + response.request.cmdName + "does not match command response type of GetCBusMinAckDelayResp.";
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
        /// This function is a request to the target CBus Device for the CBus Firmware Protocol Version
        /// </summary>
        /// <param name="GetCBusVerResp">OUT Parameter with field version with the CBus Firmware Protocol Version currently running on the target. 
        /// Version isn't just a major and minor numbering scheme. Also includes encoding for beta revs and such</param>
        /// <param name="errorMsg">OUT Parameter with an error message when there is a failure.</param>
        /// <returns>true on success. Fails if there was a failure in sending the repsonse.</returns>
        public bool GetCBusVer(out GetCBusVerResp GetCBusVerResp, out string errorMsg)
        {
            GetCBusVerResp = null;
            errorMsg = "";
            bool success = false;

            if (m_commType == CommType.SERIAL) // SERIAL
            {
                //$<finalAddress><,<boardType>>,<seqId>, GBI
                string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BaseCmdsNabtoDriver.GetCBusVer(m_commType);

                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");

                    // One response parameter is expected, so the reply must split into exactly 4
                    // tokens.
                    if (CheckValidSerialResponse(resp, 1, out errorMsg))
                    {
                        List<string> values = new List<string>(resp.Split(','));
                        values.RemoveRange(0, 3);
                        GetCBusVerResp = new GetCBusVerResp(values);
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO) //NABTO
            {
                //{"request":{"finalAddress:4,"sourceAddress":0,"dataLength":1,"data":[65],"cmdSet":2,"cmdNumber":0}}
                string json = StartOfURL() + m_BaseCmdsNabtoDriver.GetCBusVer(m_commType);

                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(json, out response, out errorMsg))
                {
                    if (response.response.responseStatus == 1)
                    {
                        if (response.request.cmdName == "GetCBusVer")
                        {
                            GetCBusVerResp = new GetCBusVerResp(response.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + response.request.cmdName + "does not match command response type of GetCBusVerResp.";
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
        /// Sends the reset command to the target where the boot type such as normal boot or idle boot is included in the message. 
        /// This is a dangerous command as it will reset any CPU that receives it.
        /// </summary>
        /// <param name="BootType">Byte value of 0 for Normal Boot, 1 for Idle Boot.</param>
        /// <param name="errorMsg">OUT Parameter with an error message when there is a failure.</param>
        /// <returns>true means an ACK was received from the target. Not true means an error was sent or a response was never received.</returns>
        public bool ResetCPU(BootTypeEnum BootType, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;

            if (m_commType == CommType.SERIAL) // SERIAL
            {
                //$<finalAddress><,<boardType>>,<seqId>, GBI
                string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BaseCmdsNabtoDriver.ResetCPU(m_commType, BootType);

                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");

                    // A reset expects a bare ACK with zero parameters, so exactly 3 tokens. Any
                    // extra token counts as a failure, even if the device did acknowledge.
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO) //NABTO
            {
                //{"request":{"finalAddress:4,"sourceAddress":0,"dataLength":1,"data":[65],"cmdSet":2,"cmdNumber":0}}
                string json = StartOfURL() + m_BaseCmdsNabtoDriver.ResetCPU(m_commType, BootType);

                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(json, out response, out errorMsg))
                {
                    // Unlike the Get commands, the echoed cmdName is not checked, so any reply
                    // with status 1 counts as an acknowledgement of the reset.
                    if (response.response.responseStatus == 1)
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


    /////////////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// BRIRONORFrontPanel CmdSetApi
    /// 
    /// Updated On: 08-14-2018
    /// Created On: 08-14-2018
    /// </summary>
    /////////////////////////////////////////////////////////////////////////////////////////
    public class BRIRONORFrontPanelCmdSetApi
    {
        private BRIRONORFrontPanel.BRIRONORFrontPanelNabtoDriver m_BRIRONORFrontPanelNabtoDriver;
        private NabtoComm m_nabtoComm;
        private SerialComm m_serialComm;
        /// <summary>
        /// This class mirrors the base command class, but with its own comm type enum from the
        /// BRIRONORFrontPanel namespace, so the two enums cannot be mixed.
        /// </summary>
        private int m_finalAddress;
        private int m_sourceAddress;
        private int m_boardType;
        private BRIRONORFrontPanel.CommType m_commType;

        /// <summary>
        /// Constructor for the the BRIRONORFrontPanel CmdSetApi class. 
        /// The final address, source address, and ngtb comm must be all provided.
        /// </summary>
        /// <param name="finalAddress">Final address of the Spare Circuit</param>
        /// <param name="sourceAddress">Source Address of the BRIRONORFrontPanel where the commands are originating from.</param>
        /// <param name="comm">Nabto communication paramters</param>
        public BRIRONORFrontPanelCmdSetApi(int finalAddress, int sourceAddress, NabtoComm comm)
        {
            m_finalAddress = finalAddress;
            m_sourceAddress = sourceAddress;
            m_nabtoComm = comm;
            m_BRIRONORFrontPanelNabtoDriver = new BRIRONORFrontPanel.BRIRONORFrontPanelNabtoDriver();
            m_commType = BRIRONORFrontPanel.CommType.NABTO;
        }

        /// <summary>
        /// Constructor for the the BRIRONORFrontPanel CmdSetApi class. 
        /// The final address, board type, and serial port thorugh which the BRIRONORFrontPanel Command Set Driver will be communicating must be provided.
        /// </summary>
        /// <param name="finalAddress">Final address of the target</param>
        /// <param name="boardType">Board type of the target</param>
        /// <param name="comm">The SerialCommPort object through which commands will be communicated from the class.</param>
        public BRIRONORFrontPanelCmdSetApi(int finalAddress, int boardType, SerialComm comm)
        {
            m_finalAddress = finalAddress;
            m_boardType = boardType;
            m_serialComm = comm;
            m_BRIRONORFrontPanelNabtoDriver = new BRIRONORFrontPanel.BRIRONORFrontPanelNabtoDriver();
            m_commType = BRIRONORFrontPanel.CommType.SERIAL;
        }

        /// <summary>
        /// Builds the start of the URL string for a Get command.
        /// </summary>
        /// <returns>The first part/front of the URL string to execute a get command</returns>
        private string StartOfURL()
        {
            string startofurl = "nabto://" + m_nabtoComm.PairedDeviceID + "/DeviceGenericCmd.json?";
            startofurl += "json={\"request\":{\"sourceAddress\":" + m_sourceAddress.ToString();
            startofurl += ", \"finalAddress\":" + m_finalAddress.ToString();
            return startofurl;
        }

        /// <summary>
        /// This function checks that the response string is valid. NAK responses, no response messages, 
        /// and ACKs with different amounts of response parameters than expected are flagged as errors.
        /// </summary>
        /// <param name="response">Response to be checked.</param>
        /// <param name="numRespParams">Number of Response Parameters expected for the GetCommand</param>
        /// <param name="errorMsg">OUT parameter of the error message that is returned if there is a problem with the response or if one is not received.</param>
        /// <returns>True if the Response is deemed valid, False if the response matches a previously defined error with its accompanying error message.</returns>
        private bool CheckValidSerialResponse(string response, int numRespParams, out string errorMsg)
        {
            errorMsg = "";
            // Same response rules as the base command class. A reply only counts as valid when it
            // starts with '$' and has exactly numRespParams + 3 tokens.
            if (response.IndexOf('$') == 0)
            {
                string[] tokens = response.Split(',');
                // An ACK must carry exactly numRespParams values after the three header tokens.
                // For example, GetStatus expects 6 values, which is 9 tokens in total.
                if ((tokens.Length >= 3) && (tokens[2].Trim().ToUpper().StartsWith("AC")) && tokens.Length == (numRespParams + 3))// ACK (numRespParams response params)
                {
                    return true;
                }
                else if ((tokens.Length >= 4) && (tokens[2].Trim().ToUpper() == "NAK")) // NAK
                {
                    errorMsg = "NAK : " + tokens[3];
                }
                else if (tokens.Length < (numRespParams + 3)) // We didnt get enough response parameters
                {
                    errorMsg = "Invalid number of response parameters";
                }
                else // Random error
                {
                    errorMsg = "Serial Response Error : " + response;
                }
            }
            else // no $ detected in response string
            {
                errorMsg = "Invalid response, no $ found.";
            }

            return false;
        }

        /// <summary>
        /// Converts string input to bytes. Useful wrapper to pass string as byte array. Useful for JSON DeviceGenericCmd input functionality that
        /// takes the input binary data with no format or length limitations. 
        /// </summary>
        /// <param name="input">string image for the upload image to be converted to bytes.</param>
        /// <returns>Converted Bytes in a single string format to be appended to a nabto command when converting it for Japkit.</returns>
        public string ConvertToBytes(string input)
        {
            string bytes = "";
            
            // Each char is cast to one byte and written as two hex digits, so characters above
            // 0xFF lose their high byte.
            foreach (Byte element in input)
            {
                bytes += element.ToString("X2");
            }

            return bytes;
        }

        /// <summary>
        /// Wrapper function to convert a string to bytes to be compatible with the Japkit syntax.
        /// </summary>
        /// <param name="input">Byte array input to be changed to string format.</param>
        /// <returns>Converted Bytes in a single string format to be appended to a nabto command when converting it for Japkit.</returns>
        public string ConvertToBytes(byte[] input)
        {
            string bytes = "";

            foreach (Byte element in input)
            {
                bytes += element.ToString("X2");
            }

            return bytes;
        }

        /// <summary>
        /// Refreshes all the monitored items.
        /// </summary>
        /// <param name="GetStatusResp">OUT Parameter with fields LocalLoadActuationValue, RemoteLoadActuationValue,PVSelect, P8DacMv, P9DacMv, CoolControlPwmDutyCyclePercent, HeatControlPwmDutyCyclePercen</param>
        /// <param name="errorMsg">OUT Parameter with an error message when there is a failure.</param>
        /// <returns>true on success. Fails if a target board does not meet the criteria to accept a download or there was a failure in sending the repsonse.</returns>
        public bool GetStatus(out BRIRONORFrontPanel.GetStatusResp GetStatusResp, out string errorMsg)
        {
            GetStatusResp = null;
            errorMsg = "";
            bool success = false;

            if (m_commType == BRIRONORFrontPanel.CommType.SERIAL) // SERIAL
            {
                //$<finalAddress><,<boardType>>,<seqId>, GBI
                string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORFrontPanelNabtoDriver.GetStatus(m_commType);

                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");

                    // Six status values are expected, so the split reply must have exactly 9
                    // tokens.
                    if (CheckValidSerialResponse(resp, 6, out errorMsg))
                    {
                        List<string> values = new List<string>(resp.Split(','));
                        // Drops the '$', the header and ACK tokens, leaving the six status values
                        // in device order for GetStatusResp.
                        values.RemoveRange(0, 3);
                        GetStatusResp = new BRIRONORFrontPanel.GetStatusResp(values);
                        success = true;
                    }
                }
            }
            else if (m_commType == BRIRONORFrontPanel.CommType.NABTO) //NABTO
            {
                //{"request":{"finalAddress:4,"sourceAddress":0,"dataLength":1,"data":[65],"cmdSet":2,"cmdNumber":0}}
                string json = StartOfURL() + m_BRIRONORFrontPanelNabtoDriver.GetStatus(m_commType);

                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(json, out response, out errorMsg))
                {
                    if (response.response.responseStatus == 1)
                    {
                        // A reply whose echoed command name differs is rejected, even if its
                        // status is 1.
                        if (response.request.cmdName == "GetStatus")
                        {
                            GetStatusResp = new BRIRONORFrontPanel.GetStatusResp(response.response.responseParameters);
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
        /// Sets the Analog Output Voltage Levels for PIN8 and PIN9.
        /// </summary>
        /// <param name="DacP8mV">Set Pin8 Output Voltage as an integer.</param>
        /// <param name="DacP9mV">Set Pin9 Output Voltage as an integer.</param>
        /// <param name="errorMsg">OUT Parameter with an error message when there is a failure.</param>
        /// <returns>true means an ACK was received from the target. Not true means an error was sent or a response was never received.</returns>
        public bool SetDacOutputVoltage(UInt16 DacP8mV, UInt16 DacP9mV, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;

            if (m_commType == BRIRONORFrontPanel.CommType.SERIAL) // SERIAL
            {
                //$<finalAddress><,<boardType>>,<seqId>, GBI
                string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORFrontPanelNabtoDriver.SetDacOutputVoltage(m_commType, DacP8mV, DacP9mV);

                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");

                    // A set command expects a bare ACK with no parameters, so exactly 3 tokens.
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == BRIRONORFrontPanel.CommType.NABTO) //NABTO
            {
                //{"request":{"finalAddress:4,"sourceAddress":0,"dataLength":1,"data":[65],"cmdSet":2,"cmdNumber":0}}
                string json = StartOfURL() + m_BRIRONORFrontPanelNabtoDriver.SetDacOutputVoltage(m_commType, DacP8mV, DacP9mV);

                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(json, out response, out errorMsg))
                {
                    if (response.response.responseStatus == 1)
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
        /// Changes the cover control mechanism so that the switch overrides any remote switch actions. The local load actuation value
        /// will be set as well in case the switch is brought to a middle position.
        /// </summary>
        /// <param name="LocalButtonPress">Enum value where OPEN = 0 and CLOSE = 1</param>
        /// <param name="LoadActuationValue">byte value of open vs closed load actuation value</param>
        /// <param name="errorMsg">OUT Parameter with an error message when there is a failure.</param>
        /// <returns>true means an ACK was received from the target. Not true means an error was sent or a response was never received.</returns>
        public bool SetLoadlActuation(BRIRONORFrontPanel.LocalButtonPressEnum LocalButtonPress, BRIRONORFrontPanel.LoadActuationValueEnum LoadActuationValue, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;

            if (m_commType == BRIRONORFrontPanel.CommType.SERIAL) // SERIAL
            {
                //$<finalAddress><,<boardType>>,<seqId>, GBI
                string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORFrontPanelNabtoDriver.SetLoadlActuation(m_commType, LocalButtonPress, LoadActuationValue);

                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");

                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == BRIRONORFrontPanel.CommType.NABTO) //NABTO
            {
                //{"request":{"finalAddress:4,"sourceAddress":0,"dataLength":1,"data":[65],"cmdSet":2,"cmdNumber":0}}
                string json = StartOfURL() + m_BRIRONORFrontPanelNabtoDriver.SetLoadlActuation(m_commType, LocalButtonPress, LoadActuationValue);

                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(json, out response, out errorMsg))
                {
                    if (response.response.responseStatus == 1)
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
        /// Sets the duty cycle per channel in a 10:1000Hz PWM.
        /// </summary>
        /// <param name="CoolDutyCycle"> Sets the CooL Control Duty Cycle as an integer.</param>
        /// <param name="HeatDutyCycle"> Sets the Heat Control Duty Cycle as an integer.</param>
        /// <param name="errorMsg">OUT Parameter with an error message when there is a failure.</param>
        /// <returns>true means an ACK was received from the target. Not true means an error was sent or a response was never received.</returns>
        public bool SetPwmOutputs(UInt16 CoolDutyCycle, UInt16 HeatDutyCycle, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;

            if (m_commType == BRIRONORFrontPanel.CommType.SERIAL) // SERIAL
            {
                //$<finalAddress><,<boardType>>,<seqId>, GBI
                string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORFrontPanelNabtoDriver.SetPwmOutputs(m_commType, CoolDutyCycle, HeatDutyCycle);

                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");

                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == BRIRONORFrontPanel.CommType.NABTO) //NABTO
            {
                //{"request":{"finalAddress:4,"sourceAddress":0,"dataLength":1,"data":[65],"cmdSet":2,"cmdNumber":0}}
                string json = StartOfURL() + m_BRIRONORFrontPanelNabtoDriver.SetPwmOutputs(m_commType, CoolDutyCycle, HeatDutyCycle);

                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(json, out response, out errorMsg))
                {
                    if (response.response.responseStatus == 1)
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
        /// This function switches the time of day PV between remote and local operations
        /// </summary>
        /// <param name="RemoteModeActuation">
        /// 0 = RemoteModeActuationEnum.LOCAL
        /// 1 = RemoteModeActuationEnum.DAYLIGHT
        /// 2 = RemoteModeActuationEnum.SOLARCELL	
        /// </param>
        /// <param name="errorMsg">OUT Parameter with an error message when there is a failure.</param>
        /// <returns>true means an ACK was received from the target. Not true means an error was sent or a response was never received.</returns>
        public bool SetRemoteActuation(byte RemoteModeActuation, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;

            if (m_commType == BRIRONORFrontPanel.CommType.SERIAL) // SERIAL
            {
                //$<finalAddress><,<boardType>>,<seqId>, GBI
                string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORFrontPanelNabtoDriver.SetRemoteActuation(m_commType, RemoteModeActuation);

                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");

                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == BRIRONORFrontPanel.CommType.NABTO) //NABTO
            {
                //{"request":{"finalAddress:4,"sourceAddress":0,"dataLength":1,"data":[65],"cmdSet":2,"cmdNumber":0}}
                string json = StartOfURL() + m_BRIRONORFrontPanelNabtoDriver.SetRemoteActuation(m_commType, RemoteModeActuation);

                DeviceGenericCmdResp response;
                if (m_nabtoComm.SendCommand(json, out response, out errorMsg))
                {
                    // Only the response status is checked. The echoed command name is not
                    // compared, as with the other set commands.
                    if (response.response.responseStatus == 1)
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
