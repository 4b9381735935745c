/*
 * Sends servo-controller commands over one of two transports, chosen by the constructor, and turns
 * each reply into a success flag, an error message and, for query commands, a typed response
 * object. Every public command method asks the shared ServoCntrlNabtoDriver for the command text
 * and adds addressing to the front of it. The serial path puts finalAddress and boardType in
 * front, writes the line and reads one line back. The NABTO path puts StartOfURL in front and
 * sends the URL through NabtoComm. Serial replies are validated by CheckValidSerialResponse and
 * lose their three header fields before parsing. NABTO replies must carry a success status and,
 * for queries, the expected cmdName.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using CmdSetApi.ServoCntrl;

namespace CmdSetApi
{
    /// <summary>
    /// Class to send ServoCntrl CmdSet commands.
    /// <see cref="ServoCntrlCmdSetApi"/>
    /// <see cref="ServoCntrlNabtoDriver"/>
    /// </summary>
    public class ServoCntrlCmdSetApi
    {
		// Class to insert the serial message for the proper command
		private ServoCntrlNabtoDriver m_ServoCntrlNabtoDriver;
		/// <summary>
		/// Only the NabtoComm constructor sets this; on instances built with the SerialComm
		/// constructor it stays null. That is never a problem because the NABTO branches and
		/// StartOfURL, which reads PairedDeviceID from it, run only when m_commType is NABTO, and
		/// only that constructor sets NABTO.
		/// </summary>
		private NabtoComm m_nabtoComm;
		/// <summary>
		/// Only the SerialComm constructor sets this. Each serial branch uses it for exactly one
		/// WriteToPort followed, only if the write succeeded, by exactly one ReadLineFromPort.
		/// </summary>
		private SerialComm m_serialComm;
		/// <summary>
		/// This is the only addressing value that both constructors set. It is the first
		/// comma-separated field of every serial command and the "finalAddress" member of every
		/// NABTO request.
		/// </summary>
		private int m_finalAddress;
		/// <summary>
		/// Only the NabtoComm constructor sets this, and only StartOfURL reads it. On serial
		/// instances it keeps its default of 0 and is never sent.
		/// </summary>
		private int m_sourceAddress;
		/// <summary>
		/// Only the SerialComm constructor sets this. It becomes the second field of every serial
		/// command line and never appears in a NABTO URL.
		/// </summary>
		private int m_boardType ;
        /// <summary>
        /// This is fixed for the life of the instance. It is private and assigned only by the two
        /// constructors, to SERIAL or NABTO, so every public method takes exactly one of its two
        /// branches and never falls through with an empty errorMsg for lack of a transport. The
        /// value is also passed to each driver call, so the same driver can shape its text for the
        /// transport.
        /// </summary>
        private CommType m_commType;
		
		/// <summary>
		/// Builds an instance that sends every command as a URL through the given NabtoComm. The
		/// second integer here is the source address, while in the other overload the second
		/// integer is the board type. The overloads differ only in the type of the third argument,
		/// so swapping the two int arguments compiles without complaint.
		/// </summary>
		public ServoCntrlCmdSetApi(int finalAddress, int sourceAddress, NabtoComm comm)
		{
			m_finalAddress = finalAddress;
			m_sourceAddress = sourceAddress;
			m_nabtoComm = comm;			
			// Each instance creates and owns its driver. Both constructors do this, so the driver
			// is never null when a command method runs.
			m_ServoCntrlNabtoDriver = new ServoCntrlNabtoDriver();
            m_commType = CommType.NABTO;
		}

        /// <summary>
        /// Builds an instance that writes commands to the given SerialComm. The second argument is
        /// the board type and is sent as the second field of every command line. No source address
        /// is taken, so m_sourceAddress stays 0.
        /// </summary>
        public ServoCntrlCmdSetApi(int finalAddress, int boardType, SerialComm comm)
        {
            m_finalAddress = finalAddress;
            m_boardType = boardType;
            m_serialComm = comm;
            m_ServoCntrlNabtoDriver = new ServoCntrlNabtoDriver();
            m_commType = CommType.SERIAL;
        }

        /// <summary>
        /// Returns the fixed front of every NABTO request URL. The opening braces of the json query
        /// value are left open here. The text each caller appends from its driver call follows
        /// straight after finalAddress, so that text continues the request object.
        /// </summary>
        private string StartOfURL()
		{
			// For a source address of 1 and a final address of 5, the text after the device ID
			// ends in {"request":{"sourceAddress":1, "finalAddress":5 with no closing brace. The
			// numbers come from int.ToString, so they carry no padding or quotes.
			return "nabto://" + m_nabtoComm.PairedDeviceID + "/DeviceGenericCmd.json?" + 
                   "json={\"request\":" + "{\"sourceAddress\":" + m_sourceAddress.ToString() +
				   ", \"finalAddress\":" + m_finalAddress.ToString();
		}

        /// <summary>
        /// Decides whether one serial reply line is a positive acknowledgement with exactly
        /// numRespParams data fields. It returns true only in that case and leaves errorMsg empty.
        /// Every other case returns false with a message that says which check failed. Callers
        /// apply the "ACK " to "ACK, " rewrite before calling, so a reply whose first data value
        /// follows the status after a space still splits into separate fields.
        /// </summary>
        private bool CheckValidSerialResponse(string response, int numRespParams, out string errorMsg)
        {
            errorMsg = "";
            // The '$' must be the very first character; a '$' anywhere else still counts as
            // missing. An empty line gives IndexOf of -1 and lands in the final else. A null
            // response would throw here, before any check runs.
            if (response.IndexOf('$') == 0)
            {
                // Split does no trimming, so fields keep any spaces around them. The status field
                // is trimmed only for the comparisons below, and the data fields that callers pass
                // on keep their spaces.
                string[] responseParams = response.Split(',');
                // The status field only has to start with "AC" after trimming and upper-casing,
                // and the field count must match exactly. For example, "$5,2,ACK, 42" with
                // numRespParams 1 splits into four fields, the status is "ACK" and 4 equals 3+1,
                // so it is accepted. The same line checked with numRespParams 0 is rejected,
                // because the counts differ.
                if (responseParams.Length >= 3 && responseParams[2].Trim().ToUpper().StartsWith("AC") && (responseParams.Length == 3 + numRespParams))
                {
                    return true;
                }
                else if (responseParams.Length >= 4 && responseParams[2].Trim().ToUpper() == "NAK")
                {
                    // The fourth field is copied as it stands, with its leading space if there is
                    // one. For "$5,2,NAK,3" the message is "NAK : 3". A NAK line with only three
                    // fields does not reach this branch and falls to the count check or the final
                    // else.
                    errorMsg = "NAK : " + responseParams[3];
                }
                else if (responseParams.Length < (3 + numRespParams))
                {
                    // This is reached for a non-NAK line that has too few fields. For example,
                    // "$5,2,ACK" checked with numRespParams 1 has 3 fields against the 4 it needs.
                    // This message also wins over a wrong status when the line is short.
                    errorMsg = "Invalid number of response parameters";
                }
                else
                {
                    // This catches lines that have enough fields but are not an accepted ACK. One
                    // case is too many fields, as in "$5,2,ACK,1,2" with numRespParams 1. Another
                    // is an unknown status word with an acceptable count. The whole raw line is
                    // put into the message.
                    errorMsg = "Serial Response Error : " + response;
                }
            }
            else
                errorMsg = "Invalid response, no $ found.";

            // Every path that did not return true at the acknowledgement check ends here with
            // errorMsg already filled in.
            return false;
        }

        /// <summary>
        /// Turns each character of input into two upper-case hex digits, so "A1" gives "4131". The
        /// foreach casts each char to Byte explicitly. In the default unchecked context a character
        /// above 0xFF keeps only its low 8 bits, so such characters are not round-trippable. An
        /// empty string gives an empty result.
        /// </summary>
        public string ConvertToBytes(string input)
        {
            string bytesString = "";
            foreach (Byte myByte in input)
            {
                bytesString = bytesString + myByte.ToString("X2"); // Pad left with zeros to two chars
            }

            return bytesString;
        }

        /// <summary>
        /// Same hex rendering as the string overload, but for raw bytes. For example, {0x0A, 0xFF}
        /// gives "0AFF", and an empty array gives "". A null array makes the foreach throw.
        /// </summary>
        public string ConvertToBytes(byte[] input)
        {
            string bytesString = "";
            foreach (Byte myByte in input)
            {
                bytesString = bytesString + myByte.ToString("X2"); // Pad left with zeros to two chars
            }

            return bytesString;
        }

				/// <summary>
				/// Sends the CalcPidCoef command and, on success, fills CalcPidCoefResp from the
				/// device's single returned value (serial) or from its responseParameters (NABTO).
				/// It returns true only when a reply was received, validated and turned into the
				/// response object. On false, CalcPidCoefResp is null and errorMsg says which step
				/// failed.
				/// </summary>
				public bool CalcPidCoef(byte ServoIndex, PidModeEnum PidMode, int SensorMeasuredValue, byte ForceActuatorSaturation, 
				out CalcPidCoefResp CalcPidCoefResp, out string errorMsg)
				{
				// Both out parameters are assigned first so that every early exit returns a
				// defined null response and an empty or filled message. The later calls that also
				// write errorMsg simply overwrite it.
				CalcPidCoefResp = null;
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    // The serial line is three comma-separated parts: finalAddress, boardType and
                    // the driver's command text. For example, final address 5 and board type 2
                    // give "5, 2, " followed by the driver text. The reply's first two fields are
                    // dropped later without being compared against these values.
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.CalcPidCoef(m_commType, ServoIndex, PidMode, SensorMeasuredValue, ForceActuatorSaturation);

                    // If the write fails, its errorMsg is kept and no read is attempted. A failed
                    // write therefore never consumes a reply line meant for a later command.
                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        // Whatever line arrives next is taken as this command's reply. Each call
                        // does one write and one read, so requests and replies on the port must
                        // stay in step. A read failure or timeout gives "", which becomes
                        // errorMsg.
                        string response = m_serialComm.ReadLineFromPort();
                        // This rewrite turns a status and first value separated only by a space
                        // into two comma fields. For example, "$5,2,ACK 17" becomes "$5,2,ACK,
                        // 17". A reply that already has a comma after ACK gains a second comma and
                        // therefore an extra empty field, which then fails the exact count check.
                        // Only the first occurrence matters in practice, although Replace rewrites
                        // every "ACK " in the line.
                        response = response.Replace("ACK ", "ACK, ");
                        // One data field is expected, so a valid reply has exactly four
                        // comma-separated fields.
                        if (CheckValidSerialResponse(response, 1, out errorMsg) == true)
                        {
                            List<String> strList = new List<String>(response.Split(','));
                            // This drops the '$' field, the second header field and the status
                            // field. What remains is exactly numRespParams strings, which is one
                            // here. For "$5,2,ACK, 17" the list passed on is [" 17"], leading
                            // space included.
                            strList.RemoveRange(0, 3);
                            CalcPidCoefResp = new CalcPidCoefResp(strList);
                            boolSuccess = true;
                        }
                    }

                }
                else if(m_commType == CommType.NABTO)
                {
				// The driver text is appended directly after the open request object from
				// StartOfURL, which produces the full URL.
				String command = StartOfURL () + 
				m_ServoCntrlNabtoDriver.CalcPidCoef (m_commType, ServoIndex, PidMode, SensorMeasuredValue, ForceActuatorSaturation);

				DeviceGenericCmdResp deviceGenericCmdResp;
				// When SendCommand fails, its own errorMsg is returned unchanged and
				// deviceGenericCmdResp is not touched.
				if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp,  out errorMsg) == true)
				{
					// A delivered request is not enough; the device-side status must equal
					// CBUS_STATUS_SUCCESS before anything is parsed.
					if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
					{
                                                // The name checked is the one echoed in the reply's
                                                // request object. A reply belonging to a different
                                                // command is rejected rather than parsed into the
                                                // wrong response type.
                                                if (deviceGenericCmdResp.request.cmdName == "CalcPidCoef") 
                                                {
							CalcPidCoefResp = new CalcPidCoefResp (deviceGenericCmdResp.response.responseParameters);
							boolSuccess = true;
						}
						else
						{
							// The message puts "does not match" straight after the name, so a name
							// of X reads "CmdName Xdoes not match ...". A caller that splits the
							// text must allow for that.
							errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + 
							           "does not match command response type of CalcPidCoefResp.";
						}			
					}
					else
					{
						// The status and error code are joined with no space before ".ErrorCode".
						// For example, status 2 and code 7 read "CBus: responseStatus 2.ErrorCode
						// : 7".
						errorMsg = "CBus: responseStatus " +  deviceGenericCmdResp.response.responseStatus 
						+ ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
				
				}
				// This is true only on the path that built CalcPidCoefResp. Every failure path
				// leaves it false with errorMsg set by the write, the read check, SendCommand or
				// the status and name checks.
				return boolSuccess;
                
        }

        /// <summary>
        /// Sends a raw set point for one servo and mode, and reports only success or failure.
        /// Serial success needs a bare acknowledgement with no data fields. NABTO success needs
        /// only a success status, because no cmdName check is made for commands that return
        /// nothing.
        /// </summary>
        public bool ChangeRawPIDSetPoint(byte ServoIndex, PidModeEnum PidMode, int RawPIDSetPt, 
				out string errorMsg)
				{
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    // The same three-part serial line as the other commands. RawPIDSetPt is handed
                    // to the driver unchanged, and its formatting is up to the driver.
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.ChangeRawPIDSetPoint(m_commType, ServoIndex, PidMode, RawPIDSetPt);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // Zero data fields are expected, so only a three-field reply such as
                        // "$5,2,ACK" succeeds. A reply that carries any value fails the exact
                        // count check.
                        if (CheckValidSerialResponse(response, 0, out errorMsg) == true)
                        {
                            boolSuccess = true;
                        }
                    }
                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.ChangeRawPIDSetPoint(m_commType, ServoIndex, PidMode, RawPIDSetPt);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        // No responseParameters are read for this command, so success is decided
                        // by the status alone.
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            boolSuccess = true;
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
                
				}

				
        /// <summary>
        /// Sends ClearHasHomed for one servo. It follows the no-data pattern: the serial reply must
        /// be exactly three fields with an AC-prefixed status, and the NABTO reply must carry a
        /// success status. Compare SetHasHomed further on, which sends the opposite command through
        /// the same path.
        /// </summary>
        public bool ClearHasHomed(byte ServoIndex, 
				out string errorMsg)
				{
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.ClearHasHomed(m_commType, ServoIndex);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // A zero-parameter check, so "$5,2,ACK" passes and "$5,2,ACK,1" fails as a
                        // serial response error.
                        if (CheckValidSerialResponse(response, 0, out errorMsg) == true)
                        {
                            boolSuccess = true;
                        }
                    }
                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.ClearHasHomed(m_commType, ServoIndex);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            boolSuccess = true;
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;	
                
				}

				
        /// <summary>
        /// Sends DisableActuator for one servo and returns only a flag and message. As with every
        /// method here, a false result means the device may not have received or applied the
        /// command, and errorMsg gives the stage that failed.
        /// </summary>
        public bool DisableActuator(byte ServoIndex, 
				out string errorMsg)
				{
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.DisableActuator(m_commType, ServoIndex);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // A bare three-field acknowledgement is required. A NAK with a reason in
                        // the fourth field yields "NAK : " followed by that reason.
                        if (CheckValidSerialResponse(response, 0, out errorMsg) == true)
                        {
                            boolSuccess = true;
                        }
                    }
                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.DisableActuator(m_commType, ServoIndex);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            boolSuccess = true;
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
                
				}

				
        /// <summary>
        /// Sends EnableActuator for one servo. It is built exactly like DisableActuator, differing
        /// only in the driver call that produces the command text.
        /// </summary>
        public bool EnableActuator(byte ServoIndex, 
				out string errorMsg)
				{
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    // The serial line is finalAddress, boardType and then the driver text for this
                    // servo index.
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.EnableActuator(m_commType, ServoIndex);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        if (CheckValidSerialResponse(response, 0, out errorMsg) == true)
                        {
                            boolSuccess = true;
                        }
                    }
                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.EnableActuator(m_commType, ServoIndex);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            boolSuccess = true;
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
                
				}

				
        /// <summary>
        /// Sends FindHome for one servo. Only the acknowledgement of the command is reported; this
        /// method does not wait for or check any later state of the servo.
        /// </summary>
        public bool FindHome(byte ServoIndex, 
				out string errorMsg)
				{
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.FindHome(m_commType, ServoIndex);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // Success means the reply line came back with an acknowledgement and no
                        // data fields. Nothing from the line is kept.
                        if (CheckValidSerialResponse(response, 0, out errorMsg) == true)
                        {
                            boolSuccess = true;
                        }
                    }
                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.FindHome(m_commType, ServoIndex);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            boolSuccess = true;
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;	
                
				}

				
        /// <summary>
        /// Sends a stimulus value to one servo's actuator. ActuatorStimulus is an int passed to the
        /// driver without range checks here, so any bounds are applied outside this method.
        /// </summary>
        public bool ForceActuatorStimulus(byte ServoIndex, int ActuatorStimulus, 
				out string errorMsg)
				{
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.ForceActuatorStimulus(m_commType, ServoIndex, ActuatorStimulus);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // A zero-parameter check, so success needs the three-field
                        // acknowledgement.
                        if (CheckValidSerialResponse(response, 0, out errorMsg) == true)
                        {
                            boolSuccess = true;
                        }
                    }
                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.ForceActuatorStimulus(m_commType, ServoIndex, ActuatorStimulus);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            boolSuccess = true;
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;	
                
				}

				
        /// <summary>
        /// Reads the current stimulus of one servo into GetCurrentStimulusResp, which stays null on
        /// any failure. The serial reply must carry exactly one value after the three header
        /// fields.
        /// </summary>
        public bool GetCurrentStimulus(byte ServoIndex, 
				out GetCurrentStimulusResp GetCurrentStimulusResp, out string errorMsg)
				{
				GetCurrentStimulusResp = null;
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.GetCurrentStimulus(m_commType, ServoIndex);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // One data field is expected, as in "$5,2,ACK, 120" after the ACK rewrite.
                        if (CheckValidSerialResponse(response, 1, out errorMsg) == true)
                        {
                            List<String> strList = new List<String>(response.Split(','));
                            // After the three header fields are removed, the list holds the single
                            // value string that the response constructor parses.
                            strList.RemoveRange(0, 3);
                            GetCurrentStimulusResp = new GetCurrentStimulusResp(strList);
                            boolSuccess = true;
                        }
                    }

                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.GetCurrentStimulus(m_commType, ServoIndex);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            // Only a reply whose echoed cmdName is exactly "GetCurrentStimulus" (a
                            // case-sensitive string comparison) is parsed.
                            if (deviceGenericCmdResp.request.cmdName == "GetCurrentStimulus")
                            {
                                GetCurrentStimulusResp = new GetCurrentStimulusResp(deviceGenericCmdResp.response.responseParameters);
                                boolSuccess = true;
                            }
                            else
                            {
                                errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName +
                                           "does not match command response type of GetCurrentStimulusResp.";
                            }
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
                
				}

				
        /// <summary>
        /// Reads deadband settings for one servo and mode. Three data fields are required on the
        /// serial path, so a valid reply splits into six comma-separated fields.
        /// </summary>
        public bool GetDeadband(byte ServoIndex, PidModeEnum PidMode, 
				out GetDeadbandResp GetDeadbandResp, out string errorMsg)
				{
				GetDeadbandResp = null;
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.GetDeadband(m_commType, ServoIndex, PidMode);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // With numRespParams 3, "$5,2,ACK, 10,-3,4" passes, with 6 fields equal to
                        // 3+3. A reply with only two values gets "Invalid number of response
                        // parameters".
                        if (CheckValidSerialResponse(response, 3, out errorMsg) == true)
                        {
                            List<String> strList = new List<String>(response.Split(','));
                            // The remaining three strings are handed to GetDeadbandResp in reply
                            // order, for example [" 10", "-3", "4"].
                            strList.RemoveRange(0, 3);
                            GetDeadbandResp = new GetDeadbandResp(strList);
                            boolSuccess = true;
                        }
                    }

                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.GetDeadband(m_commType, ServoIndex, PidMode);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            // The NABTO reply is parsed only when its echoed name is
                            // "GetDeadband". The response object is built from responseParameters
                            // rather than from a split line.
                            if (deviceGenericCmdResp.request.cmdName == "GetDeadband")
                            {
                                GetDeadbandResp = new GetDeadbandResp(deviceGenericCmdResp.response.responseParameters);
                                boolSuccess = true;
                            }
                            else
                            {
                                errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName +
                                           "does not match command response type of GetDeadbandResp.";
                            }
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
                
				}

				
        /// <summary>
        /// Reads one gain value for a servo and mode. It follows the single-value getter pattern,
        /// with one serial data field and a cmdName of "GetDGain" on the NABTO path.
        /// </summary>
        public bool GetDGain(byte ServoIndex, PidModeEnum PidMode, 
				out GetDGainResp GetDGainResp, out string errorMsg)
				{
				GetDGainResp = null;
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.GetDGain(m_commType, ServoIndex, PidMode);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // Exactly four serial fields are required; a reply with an extra trailing
                        // value fails as a serial response error.
                        if (CheckValidSerialResponse(response, 1, out errorMsg) == true)
                        {
                            List<String> strList = new List<String>(response.Split(','));
                            strList.RemoveRange(0, 3);
                            GetDGainResp = new GetDGainResp(strList);
                            boolSuccess = true;
                        }
                    }

                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.GetDGain(m_commType, ServoIndex, PidMode);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            if (deviceGenericCmdResp.request.cmdName == "GetDGain")
                            {
                                GetDGainResp = new GetDGainResp(deviceGenericCmdResp.response.responseParameters);
                                boolSuccess = true;
                            }
                            else
                            {
                                errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName +
                                           "does not match command response type of GetDGainResp.";
                            }
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
                
				}

				
        /// <summary>
        /// Reads one gain value for a servo and mode. It is the same pattern as GetDGain and
        /// GetPGain, with the name "GetIGain" checked on the NABTO path.
        /// </summary>
        public bool GetIGain(byte ServoIndex, PidModeEnum PidMode, 
				out GetIGainResp GetIGainResp, out string errorMsg)
				{
				GetIGainResp = null;
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.GetIGain(m_commType, ServoIndex, PidMode);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // A single-value check: "$5,2,ACK, 3" is accepted and "$5,2,ACK" is
                        // rejected as too short.
                        if (CheckValidSerialResponse(response, 1, out errorMsg) == true)
                        {
                            List<String> strList = new List<String>(response.Split(','));
                            strList.RemoveRange(0, 3);
                            GetIGainResp = new GetIGainResp(strList);
                            boolSuccess = true;
                        }
                    }

                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.GetIGain(m_commType, ServoIndex, PidMode);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            if (deviceGenericCmdResp.request.cmdName == "GetIGain")
                            {
                                GetIGainResp = new GetIGainResp(deviceGenericCmdResp.response.responseParameters);
                                boolSuccess = true;
                            }
                            else
                            {
                                errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName +
                                           "does not match command response type of GetIGainResp.";
                            }
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
                
				}

				
        /// <summary>
        /// Reads the servo count from the board. It is the only command here that takes no servo
        /// index, so the driver call receives just the transport type.
        /// </summary>
        public bool GetNumServos(
				out GetNumServosResp GetNumServosResp, out string errorMsg)
				{
				GetNumServosResp = null;
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.GetNumServos(m_commType);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // One data field is expected, and after the header fields are removed it
                        // is the only string GetNumServosResp receives.
                        if (CheckValidSerialResponse(response, 1, out errorMsg) == true)
                        {
                            List<String> strList = new List<String>(response.Split(','));
                            strList.RemoveRange(0, 3);
                            GetNumServosResp = new GetNumServosResp(strList);
                            boolSuccess = true;
                        }
                    }

                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.GetNumServos(m_commType);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            // The echoed name must be exactly "GetNumServos" before the response
                            // object is built.
                            if (deviceGenericCmdResp.request.cmdName == "GetNumServos")
                            {
                                GetNumServosResp = new GetNumServosResp(deviceGenericCmdResp.response.responseParameters);
                                boolSuccess = true;
                            }
                            else
                            {
                                errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName +
                                           "does not match command response type of GetNumServosResp.";
                            }
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
                
				}

				
        /// <summary>
        /// Reads one gain value for a servo and mode through the single-value getter pattern, with
        /// "GetPGain" checked on the NABTO path.
        /// </summary>
        public bool GetPGain(byte ServoIndex, PidModeEnum PidMode, 
				out GetPGainResp GetPGainResp, out string errorMsg)
				{
				GetPGainResp = null;
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.GetPGain(m_commType, ServoIndex, PidMode);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        if (CheckValidSerialResponse(response, 1, out errorMsg) == true)
                        {
                            List<String> strList = new List<String>(response.Split(','));
                            // This leaves the single gain string for GetPGainResp.
                            strList.RemoveRange(0, 3);
                            GetPGainResp = new GetPGainResp(strList);
                            boolSuccess = true;
                        }
                    }

                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.GetPGain(m_commType, ServoIndex, PidMode);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            if (deviceGenericCmdResp.request.cmdName == "GetPGain")
                            {
                                GetPGainResp = new GetPGainResp(deviceGenericCmdResp.response.responseParameters);
                                boolSuccess = true;
                            }
                            else
                            {
                                errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName +
                                           "does not match command response type of GetPGainResp.";
                            }
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;

                
				}

				
        /// <summary>
        /// Reads the update rate for a servo and mode. One serial data field is required, and the
        /// NABTO reply is accepted only when its echoed name is "GetPidUpdateRate".
        /// </summary>
        public bool GetPidUpdateRate(byte ServoIndex, PidModeEnum PidMode, 
				out GetPidUpdateRateResp GetPidUpdateRateResp, out string errorMsg)
				{
				GetPidUpdateRateResp = null;
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.GetPidUpdateRate(m_commType, ServoIndex, PidMode);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // One data field is required, so the reply must split into exactly four
                        // fields.
                        if (CheckValidSerialResponse(response, 1, out errorMsg) == true)
                        {
                            List<String> strList = new List<String>(response.Split(','));
                            strList.RemoveRange(0, 3);
                            GetPidUpdateRateResp = new GetPidUpdateRateResp(strList);
                            boolSuccess = true;
                        }
                    }

                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.GetPidUpdateRate(m_commType, ServoIndex, PidMode);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            if (deviceGenericCmdResp.request.cmdName == "GetPidUpdateRate")
                            {
                                GetPidUpdateRateResp = new GetPidUpdateRateResp(deviceGenericCmdResp.response.responseParameters);
                                boolSuccess = true;
                            }
                            else
                            {
                                errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName +
                                           "does not match command response type of GetPidUpdateRateResp.";
                            }
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
                
				}

				
        /// <summary>
        /// Sends GetServoName for one servo but returns only a flag and message; no name value is
        /// handed back. On the serial path it uses a zero-parameter check, so only a three-field
        /// acknowledgement counts as success.
        /// </summary>
        public bool GetServoName(byte ServoIndex, 
				out string errorMsg)
				{
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.GetServoName(m_commType, ServoIndex);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // With numRespParams 0, a reply such as "$5,2,ACK, name" has four fields
                        // and fails the count check, reporting a serial response error.
                        if (CheckValidSerialResponse(response, 0, out errorMsg) == true)
                        {
                            boolSuccess = true;
                        }
                    }
                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.GetServoName(m_commType, ServoIndex);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        // Only the status is checked here; neither the echoed cmdName nor
                        // responseParameters is read.
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            boolSuccess = true;
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;	
                
				}

				
        /// <summary>
        /// Reads the status of one servo into GetServoStatusResp. This command expects the most
        /// serial data fields in this class: seven, so a valid reply splits into ten fields.
        /// </summary>
        public bool GetServoStatus(byte ServoIndex, 
				out GetServoStatusResp GetServoStatusResp, out string errorMsg)
				{
				GetServoStatusResp = null;
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.GetServoStatus(m_commType, ServoIndex);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // Seven values must follow the header. A reply carrying six gets "Invalid
                        // number of response parameters", and one carrying eight gets a serial
                        // response error with the whole line.
                        if (CheckValidSerialResponse(response, 7, out errorMsg) == true)
                        {
                            List<String> strList = new List<String>(response.Split(','));
                            // The seven remaining strings are passed to GetServoStatusResp in the
                            // order the device sent them.
                            strList.RemoveRange(0, 3);
                            GetServoStatusResp = new GetServoStatusResp(strList);
                            boolSuccess = true;
                        }
                    }

                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.GetServoStatus(m_commType, ServoIndex);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            // The reply is parsed only when its echoed name is "GetServoStatus".
                            if (deviceGenericCmdResp.request.cmdName == "GetServoStatus")
                            {
                                GetServoStatusResp = new GetServoStatusResp(deviceGenericCmdResp.response.responseParameters);
                                boolSuccess = true;
                            }
                            else
                            {
                                errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName +
                                           "does not match command response type of GetServoStatusResp.";
                            }
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
                
				}

				
        /// <summary>
        /// Reads the stability settings for a servo and mode. Two serial data fields are required,
        /// and "GetStabilityParams" must be the echoed name on the NABTO path.
        /// </summary>
        public bool GetStabilityParams(byte ServoIndex, PidModeEnum PidMode, 
				out GetStabilityParamsResp GetStabilityParamsResp, out string errorMsg)
				{
				GetStabilityParamsResp = null;
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.GetStabilityParams(m_commType, ServoIndex, PidMode);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // Two values are needed, so "$5,2,ACK, 50,200" passes with five fields.
                        if (CheckValidSerialResponse(response, 2, out errorMsg) == true)
                        {
                            List<String> strList = new List<String>(response.Split(','));
                            strList.RemoveRange(0, 3);
                            // The two remaining strings go to GetStabilityParamsResp in reply
                            // order.
                            GetStabilityParamsResp = new GetStabilityParamsResp(strList);
                            boolSuccess = true;
                        }
                    }

                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.GetStabilityParams(m_commType, ServoIndex, PidMode);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            if (deviceGenericCmdResp.request.cmdName == "GetStabilityParams")
                            {
                                GetStabilityParamsResp = new GetStabilityParamsResp(deviceGenericCmdResp.response.responseParameters);
                                boolSuccess = true;
                            }
                            else
                            {
                                errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName +
                                           "does not match command response type of GetStabilityParamsResp.";
                            }
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
                
				}

				
        /// <summary>
        /// Sends a target rate for one servo and reports only whether it was acknowledged.
        /// TargetRate goes to the driver unchanged.
        /// </summary>
        public bool RateControl(byte ServoIndex, int TargetRate, 
				out string errorMsg)
				{
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.RateControl(m_commType, ServoIndex, TargetRate);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // A zero-parameter check, so the reply must be exactly the three header
                        // fields.
                        if (CheckValidSerialResponse(response, 0, out errorMsg) == true)
                        {
                            boolSuccess = true;
                        }
                    }
                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.RateControl(m_commType, ServoIndex, TargetRate);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            boolSuccess = true;
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
	
                
				}

				
        /// <summary>
        /// Sends RunPID for a servo and mode. It follows the no-data pattern with a bare serial
        /// acknowledgement or a NABTO success status.
        /// </summary>
        public bool RunPID(byte ServoIndex, PidModeEnum PidMode, 
				out string errorMsg)
				{
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.RunPID(m_commType, ServoIndex, PidMode);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // Any value after the status makes the serial reply fail the exact count
                        // check.
                        if (CheckValidSerialResponse(response, 0, out errorMsg) == true)
                        {
                            boolSuccess = true;
                        }
                    }
                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.RunPID(m_commType, ServoIndex, PidMode);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            boolSuccess = true;
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
                
				}

				
        /// <summary>
        /// Sends minimum and maximum stimulus bounds for a servo and mode, in that order. This
        /// method does not compare them, so a minimum above the maximum is passed on as given.
        /// </summary>
        public bool SetActuatorStimulusBounds(byte ServoIndex, PidModeEnum PidMode, int MinActuatorStimulus, int MaxActuatorStimulus, 
				out string errorMsg)
				{
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.SetActuatorStimulusBounds(m_commType, ServoIndex, PidMode, MinActuatorStimulus, MaxActuatorStimulus);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // A bare acknowledgement is required; NAK replies give "NAK : " followed
                        // by the device's fourth field.
                        if (CheckValidSerialResponse(response, 0, out errorMsg) == true)
                        {
                            boolSuccess = true;
                        }
                    }
                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.SetActuatorStimulusBounds(m_commType, ServoIndex, PidMode, MinActuatorStimulus, MaxActuatorStimulus);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            boolSuccess = true;
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
                
				}

				
        /// <summary>
        /// Sends a weight for a servo and mode. The byte type limits the value to 0 through 255
        /// before it reaches the driver.
        /// </summary>
        public bool SetAvgWeight(byte ServoIndex, PidModeEnum PidMode, byte AvgWeightDTerm, 
				out string errorMsg)
				{
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.SetAvgWeight(m_commType, ServoIndex, PidMode, AvgWeightDTerm);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // Zero data fields are expected, so only a three-field acknowledgement
                        // succeeds.
                        if (CheckValidSerialResponse(response, 0, out errorMsg) == true)
                        {
                            boolSuccess = true;
                        }
                    }
                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.SetAvgWeight(m_commType, ServoIndex, PidMode, AvgWeightDTerm);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            boolSuccess = true;
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
                
				}

				
        /// <summary>
        /// Sends a stability time and the bottom and top deadband values for a servo and mode.
        /// StabilityTime is unsigned, so it cannot be negative. The two deadband ints are not
        /// compared here, so their order is passed on as given.
        /// </summary>
        public bool SetDeadband(byte ServoIndex, PidModeEnum PidMode, uint StabilityTime, int DeadbandBot, int DeadbandTop, 
				out string errorMsg)
				{
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.SetDeadband(m_commType, ServoIndex, PidMode, StabilityTime, DeadbandBot, DeadbandTop);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // A zero-parameter check on the serial reply.
                        if (CheckValidSerialResponse(response, 0, out errorMsg) == true)
                        {
                            boolSuccess = true;
                        }
                    }
                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.SetDeadband(m_commType, ServoIndex, PidMode, StabilityTime, DeadbandBot, DeadbandTop);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            boolSuccess = true;
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
                
				}

				
        /// <summary>
        /// Sends SetHasHomed for one servo. It has the same request, reply and error path as
        /// ClearHasHomed; only the driver text differs.
        /// </summary>
        public bool SetHasHomed(byte ServoIndex, 
				out string errorMsg)
				{
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.SetHasHomed(m_commType, ServoIndex);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // The serial reply must be the three header fields with an AC-prefixed
                        // status.
                        if (CheckValidSerialResponse(response, 0, out errorMsg) == true)
                        {
                            boolSuccess = true;
                        }
                    }
                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.SetHasHomed(m_commType, ServoIndex);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            boolSuccess = true;
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
                
				}

				
        /// <summary>
        /// Sends three gain values for a servo and mode in the order P, I, D. Each goes to the
        /// driver unchanged, and no reply values are read back, so confirming the stored gains
        /// takes separate GetPGain, GetIGain and GetDGain calls.
        /// </summary>
        public bool SetPidCoeff(byte ServoIndex, PidModeEnum PidMode, int PGain, int IGain, int DGain, 
				out string errorMsg)
				{
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.SetPidCoeff(m_commType, ServoIndex, PidMode, PGain, IGain, DGain);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // A zero-parameter check, so any echoed values in the serial reply cause
                        // failure.
                        if (CheckValidSerialResponse(response, 0, out errorMsg) == true)
                        {
                            boolSuccess = true;
                        }
                    }
                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.SetPidCoeff(m_commType, ServoIndex, PidMode, PGain, IGain, DGain);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            boolSuccess = true;
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
                
				}

				
        /// <summary>
        /// Sends an update rate for a servo and mode. The uint type rules out negative rates, and
        /// the value is otherwise passed on unchecked. GetPidUpdateRate reads the same setting back
        /// through the single-value getter path.
        /// </summary>
        public bool SetPidUpdateRate(byte ServoIndex, PidModeEnum PidMode, uint PidUpdateRate, 
				out string errorMsg)
				{
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.SetPidUpdateRate(m_commType, ServoIndex, PidMode, PidUpdateRate);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // Zero data fields are expected in the acknowledgement.
                        if (CheckValidSerialResponse(response, 0, out errorMsg) == true)
                        {
                            boolSuccess = true;
                        }
                    }
                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.SetPidUpdateRate(m_commType, ServoIndex, PidMode, PidUpdateRate);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            boolSuccess = true;
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
                
				}

				
        /// <summary>
        /// Sends a target set point for one servo, without a mode. It reports only the
        /// acknowledgement, not whether the servo reached the target.
        /// </summary>
        public bool SetPointControl(byte ServoIndex, int TargetSetPoint, 
				out string errorMsg)
				{
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.SetPointControl(m_commType, ServoIndex, TargetSetPoint);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // The three-field acknowledgement is the only accepted serial reply.
                        if (CheckValidSerialResponse(response, 0, out errorMsg) == true)
                        {
                            boolSuccess = true;
                        }
                    }
                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.SetPointControl(m_commType, ServoIndex, TargetSetPoint);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            boolSuccess = true;
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
                
                
				}

				
        /// <summary>
        /// Sets the process-value bounds of a servo for a mode.
        /// </summary>
        public bool SetPVBounds(byte ServoIndex, PidModeEnum PidMode, int MinPV, int MaxPV, 
				out string errorMsg)
				{
				// MinPV and MaxPV are passed to the driver in that order and are not compared
				// here. The rest follows the no-data pattern shared with the other setters.
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.SetPVBounds(m_commType, ServoIndex, PidMode, MinPV, MaxPV);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // A zero-parameter check, so "$5,2,ACK" succeeds and any trailing value
                        // fails.
                        if (CheckValidSerialResponse(response, 0, out errorMsg) == true)
                        {
                            boolSuccess = true;
                        }
                    }
                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.SetPVBounds(m_commType, ServoIndex, PidMode, MinPV, MaxPV);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            boolSuccess = true;
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
                
				}

				
        /// <summary>
        /// Sends a stability tolerance and a stability time for a servo and mode, both unsigned.
        /// GetStabilityParams reads these settings back as two values.
        /// </summary>
        public bool SetStabilityParams(byte ServoIndex, PidModeEnum PidMode, uint StabilityTol, uint StabilityTime, 
				out string errorMsg)
				{
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.SetStabilityParams(m_commType, ServoIndex, PidMode, StabilityTol, StabilityTime);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // No data fields are expected in the serial acknowledgement.
                        if (CheckValidSerialResponse(response, 0, out errorMsg) == true)
                        {
                            boolSuccess = true;
                        }
                    }
                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.SetStabilityParams(m_commType, ServoIndex, PidMode, StabilityTol, StabilityTime);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            boolSuccess = true;
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				return boolSuccess;
                
				}

				
        /// <summary>
        /// Sends a raw set point for a servo and mode. Its parameters and reply handling are the
        /// same as ChangeRawPIDSetPoint, and only the driver command text differs.
        /// </summary>
        public bool UpdateRawPidSetPoint(byte ServoIndex, PidModeEnum PidMode, int RawPIDSetPt, 
				out string errorMsg)
				{
				errorMsg = "";
				bool boolSuccess = false;

                if (m_commType == CommType.SERIAL)
                {
                    string command = m_finalAddress + ", " + m_boardType + ", " + m_ServoCntrlNabtoDriver.UpdateRawPidSetPoint(m_commType, ServoIndex, PidMode, RawPIDSetPt);

                    if (m_serialComm.WriteToPort(command, out errorMsg) == true)
                    {
                        string response = m_serialComm.ReadLineFromPort();
                        response = response.Replace("ACK ", "ACK, ");
                        // A zero-parameter check, so success means a bare three-field
                        // acknowledgement.
                        if (CheckValidSerialResponse(response, 0, out errorMsg) == true)
                        {
                            boolSuccess = true;
                        }
                    }
                }
                else if (m_commType == CommType.NABTO)
                {
                    String command = StartOfURL() +
                  m_ServoCntrlNabtoDriver.UpdateRawPidSetPoint(m_commType, ServoIndex, PidMode, RawPIDSetPt);

                    DeviceGenericCmdResp deviceGenericCmdResp;
                    if (m_nabtoComm.SendCommand(command, out deviceGenericCmdResp, out errorMsg) == true)
                    {
                        if (deviceGenericCmdResp.response.responseStatus == (int)CBusStatusCode.CBUS_STATUS_SUCCESS)
                        {
                            boolSuccess = true;
                        }
                        else
                        {
                            errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus
                            + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                        }
                    }
                }
				// This is true only when the reply passed the transport's checks. Otherwise
				// errorMsg holds the message from the failed write, the reply check, SendCommand
				// or the status comparison.
				return boolSuccess;
                }
    }

}
