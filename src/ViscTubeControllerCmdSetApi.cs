/*
 * Sends commands to a tube controller board over one of two transports fixed at construction: a
 * serial link, or a Nabto request URL carrying JSON. Each public command method gets the command
 * text from the shared driver object. In serial mode it prefixes that text with the final address
 * and board type and writes it to the port. In Nabto mode it appends the text to the prefix from
 * StartOfURL and sends it through the Nabto connection. Serial replies are validated by
 * CheckValidSerialResponse, their first three tokens are dropped, and the rest go to a typed
 * response constructor. Nabto replies are accepted only on status 1 and, for commands with a typed
 * result, only when the echoed command name matches. Each method returns false with an error
 * message when a step fails.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System;
using CmdSetApi.ViscTubeController;


namespace CmdSetApi
{
    public class ViscTubeControllerCmdSetApi
    {
        /// <summary>
        /// Produces the command text for both transports; each call passes m_commType so the driver
        /// can shape the text for the chosen link.
        /// </summary>
        private CmdSetApi.ViscTubeController.ViscTubeControllerNabtoDriver m_ViscTubeControllerNabtoDriver;

        /// <summary>
        /// Set only by the Nabto constructor; stays null in serial mode, where no code path reads
        /// it.
        /// </summary>
        private NabtoComm m_nabtoComm;
        /// <summary>
        /// Set only by the serial constructor; stays null in Nabto mode, where no code path reads
        /// it.
        /// </summary>
        private SerialComm m_serialComm;

        /// <summary>
        /// Target board address; the first field of every serial command and the finalAddress
        /// member of every Nabto request.
        /// </summary>
        private int m_finalAddress;
        /// <summary>
        /// Set only by the Nabto constructor and read only by StartOfURL, so in serial mode it
        /// keeps its default of 0 unused.
        /// </summary>
        private int m_sourceAddress;

        /// <summary>
        /// Set only by the serial constructor and sent as the second field of each serial command;
        /// in Nabto mode it stays 0 and is not read.
        /// </summary>
        private int m_boardType;

        /// <summary>
        /// Decides which branch every command method takes; it is assigned once in a constructor
        /// and never changed afterwards.
        /// </summary>
        private CmdSetApi.ViscTubeController.CommType m_commType;

        
        /// <summary>
        /// Nabto-mode constructor: keeps both addresses and the connection, leaves m_boardType at 0
        /// and m_serialComm null, and creates a fresh driver for this instance.
        /// </summary>
        public ViscTubeControllerCmdSetApi(int finalAddress, int sourceAddress, NabtoComm comm)
        {
            m_finalAddress = finalAddress;
            m_sourceAddress = sourceAddress;
            m_nabtoComm = comm;
            m_ViscTubeControllerNabtoDriver = new CmdSetApi.ViscTubeController.ViscTubeControllerNabtoDriver(); 
            m_commType = CmdSetApi.ViscTubeController.CommType.NABTO;

        }

        /// <summary>
        /// Serial-mode constructor: the SerialComm parameter type is what selects this overload
        /// over the Nabto one. m_sourceAddress stays 0, which is harmless because only the Nabto
        /// branch builds a URL.
        /// </summary>
        public ViscTubeControllerCmdSetApi(int finalAddress, int boardType, SerialComm comm)
        {
            m_finalAddress = finalAddress;
            m_boardType = boardType;
            m_serialComm = comm;
            m_ViscTubeControllerNabtoDriver = new CmdSetApi.ViscTubeController.ViscTubeControllerNabtoDriver();             
            m_commType = CmdSetApi.ViscTubeController.CommType.SERIAL;          
        }

        

        String StartOfURL()
        {
              String url = "nabto://" + m_nabtoComm.PairedDeviceID + "/DeviceGenericCmd.json?"; 

              String JsonStart = "json={\"request\":{" + "\"sourceAddress\":" + m_sourceAddress.ToString();

              return url + JsonStart + ", \"finalAddress\":" + m_finalAddress.ToString();
        }

        /// <summary>
        /// Checks a serial reply of the form "$addr,board,STATUS,p1,...,pn" and returns true only
        /// when the status token starts with AC (trimmed, any case) and there are exactly
        /// numRespParams + 3 comma tokens. For example, "$3,7,ACK,1,2,3,4" with numRespParams 4
        /// gives 7 tokens and passes. Every failure leaves a message in errorMsg; on success
        /// errorMsg stays empty.
        /// </summary>
        bool CheckValidSerialResponse(String response, int numRespParams, out String errorMsg)
        {
            bool ret = false;
            errorMsg = "";

            // The '$' must be the very first character; a '$' further into the line does not
            // count.
            if (response.IndexOf('$') == 0)
            {
                String[] tokens = response.Split(',');
                // The count must match exactly, so an AC reply with extra tokens fails this test.
                // It then falls past the NAK and too-few tests into the generic error below.
                if ((tokens.Length >= 3) && (tokens[2].Trim().ToUpper().StartsWith("AC")) && (tokens.Length == (numRespParams + 3)))
                {
                    ret = true;
                }
                else if ((tokens.Length >= 4) && (tokens[2].Trim().ToUpper() == "NAK"))
                {
                    // A NAK needs at least four tokens so that tokens[3], taken as the reason,
                    // exists; "$3,7,NAK,5" yields "NAK : 5".
                    errorMsg = "NAK : " + tokens[3];
                }
                else if (tokens.Length < (numRespParams + 3))
                {
                    // Reached by AC replies that are too short, and also by short NAK replies such
                    // as "$3,7,NAK" when more than zero parameters were expected.
                    errorMsg = "Invalid number of response parameters";
                }
                else
                {
                    // Catches everything else, for example an AC reply with too many tokens, or
                    // "$3,7,NAK" when zero parameters were expected: 3 tokens is not fewer than 3.
                    errorMsg = "Serial Response Error : " + response;
                }
            }
            else
            {
                errorMsg = "Invalid response, no $ found.";
            }
            return ret;
        }

        
        /// <summary>
        /// Encodes each character as two uppercase hex digits, so "AB" becomes "4142" and an empty
        /// string gives "". The byte cast keeps only the low 8 bits in the default unchecked
        /// context, so a character above U+00FF loses its high byte.
        /// </summary>
        public string ConvertToBytes(string input)
        {
                string output;

                output = "";
                foreach (var c in input)
                {
                    byte cbyte = (byte)c;
                    output += cbyte.ToString("X2");
                }

                return output;
        }


        /// <summary>
        /// Same hex encoding for raw bytes: {0x0A, 0xFF} gives "0AFF", with a leading zero kept by
        /// the "X2" format.
        /// </summary>
        public string ConvertToBytes(byte[] input)
        {
                string output;

                output = "";
                foreach (var cbyte in input)
                {
                    output += cbyte.ToString("X2");
                }

                return output;
        }

        /// <summary>
        /// Sends ApplyRunTimeTrips with a signed trip delta and, on success, returns the parsed
        /// four-parameter reply. ApplyRunTimeTripsResp stays null on any failure, so callers should
        /// check the return value before using it.
        /// </summary>
        public bool ApplyRunTimeTrips(System.Int16 TripPointDelta, out CmdSetApi.ViscTubeController.ApplyRunTimeTripsResp ApplyRunTimeTripsResp,out String errorMsg)
        {
            ApplyRunTimeTripsResp = null;
            errorMsg = "";
            bool success = false;
            
            if (m_commType == CommType.SERIAL)
            {
                // With finalAddress 3 and boardType 7 the line written is "3, 7, " followed by the
                // driver text, so the address fields come before the command.
                string SerialCmd = m_finalAddress + ", " + m_boardType + ", " + m_ViscTubeControllerNabtoDriver.ApplyRunTimeTrips(m_commType, TripPointDelta);
                // A failed write returns false at once, with WriteToPort's message in errorMsg,
                // and no read is tried.
                if (m_serialComm.WriteToPort(SerialCmd, out errorMsg))
                {
                    // Reads exactly one line as the reply, so the request and its reply are paired
                    // one to one on the port.
                    string response = m_serialComm.ReadLineFromPort();
                    // Splits a status that is glued to the first parameter by a space into its own
                    // token: "$3,7,ACK 1,2,3,4" becomes "$3,7,ACK, 1,2,3,4", 7 tokens. Without
                    // this step the ACK and the first parameter would share one token, the count
                    // would be one short, and the check would fail. Any leading space left on the
                    // first parameter is passed on unchanged.
                    response = response.Replace("ACK ", "ACK, ");
                    // Expects four parameters, so the reply must split into exactly 7 tokens.
                    if (this.CheckValidSerialResponse(response, 4, out errorMsg))
                    {
                        List<string> ApplyRunTimeTripsResponse = new List<string>(response.Split(','));
                        // Drops the "$addr", board and status tokens, leaving only the four
                        // parameters in order for the response constructor.
                        ApplyRunTimeTripsResponse.RemoveRange(0, 3);

                        ApplyRunTimeTripsResp = new ApplyRunTimeTripsResp(ApplyRunTimeTripsResponse);                        

                        success = true;                       
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                // The driver text is appended directly to the still-open JSON prefix from
                // StartOfURL.
                String url = StartOfURL() + m_ViscTubeControllerNabtoDriver.ApplyRunTimeTrips(m_commType, TripPointDelta);

                DeviceGenericCmdResp DGCResp;
                // SendCommand supplies both the parsed DeviceGenericCmdResp and any error text; if
                // it returns false, that text is what this method returns.
                if (m_nabtoComm.SendCommand(url, out DGCResp, out errorMsg))
                {
                    // A responseStatus of 1 is the only value treated as success; any other value
                    // produces a message carrying the status and the errorCode.
                    if (DGCResp.response.responseStatus == 1)
                    {
                        // The echoed command name must match exactly, so a reply belonging to some
                        // other command is not parsed into this response type.
                        if (DGCResp.request.cmdName == "ApplyRunTimeTrips")
                        {
                            ApplyRunTimeTripsResp = new ApplyRunTimeTripsResp(DGCResp.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + DGCResp.request.cmdName + "does not match command response type of ApplyRunTimeTripsResp.";   
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + DGCResp.response.responseStatus + ".ErrorCode : " + DGCResp.response.errorCode;
                    }
                }
            }
            return success;
        }
        

        /// <summary>
        /// Sends four sensor voltages and four trip values in the order given to the driver. It
        /// returns no data, only success and an error message.
        /// </summary>
        public bool ApplySensorVoltsandTrips(System.UInt16 Sensor0Volts, System.UInt16 Sensor1Volts, System.UInt16 Sensor2Volts, System.UInt16 Sensor3Volts, System.UInt16 Sensor0Trip, System.UInt16 Sensor1Trip, System.UInt16 Sensor2Trip, System.UInt16 Sensor3Trip, out String errorMsg)
        {
            errorMsg = "";
            bool success = false;
            
            if (m_commType == CommType.SERIAL)
            {
                // All eight values go to the driver in the same argument order as this method's
                // parameters, so swapping them here changes what the board receives.
                string SerialCmd = m_finalAddress + ", " + m_boardType + ", " + m_ViscTubeControllerNabtoDriver.ApplySensorVoltsandTrips(m_commType, Sensor0Volts, Sensor1Volts, Sensor2Volts, Sensor3Volts, Sensor0Trip, Sensor1Trip, Sensor2Trip, Sensor3Trip);
                if (m_serialComm.WriteToPort(SerialCmd, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Zero expected parameters means the reply must be exactly 3 tokens.
                    // "$3,7,ACK" passes, but "$3,7,ACK 5" becomes 4 tokens after the replace and
                    // fails with the generic serial error.
                    if (this.CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        success = true;                       
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                String url = StartOfURL() + m_ViscTubeControllerNabtoDriver.ApplySensorVoltsandTrips(m_commType, Sensor0Volts, Sensor1Volts, Sensor2Volts, Sensor3Volts, Sensor0Trip, Sensor1Trip, Sensor2Trip, Sensor3Trip);

                DeviceGenericCmdResp DGCResp;
                if (m_nabtoComm.SendCommand(url, out DGCResp, out errorMsg))
                {
                    // Unlike the commands with a typed result, this one does not compare the
                    // echoed cmdName; status 1 alone counts as success.
                    if (DGCResp.response.responseStatus == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + DGCResp.response.responseStatus + ".ErrorCode : " + DGCResp.response.errorCode;
                    }
                }
            }
            return success;
        }
        

        /// <summary>
        /// Sends ApplyTripDelta with a signed delta. It follows the same serial and Nabto steps as
        /// ApplyRunTimeTrips and also expects four reply parameters.
        /// </summary>
        public bool ApplyTripDelta(System.Int16 TripPointDelta, out CmdSetApi.ViscTubeController.ApplyTripDeltaResp ApplyTripDeltaResp,out String errorMsg)
        {
            ApplyTripDeltaResp = null;
            errorMsg = "";
            bool success = false;
            
            if (m_commType == CommType.SERIAL)
            {
                string SerialCmd = m_finalAddress + ", " + m_boardType + ", " + m_ViscTubeControllerNabtoDriver.ApplyTripDelta(m_commType, TripPointDelta);
                if (m_serialComm.WriteToPort(SerialCmd, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Four parameters expected, so exactly 7 tokens after the ACK replace.
                    if (this.CheckValidSerialResponse(response, 4, out errorMsg))
                    {
                        List<string> ApplyTripDeltaResponse = new List<string>(response.Split(','));
                        // Removes the address, board and status tokens so the constructor receives
                        // only the four values.
                        ApplyTripDeltaResponse.RemoveRange(0, 3);

                        ApplyTripDeltaResp = new ApplyTripDeltaResp(ApplyTripDeltaResponse);                        

                        success = true;                       
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                String url = StartOfURL() + m_ViscTubeControllerNabtoDriver.ApplyTripDelta(m_commType, TripPointDelta);

                DeviceGenericCmdResp DGCResp;
                if (m_nabtoComm.SendCommand(url, out DGCResp, out errorMsg))
                {
                    if (DGCResp.response.responseStatus == 1)
                    {
                        // The match is exact and case-sensitive against "ApplyTripDelta"; any
                        // other echoed name leaves ApplyTripDeltaResp null and sets an error.
                        if (DGCResp.request.cmdName == "ApplyTripDelta")
                        {
                            ApplyTripDeltaResp = new ApplyTripDeltaResp(DGCResp.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + DGCResp.request.cmdName + "does not match command response type of ApplyTripDeltaResp.";   
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + DGCResp.response.responseStatus + ".ErrorCode : " + DGCResp.response.errorCode;
                    }
                }
            }
            return success;
        }
        

        /// <summary>
        /// Requests board information, which takes no arguments beyond the address fields, and
        /// parses a four-parameter reply.
        /// </summary>
        public bool GetBoardInfo(out CmdSetApi.ViscTubeController.GetBoardInfoResp GetBoardInfoResp,out String errorMsg)
        {
            GetBoardInfoResp = null;
            errorMsg = "";
            bool success = false;
            
            if (m_commType == CommType.SERIAL)
            {
                string SerialCmd = m_finalAddress + ", " + m_boardType + ", " + m_ViscTubeControllerNabtoDriver.GetBoardInfo(m_commType);
                if (m_serialComm.WriteToPort(SerialCmd, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Exactly 7 tokens required; a board that returns more or fewer fields fails
                    // here, and GetBoardInfoResp stays null.
                    if (this.CheckValidSerialResponse(response, 4, out errorMsg))
                    {
                        List<string> GetBoardInfoResponse = new List<string>(response.Split(','));
                        // The remaining list holds only the four board-info fields, in reply
                        // order.
                        GetBoardInfoResponse.RemoveRange(0, 3);

                        GetBoardInfoResp = new GetBoardInfoResp(GetBoardInfoResponse);                        

                        success = true;                       
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                String url = StartOfURL() + m_ViscTubeControllerNabtoDriver.GetBoardInfo(m_commType);

                DeviceGenericCmdResp DGCResp;
                if (m_nabtoComm.SendCommand(url, out DGCResp, out errorMsg))
                {
                    if (DGCResp.response.responseStatus == 1)
                    {
                        // Only a reply echoing "GetBoardInfo" is parsed into GetBoardInfoResp.
                        if (DGCResp.request.cmdName == "GetBoardInfo")
                        {
                            GetBoardInfoResp = new GetBoardInfoResp(DGCResp.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + DGCResp.request.cmdName + "does not match command response type of GetBoardInfoResp.";   
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + DGCResp.response.responseStatus + ".ErrorCode : " + DGCResp.response.errorCode;
                    }
                }
            }
            return success;
        }
        

        /// <summary>
        /// Reads one value and wraps it in GetCBusMaxFreqResp.
        /// </summary>
        public bool GetCBusMaxFreq(out CmdSetApi.ViscTubeController.GetCBusMaxFreqResp GetCBusMaxFreqResp,out String errorMsg)
        {
            GetCBusMaxFreqResp = null;
            errorMsg = "";
            bool success = false;
            
            if (m_commType == CommType.SERIAL)
            {
                string SerialCmd = m_finalAddress + ", " + m_boardType + ", " + m_ViscTubeControllerNabtoDriver.GetCBusMaxFreq(m_commType);
                if (m_serialComm.WriteToPort(SerialCmd, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // One parameter expected, so the reply must split into exactly 4 tokens, e.g.
                    // "$3,7,ACK,100".
                    if (this.CheckValidSerialResponse(response, 1, out errorMsg))
                    {
                        List<string> GetCBusMaxFreqResponse = new List<string>(response.Split(','));
                        // After the first three tokens are removed, the list holds the single
                        // value.
                        GetCBusMaxFreqResponse.RemoveRange(0, 3);

                        GetCBusMaxFreqResp = new GetCBusMaxFreqResp(GetCBusMaxFreqResponse);                        

                        success = true;                       
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                String url = StartOfURL() + m_ViscTubeControllerNabtoDriver.GetCBusMaxFreq(m_commType);

                DeviceGenericCmdResp DGCResp;
                if (m_nabtoComm.SendCommand(url, out DGCResp, out errorMsg))
                {
                    if (DGCResp.response.responseStatus == 1)
                    {
                        // The echoed name must be "GetCBusMaxFreq" before the parameters are
                        // parsed.
                        if (DGCResp.request.cmdName == "GetCBusMaxFreq")
                        {
                            GetCBusMaxFreqResp = new GetCBusMaxFreqResp(DGCResp.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + DGCResp.request.cmdName + "does not match command response type of GetCBusMaxFreqResp.";   
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + DGCResp.response.responseStatus + ".ErrorCode : " + DGCResp.response.errorCode;
                    }
                }
            }
            return success;
        }
        

        /// <summary>
        /// Reads one value and wraps it in GetCBusMinAckDelayResp. It has the same shape as
        /// GetCBusMaxFreq, differing only in the driver call and the expected name.
        /// </summary>
        public bool GetCBusMinAckDelay(out CmdSetApi.ViscTubeController.GetCBusMinAckDelayResp GetCBusMinAckDelayResp,out String errorMsg)
        {
            GetCBusMinAckDelayResp = null;
            errorMsg = "";
            bool success = false;
            
            if (m_commType == CommType.SERIAL)
            {
                string SerialCmd = m_finalAddress + ", " + m_boardType + ", " + m_ViscTubeControllerNabtoDriver.GetCBusMinAckDelay(m_commType);
                if (m_serialComm.WriteToPort(SerialCmd, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // One parameter, so exactly 4 tokens after the ACK replace.
                    if (this.CheckValidSerialResponse(response, 1, out errorMsg))
                    {
                        List<string> GetCBusMinAckDelayResponse = new List<string>(response.Split(','));
                        // Leaves the single delay value for the response constructor.
                        GetCBusMinAckDelayResponse.RemoveRange(0, 3);

                        GetCBusMinAckDelayResp = new GetCBusMinAckDelayResp(GetCBusMinAckDelayResponse);                        

                        success = true;                       
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                String url = StartOfURL() + m_ViscTubeControllerNabtoDriver.GetCBusMinAckDelay(m_commType);

                DeviceGenericCmdResp DGCResp;
                if (m_nabtoComm.SendCommand(url, out DGCResp, out errorMsg))
                {
                    if (DGCResp.response.responseStatus == 1)
                    {
                        // The echoed name must be "GetCBusMinAckDelay".
                        if (DGCResp.request.cmdName == "GetCBusMinAckDelay")
                        {
                            GetCBusMinAckDelayResp = new GetCBusMinAckDelayResp(DGCResp.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + DGCResp.request.cmdName + "does not match command response type of GetCBusMinAckDelayResp.";   
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + DGCResp.response.responseStatus + ".ErrorCode : " + DGCResp.response.errorCode;
                    }
                }
            }
            return success;
        }
        

        /// <summary>
        /// Reads one value and wraps it in GetCBusVerResp.
        /// </summary>
        public bool GetCBusVer(out CmdSetApi.ViscTubeController.GetCBusVerResp GetCBusVerResp,out String errorMsg)
        {
            GetCBusVerResp = null;
            errorMsg = "";
            bool success = false;
            
            if (m_commType == CommType.SERIAL)
            {
                string SerialCmd = m_finalAddress + ", " + m_boardType + ", " + m_ViscTubeControllerNabtoDriver.GetCBusVer(m_commType);
                if (m_serialComm.WriteToPort(SerialCmd, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // One parameter expected, so exactly 4 tokens.
                    if (this.CheckValidSerialResponse(response, 1, out errorMsg))
                    {
                        List<string> GetCBusVerResponse = new List<string>(response.Split(','));
                        // Leaves only the one version value.
                        GetCBusVerResponse.RemoveRange(0, 3);

                        GetCBusVerResp = new GetCBusVerResp(GetCBusVerResponse);                        

                        success = true;                       
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                String url = StartOfURL() + m_ViscTubeControllerNabtoDriver.GetCBusVer(m_commType);

                DeviceGenericCmdResp DGCResp;
                if (m_nabtoComm.SendCommand(url, out DGCResp, out errorMsg))
                {
                    if (DGCResp.response.responseStatus == 1)
                    {
                        // Parses only when the echoed name is "GetCBusVer".
                        if (DGCResp.request.cmdName == "GetCBusVer")
                        {
                            GetCBusVerResp = new GetCBusVerResp(DGCResp.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + DGCResp.request.cmdName + "does not match command response type of GetCBusVerResp.";   
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + DGCResp.response.responseStatus + ".ErrorCode : " + DGCResp.response.errorCode;
                    }
                }
            }
            return success;
        }
        

        /// <summary>
        /// Requests the detailed status, the largest reply parsed here at twelve parameters.
        /// </summary>
        public bool GetDetailedStatus(out CmdSetApi.ViscTubeController.GetDetailedStatusResp GetDetailedStatusResp,out String errorMsg)
        {
            GetDetailedStatusResp = null;
            errorMsg = "";
            bool success = false;
            
            if (m_commType == CommType.SERIAL)
            {
                string SerialCmd = m_finalAddress + ", " + m_boardType + ", " + m_ViscTubeControllerNabtoDriver.GetDetailedStatus(m_commType);
                if (m_serialComm.WriteToPort(SerialCmd, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Twelve parameters means exactly 15 tokens; one token too many or too few
                    // fails, and GetDetailedStatusResp is left null.
                    if (this.CheckValidSerialResponse(response, 12, out errorMsg))
                    {
                        List<string> GetDetailedStatusResponse = new List<string>(response.Split(','));
                        // After removal, the twelve status values remain in reply order for
                        // GetDetailedStatusResp.
                        GetDetailedStatusResponse.RemoveRange(0, 3);

                        GetDetailedStatusResp = new GetDetailedStatusResp(GetDetailedStatusResponse);                        

                        success = true;                       
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                String url = StartOfURL() + m_ViscTubeControllerNabtoDriver.GetDetailedStatus(m_commType);

                DeviceGenericCmdResp DGCResp;
                if (m_nabtoComm.SendCommand(url, out DGCResp, out errorMsg))
                {
                    if (DGCResp.response.responseStatus == 1)
                    {
                        // The echoed name must be exactly "GetDetailedStatus" before the twelve
                        // values are parsed.
                        if (DGCResp.request.cmdName == "GetDetailedStatus")
                        {
                            GetDetailedStatusResp = new GetDetailedStatusResp(DGCResp.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + DGCResp.request.cmdName + "does not match command response type of GetDetailedStatusResp.";   
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + DGCResp.response.responseStatus + ".ErrorCode : " + DGCResp.response.errorCode;
                    }
                }
            }
            return success;
        }
        

        /// <summary>
        /// Requests the shorter status, which has seven reply parameters.
        /// </summary>
        public bool GetStatus(out CmdSetApi.ViscTubeController.GetStatusResp GetStatusResp,out String errorMsg)
        {
            GetStatusResp = null;
            errorMsg = "";
            bool success = false;
            
            if (m_commType == CommType.SERIAL)
            {
                string SerialCmd = m_finalAddress + ", " + m_boardType + ", " + m_ViscTubeControllerNabtoDriver.GetStatus(m_commType);
                if (m_serialComm.WriteToPort(SerialCmd, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Seven parameters, so the reply must split into exactly 10 tokens.
                    if (this.CheckValidSerialResponse(response, 7, out errorMsg))
                    {
                        List<string> GetStatusResponse = new List<string>(response.Split(','));
                        // Leaves the seven status values for GetStatusResp.
                        GetStatusResponse.RemoveRange(0, 3);

                        GetStatusResp = new GetStatusResp(GetStatusResponse);                        

                        success = true;                       
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                String url = StartOfURL() + m_ViscTubeControllerNabtoDriver.GetStatus(m_commType);

                DeviceGenericCmdResp DGCResp;
                if (m_nabtoComm.SendCommand(url, out DGCResp, out errorMsg))
                {
                    if (DGCResp.response.responseStatus == 1)
                    {
                        // Only a reply echoing "GetStatus" is parsed into GetStatusResp.
                        if (DGCResp.request.cmdName == "GetStatus")
                        {
                            GetStatusResp = new GetStatusResp(DGCResp.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + DGCResp.request.cmdName + "does not match command response type of GetStatusResp.";   
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + DGCResp.response.responseStatus + ".ErrorCode : " + DGCResp.response.errorCode;
                    }
                }
            }
            return success;
        }
        

        /// <summary>
        /// Starts timing with the chosen sensor algorithm, which is handed to the driver as an enum
        /// value. It returns no data.
        /// </summary>
        public bool StartTiming(CmdSetApi.ViscTubeController.sensorAlgoNumEnum sensorAlgoNum,out String errorMsg)
        {
            errorMsg = "";
            bool success = false;
            
            if (m_commType == CommType.SERIAL)
            {
                string SerialCmd = m_finalAddress + ", " + m_boardType + ", " + m_ViscTubeControllerNabtoDriver.StartTiming(m_commType, sensorAlgoNum);
                if (m_serialComm.WriteToPort(SerialCmd, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Zero parameters expected, so only a bare three-token acknowledgement passes.
                    if (this.CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        success = true;                       
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                String url = StartOfURL() + m_ViscTubeControllerNabtoDriver.StartTiming(m_commType, sensorAlgoNum);

                DeviceGenericCmdResp DGCResp;
                if (m_nabtoComm.SendCommand(url, out DGCResp, out errorMsg))
                {
                    // As with the other commands that return no data, the echoed name is not
                    // checked; status 1 is enough.
                    if (DGCResp.response.responseStatus == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + DGCResp.response.responseStatus + ".ErrorCode : " + DGCResp.response.errorCode;
                    }
                }
            }
            return success;
        }
        

        /// <summary>
        /// Sends a sensor training command with the given unsigned power level. Only success or
        /// failure comes back.
        /// </summary>
        public bool TrainTubeSensors(System.UInt16 PowerLevel, out String errorMsg)
        {
            errorMsg = "";
            bool success = false;
            
            if (m_commType == CommType.SERIAL)
            {
                string SerialCmd = m_finalAddress + ", " + m_boardType + ", " + m_ViscTubeControllerNabtoDriver.TrainTubeSensors(m_commType, PowerLevel);
                if (m_serialComm.WriteToPort(SerialCmd, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // The reply must be exactly the three header tokens; any trailing value makes
                    // the count check fail.
                    if (this.CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        success = true;                       
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                String url = StartOfURL() + m_ViscTubeControllerNabtoDriver.TrainTubeSensors(m_commType, PowerLevel);

                DeviceGenericCmdResp DGCResp;
                if (m_nabtoComm.SendCommand(url, out DGCResp, out errorMsg))
                {
                    // Status 1 alone means success; any other status is reported with its
                    // errorCode.
                    if (DGCResp.response.responseStatus == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + DGCResp.response.responseStatus + ".ErrorCode : " + DGCResp.response.errorCode;
                    }
                }
            }
            return success;
        }
        
    }
}
