/*
 * Wraps the sensor board's command set in one method per command and sends each over one of two
 * transports chosen at construction: a serial port or a Nabto connection. Every command method
 * gets its command text from the shared BRIRONORSensorsNabtoDriver. On serial, the method puts the
 * final address and board type in front, writes the line, reads one reply line, checks it with
 * CheckValidSerialResponse and strips the three header fields. On Nabto, it puts StartOfURL in
 * front, sends through NabtoComm and checks the returned status and command name. Each method
 * returns success as a bool, with details in an errorMsg out parameter and any parsed reply in a
 * typed out object that stays null on failure.
 */
using System;
using System.Collections.Generic;

using CmdSetApi.BRIRONORSensors;
using System.IO.Ports;
using Newtonsoft.Json;

namespace CmdSetApi
{
    public class BRIRONORSensorsCmdSetApi
    {
        /// <summary>
        /// Created by both constructors. Every command method asks it for the command text and
        /// passes m_commType, so the same call yields the text for whichever transport this
        /// instance uses.
        /// </summary>
        BRIRONORSensorsNabtoDriver m_BRIRONORSensorsNabtoDriver; // Handle the encoding and decoding of the commands
        /// <summary>
        /// Set only by the Nabto constructor. StartOfURL reads it for the paired device ID, and
        /// every Nabto branch sends through it. On a serial instance it stays null, and no code on
        /// the serial path reads it.
        /// </summary>
        NabtoComm m_nabtoComm;
        /// <summary>
        /// Set only by the serial constructor and used only inside SERIAL branches, to write one
        /// command line and read back one reply line.
        /// </summary>
        SerialComm m_serialComm;
        /// <summary>
        /// Set by both constructors. It is the first field of every serial command line and the
        /// finalAddress value in every Nabto URL.
        /// </summary>
        int m_finalAddress;
        /// <summary>
        /// Set only by the Nabto constructor and written into the URL as sourceAddress. A serial
        /// instance leaves it at 0 and never reads it.
        /// </summary>
        int m_sourceAddress;
        /// <summary>
        /// Set only by the serial constructor and sent as the second field of each serial command.
        /// A Nabto instance leaves it at 0 and never reads it.
        /// </summary>
        int m_boardType;
        /// <summary>
        /// Fixed at construction and never changed afterwards, so one instance always talks over a
        /// single transport. Every command method branches on it.
        /// </summary>
        CommType m_commType;

        /// <summary>
        /// Builds an instance that sends each command as a Nabto URL through comm. The serial port
        /// and board type stay unset because only the Nabto branches run.
        /// </summary>
        public BRIRONORSensorsCmdSetApi(int finalAddress, int sourceAddress, NabtoComm comm)
        {
            m_finalAddress = finalAddress;
            m_sourceAddress = sourceAddress;
            m_nabtoComm = comm;
            m_BRIRONORSensorsNabtoDriver = new BRIRONORSensorsNabtoDriver();
            m_commType = CommType.NABTO;
        }

        /// <summary>
        /// Builds an instance that writes each command as a text line to comm. This path has no
        /// source address, only the board type, which goes into every command line.
        /// </summary>
        public BRIRONORSensorsCmdSetApi(int finalAddress, int boardType, SerialComm comm)
        {
            m_finalAddress = finalAddress;
            m_boardType = boardType;
            m_serialComm = comm;
            m_BRIRONORSensorsNabtoDriver = new BRIRONORSensorsNabtoDriver();
            m_commType = CommType.SERIAL;
        }

        private string StartOfURL() 
        {
            string urlString = "nabto://" + m_nabtoComm.PairedDeviceID + "/DeviceGenericCmd.json?";
            // The verbatim string doubles each quote, so the output carries literal quotation
            // marks around the JSON keys.
            string urlParamString = @"json={""request"":{""sourceAddress"":" + m_sourceAddress.ToString();
            urlParamString += @", ""finalAddress"":" + m_finalAddress.ToString();
            return urlString + urlParamString; 
        }

        /// <summary>
        /// Accepts a reply only if all of these hold: it starts with '$'; its third comma-separated
        /// field begins with AC after trimming and upper-casing; and it has exactly numRespParams +
        /// 3 fields. Any other shape returns false with a message that says which test failed.
        /// </summary>
        private bool CheckValidSerialResponse(string response, int numRespParams, out string errorMsg)
        {
            // Cleared first, so a true result always comes with an empty message.
            errorMsg = "";
            // $,BBRSENSORS,ACK,...
            if (response.IndexOf('$') == 0)
            {
                // Split on every comma with no trimming, so spaces around values stay inside the
                // fields.
                string[] responseParams = response.Split(',');
                // Example with numRespParams 2: "$,BBRSENSORS,ACK,10,20" splits into 5 fields, and
                // 5 == 2 + 3, so it passes. "$,BBRSENSORS,ACK,10" has 4 fields and falls to the
                // short-reply branch. A reply with 6 fields fails the count here and, not being a
                // NAK, lands in the final else.
                if (responseParams.Length >= 3 && responseParams[2].Trim().ToUpper().StartsWith("AC") && (responseParams.Length == (numRespParams + 3)))
                {
                    return true;
                }
                else if (responseParams.Length >= 4 && responseParams[2].Trim().ToUpper() == "NAK")
                {
                    // Reached only when the status is exactly NAK and a fourth field exists; that
                    // field is reported as the device's reason. A NAK with only three fields falls
                    // to the count check below instead.
                    errorMsg = "NAK : " + responseParams[3];
                }
                else if (responseParams.Length < (numRespParams + 3))
                {
                    // Fires for any non-NAK reply with fewer fields than expected, including an
                    // acknowledged reply that is short of values.
                    errorMsg = "Invalid number of response parameters";
                }
                else
                {
                    // Catches the remaining cases, such as too many fields or an unknown status
                    // with enough fields, and returns the whole raw reply for diagnosis.
                    errorMsg = "Serial Response Error : " + response;
                }
            }
            else
            {
                // A reply with '$' anywhere but the first character, or with no '$' at all, lands
                // here.
                errorMsg = "Invalid response, no $ found.";
            }

            // Every path except the exact match ends here, with errorMsg already set.
            return false;
        }

        /// <summary>
        /// Builds an uppercase hex string with two digits per character; for example, "AB" gives
        /// "4142". An empty input returns an empty string.
        /// </summary>
        public string ConvertToBytes(string input)
        {
            string retVal = "";
            string chars = input;
            for (int i = 0; i < chars.Length; i++)
            {
                // The cast keeps only the low 8 bits of each UTF-16 code unit, so U+0141 becomes
                // 0x41. Characters above U+00FF therefore do not round-trip.
                byte value = (byte)chars[i];
                // X2 pads to two digits, so 0x0A becomes "0A" and every input byte takes exactly
                // two output characters.
                retVal += value.ToString("X2");
            }
            return retVal;
        }

        /// <summary>
        /// Same hex encoding for raw bytes: { 0x0A, 0xFF } gives "0AFF", and an empty array gives
        /// an empty string.
        /// </summary>
        public string ConvertToBytes(byte[] input)
        {
            string retVal = "";
            foreach (byte value in input)
            {
                retVal += value.ToString("X2");
            }
            return retVal;
        }

		/// <summary>
		///  Convert from ADC counts to temperature in .01 C
		/// </summary>
		/// <param name="AdcCountsToConvert">
		///  The value to convert from ADC counts to temperature.
		/// </param>
		/// <returns>
		/// ConvertAdcCountsToTempResp : CmdSetApi.BRIRONORSensors.ConvertAdcCountsToTempResp
		/// Result of the command return : System.Boolean
		/// </returns>
		public bool ConvertAdcCountsToTemp(short AdcCountsToConvert, out ConvertAdcCountsToTempResp ConvertAdcCountsToTempResp, out string errorMsg)
        {
            // The out object and message are reset first. Every failing path then returns a null
            // object together with either an empty message or the one set by the layer that
            // failed.
            ConvertAdcCountsToTempResp = null;
            errorMsg = "";
            // Stays false unless a transport branch fully validates the reply.
            bool retVal = false;

			// Serial path: one request line out, one reply line back, with no retry. If the write
			// fails, its own error message is returned unchanged and nothing is read.
			if (m_commType == CommType.SERIAL)
			{
                string response;
				// Example: final address 7 and board type 2 give "7, 2, " followed by the driver's
				// text for this command and the counts value.
				string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORSensorsNabtoDriver.ConvertAdcCountsToTemp(m_commType, AdcCountsToConvert);
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    // Reads exactly one line, so the reply to this command must arrive on a single
                    // line. The read happens only after a successful write.
                    response = m_serialComm.ReadLineFromPort();
                    // Changes a space after ACK into a comma and space. A reply such as
                    // "$,BBRSENSORS,ACK 1234" then splits into four fields, with the value in its
                    // own field, before the count check.
                    response = response.Replace("ACK ", "ACK, ");
                    // One value is expected, so the reply must have exactly four comma-separated
                    // fields.
                    if (CheckValidSerialResponse(response, 1, out errorMsg))
                    {
                        List<string> list = new List<string>(response.Split(','));
                        // remove command type, command and command status from list
                        list.RemoveRange(0, 3);
                        // The single remaining entry goes to the response object. It keeps any
                        // space that followed the comma, because no trimming is done here.
                        ConvertAdcCountsToTempResp = new ConvertAdcCountsToTempResp(list);
                        retVal = true;
                    }
                }
			}
			else if (m_commType == CommType.NABTO)
			{
				// Nabto path: the driver text is appended to the open JSON request from StartOfURL
				// to form the full URL.
				string urlCmd = StartOfURL() + m_BRIRONORSensorsNabtoDriver.ConvertAdcCountsToTemp(m_commType, AdcCountsToConvert);

				// If SendCommand fails, its message is passed straight through. On success, the
				// reply's response and request parts are inspected below.
				if (m_nabtoComm.SendCommand(urlCmd, out DeviceGenericCmdResp deviceGenericCmdResp, out errorMsg))
				{
					// Any status other than 1 counts as a device-side failure, and its status and
					// error code go into errorMsg.
					if (deviceGenericCmdResp.response.responseStatus == 1) // Successful command
					{
						// The echoed request name must equal this command's name, so a reply
						// belonging to a different command is never parsed as this type.
						if (deviceGenericCmdResp.request.cmdName == "ConvertAdcCountsToTemp") ///< Name of the command
						{
							// The response parameters are handed over as received. Unlike the
							// serial path, no field-count check is made here.
							ConvertAdcCountsToTempResp = new ConvertAdcCountsToTempResp(deviceGenericCmdResp.response.responseParameters);
							retVal = true;
						}
						else
						{
							// Names the command that actually answered, so the caller can see
							// which reply arrived.
							errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of ConvertAdcCountsToTempResp.";
						}
					}
					else
					{
						errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
			}

			// Returns false with an empty message only if neither branch ran. That case cannot
			// arise from the two constructors, which always set SERIAL or NABTO.
			return retVal;
		}

		/// <summary>
		///  Convert from deg C * 100 to counts
		/// </summary>
		/// <param name="TemperatureToConvert">
		///  The value to convert from temperature to ADC counts.
		/// </param>
		/// <returns>
		/// ConvertTempToLegAdcResp : CmdSetApi.BRIRONORSensors.ConvertTempToLegAdcResp
		/// Result of the command return : System.Boolean
		/// </returns>
		public bool ConvertTempToLegAdc(int TemperatureToConvert, out ConvertTempToLegAdcResp ConvertTempToLegAdcResp, out string errorMsg)
        {
            // Same reset as the other query methods, so a failure always leaves
            // ConvertTempToLegAdcResp null.
            ConvertTempToLegAdcResp = null;
            errorMsg = "";
            bool retVal = false;

			if (m_commType == CommType.SERIAL)
			{
                string response;
				// Example: final address 7, board type 2 and a temperature of 2500 (25.00 C, going
				// by the summary above) produce a line that starts "7, 2, ", followed by whatever
				// the driver makes of 2500.
				string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORSensorsNabtoDriver.ConvertTempToLegAdc(m_commType, TemperatureToConvert);
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    // One blocking read of a single reply line, attempted only after the write
                    // succeeded.
                    response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // The converted count is the only value, so a valid reply has exactly four
                    // fields.
                    if (CheckValidSerialResponse(response, 1, out errorMsg))
                    {
                        List<string> list = new List<string>(response.Split(','));
                        // remove command type, command and command status from list
                        list.RemoveRange(0, 3);
                        // Built from the one value left after the three header fields are removed.
                        ConvertTempToLegAdcResp = new ConvertTempToLegAdcResp(list);
                        retVal = true;
                    }
                }
			}
			else if (m_commType == CommType.NABTO)
			{
				// The temperature is an int here, while ConvertAdcCountsToTemp takes a short.
				// Either way, the driver encodes the value into the URL tail.
				string urlCmd = StartOfURL() + m_BRIRONORSensorsNabtoDriver.ConvertTempToLegAdc(m_commType, TemperatureToConvert);

				if (m_nabtoComm.SendCommand(urlCmd, out DeviceGenericCmdResp deviceGenericCmdResp, out errorMsg))
				{
					if (deviceGenericCmdResp.response.responseStatus == 1) // Successful command
					{
						// This literal must equal the name the device echoes for this request;
						// otherwise every reply is rejected as a mismatch.
						if (deviceGenericCmdResp.request.cmdName == "ConvertTempToLegAdc") ///< Name of the command
						{
							ConvertTempToLegAdcResp = new ConvertTempToLegAdcResp(deviceGenericCmdResp.response.responseParameters);
							retVal = true;
						}
						else
						{
							errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of ConvertTempToLegAdcResp.";
						}
					}
					else
					{
						// The status and error code are copied as numbers into the message, so a
						// caller can tell device failures from transport failures.
						errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		///  Disable the ADC lockout
		/// </summary>
		/// <returns>
		/// Result of the command return : System.Boolean
		/// </returns>
		public bool DisableWatchdog(out string errorMsg)
        {
            // This command returns no payload, so only errorMsg and the bool report the outcome.
            errorMsg = "";
            bool retVal = false;

			if (m_commType == CommType.SERIAL)
			{
                string response;
				// The command carries no arguments beyond the address and board type prefix.
				string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORSensorsNabtoDriver.DisableWatchdog(m_commType);
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Zero values: "$,BBRSENSORS,ACK" passes, and any extra field makes the check
                    // fail.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        retVal = true;
                    }
                }
			}
			else if (m_commType == CommType.NABTO)
			{
				string urlCmd = StartOfURL() + m_BRIRONORSensorsNabtoDriver.DisableWatchdog(m_commType);

				// Same URL framing as the query commands; only the driver text differs.
				if (m_nabtoComm.SendCommand(urlCmd, out DeviceGenericCmdResp deviceGenericCmdResp, out errorMsg))
				{
					// With no payload to parse, no command-name check is made. Status 1 alone
					// counts as success.
					if (deviceGenericCmdResp.response.responseStatus == 1) // Successful command
					{
						retVal = true;
					}
					else
					{
						// On failure, the device's status and error code are the only detail
						// returned.
						errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
			}

			return retVal;
		}

		/// <param name="DebugOutput">
		///  the debug output selection
		/// </param>
		/// <param name="DebugLevel">
		///  define the level of debug output 0 - 4
		/// </param>
		/// <returns>
		/// Result of the command return : System.Boolean
		/// </returns>
		public bool EnableDebugOut(DebugOutputEnum DebugOutput, DebugLevelEnum DebugLevel, out string errorMsg)
        {
            // No payload is returned, so the bool and errorMsg are the whole result.
            errorMsg = "";
            bool retVal = false;

			if (m_commType == CommType.SERIAL)
			{
                string response;
				// Both enum values go to the driver, which decides how they appear in the command
				// text.
				string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORSensorsNabtoDriver.EnableDebugOut(m_commType, DebugOutput, DebugLevel);
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // An acknowledged reply with exactly three fields is the only success case.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        retVal = true;
                    }
                }
			}
			else if (m_commType == CommType.NABTO)
			{
				// The same two enum values go into the Nabto URL tail through the same driver
				// call, so both transports encode them the same way.
				string urlCmd = StartOfURL() + m_BRIRONORSensorsNabtoDriver.EnableDebugOut(m_commType, DebugOutput, DebugLevel);

				if (m_nabtoComm.SendCommand(urlCmd, out DeviceGenericCmdResp deviceGenericCmdResp, out errorMsg))
				{
					if (deviceGenericCmdResp.response.responseStatus == 1) // Successful command
					{
						// Success rests on the status alone; the command name in the reply is not
						// compared.
						retVal = true;
					}
					else
					{
						errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		///  get the current Deflection scaling
		/// </summary>
		/// <returns>
		/// GetDeflectionScalingResp : CmdSetApi.BRIRONORSensors.GetDeflectionScalingResp
		/// Result of the command return : System.Boolean
		/// </returns>
		public bool GetDeflectionScaling(out GetDeflectionScalingResp GetDeflectionScalingResp, out string errorMsg)
        {
            // Reset first, so GetDeflectionScalingResp is non-null only when the method returns
            // true.
            GetDeflectionScalingResp = null;
            errorMsg = "";
            bool retVal = false;

			if (m_commType == CommType.SERIAL)
			{
                string response;
				// No arguments beyond the address and board type prefix are sent.
				string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORSensorsNabtoDriver.GetDeflectionScaling(m_commType);
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Two values are expected, so the reply must split into exactly five fields,
                    // as in "$,BBRSENSORS,ACK,100,-5".
                    if (CheckValidSerialResponse(response, 2, out errorMsg))
                    {
                        List<string> list = new List<string>(response.Split(','));
                        // remove command type, command and command status from list
                        list.RemoveRange(0, 3);
                        // After the header fields are removed, the two values remain in the order
                        // the device sent them.
                        GetDeflectionScalingResp = new GetDeflectionScalingResp(list);
                        retVal = true;
                    }
                }
			}
			else if (m_commType == CommType.NABTO)
			{
				string urlCmd = StartOfURL() + m_BRIRONORSensorsNabtoDriver.GetDeflectionScaling(m_commType);

				if (m_nabtoComm.SendCommand(urlCmd, out DeviceGenericCmdResp deviceGenericCmdResp, out errorMsg))
				{
					if (deviceGenericCmdResp.response.responseStatus == 1) // Successful command
					{
						// The echoed name guards against parsing a reply to some other command as
						// a deflection scaling.
						if (deviceGenericCmdResp.request.cmdName == "GetDeflectionScaling") ///< Name of the command
						{
							// The Nabto parameters reach the same response type as the serial
							// list, so its constructor must accept both sources.
							GetDeflectionScalingResp = new GetDeflectionScalingResp(deviceGenericCmdResp.response.responseParameters);
							retVal = true;
						}
						else
						{
							errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetDeflectionScalingResp.";
						}
					}
					else
					{
						errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		///  get the current Deflection legacy scaling
		/// </summary>
		/// <returns>
		/// GetLegacyDeflectionScalingResp : CmdSetApi.BRIRONORSensors.GetLegacyDeflectionScalingResp
		/// Result of the command return : System.Boolean
		/// </returns>
		public bool GetLegacyDeflectionScaling(out GetLegacyDeflectionScalingResp GetLegacyDeflectionScalingResp, out string errorMsg)
        {
            // Reset first, so a failed call leaves the response null.
            GetLegacyDeflectionScalingResp = null;
            errorMsg = "";
            bool retVal = false;

			if (m_commType == CommType.SERIAL)
			{
                string response;
				// Same framing as GetDeflectionScaling; only the driver command differs.
				string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORSensorsNabtoDriver.GetLegacyDeflectionScaling(m_commType);
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Two values again: exactly five fields, or the call fails with a count or
                    // format message.
                    if (CheckValidSerialResponse(response, 2, out errorMsg))
                    {
                        List<string> list = new List<string>(response.Split(','));
                        // remove command type, command and command status from list
                        list.RemoveRange(0, 3);
                        // Receives the two remaining values after the header is stripped.
                        GetLegacyDeflectionScalingResp = new GetLegacyDeflectionScalingResp(list);
                        retVal = true;
                    }
                }
			}
			else if (m_commType == CommType.NABTO)
			{
				string urlCmd = StartOfURL() + m_BRIRONORSensorsNabtoDriver.GetLegacyDeflectionScaling(m_commType);

				if (m_nabtoComm.SendCommand(urlCmd, out DeviceGenericCmdResp deviceGenericCmdResp, out errorMsg))
				{
					if (deviceGenericCmdResp.response.responseStatus == 1) // Successful command
					{
						// This name has to match the device's echo exactly, case included, because
						// an ordinary string equality is used.
						if (deviceGenericCmdResp.request.cmdName == "GetLegacyDeflectionScaling") ///< Name of the command
						{
							GetLegacyDeflectionScalingResp = new GetLegacyDeflectionScalingResp(deviceGenericCmdResp.response.responseParameters);
							retVal = true;
						}
						else
						{
							errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetLegacyDeflectionScalingResp.";
						}
					}
					else
					{
						errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		///  get the current Load legacy scaling
		/// </summary>
		/// <returns>
		/// GetLegacyLoadScalingResp : CmdSetApi.BRIRONORSensors.GetLegacyLoadScalingResp
		/// Result of the command return : System.Boolean
		/// </returns>
		public bool GetLegacyLoadScaling(out GetLegacyLoadScalingResp GetLegacyLoadScalingResp, out string errorMsg)
        {
            // Reset first, so a failed call leaves the response null.
            GetLegacyLoadScalingResp = null;
            errorMsg = "";
            bool retVal = false;

			if (m_commType == CommType.SERIAL)
			{
                string response;
				// Carries no arguments beyond the address and board type prefix.
				string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORSensorsNabtoDriver.GetLegacyLoadScaling(m_commType);
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Two values, so exactly five fields in the acknowledged reply.
                    if (CheckValidSerialResponse(response, 2, out errorMsg))
                    {
                        List<string> list = new List<string>(response.Split(','));
                        // remove command type, command and command status from list
                        list.RemoveRange(0, 3);
                        // The remaining two entries are passed on untrimmed.
                        GetLegacyLoadScalingResp = new GetLegacyLoadScalingResp(list);
                        retVal = true;
                    }
                }
			}
			else if (m_commType == CommType.NABTO)
			{
				string urlCmd = StartOfURL() + m_BRIRONORSensorsNabtoDriver.GetLegacyLoadScaling(m_commType);

				if (m_nabtoComm.SendCommand(urlCmd, out DeviceGenericCmdResp deviceGenericCmdResp, out errorMsg))
				{
					if (deviceGenericCmdResp.response.responseStatus == 1) // Successful command
					{
						// Rejects a reply whose echoed request name differs from this command.
						if (deviceGenericCmdResp.request.cmdName == "GetLegacyLoadScaling") ///< Name of the command
						{
							GetLegacyLoadScalingResp = new GetLegacyLoadScalingResp(deviceGenericCmdResp.response.responseParameters);
							retVal = true;
						}
						else
						{
							errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetLegacyLoadScalingResp.";
						}
					}
					else
					{
						errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		///  get the current legacy status of the control loop in ADC counts
		/// </summary>
		/// <returns>
		/// GetLegacyStatusResp : CmdSetApi.BRIRONORSensors.GetLegacyStatusResp
		/// Result of the command return : System.Boolean
		/// </returns>
		public bool GetLegacyStatus(out GetLegacyStatusResp GetLegacyStatusResp, out string errorMsg)
        {
            // Reset first, so GetLegacyStatusResp stays null on every failing path.
            GetLegacyStatusResp = null;
            errorMsg = "";
            bool retVal = false;

			if (m_commType == CommType.SERIAL)
			{
                string response;
				// No arguments: only the address and board type prefix plus the driver text.
				string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORSensorsNabtoDriver.GetLegacyStatus(m_commType);
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Four values are expected, so a valid reply splits into exactly seven fields.
                    if (CheckValidSerialResponse(response, 4, out errorMsg))
                    {
                        List<string> list = new List<string>(response.Split(','));
                        // remove command type, command and command status from list
                        list.RemoveRange(0, 3);
                        // Built from the four entries left after RemoveRange takes away the
                        // header.
                        GetLegacyStatusResp = new GetLegacyStatusResp(list);
                        retVal = true;
                    }
                }
			}
			else if (m_commType == CommType.NABTO)
			{
				string urlCmd = StartOfURL() + m_BRIRONORSensorsNabtoDriver.GetLegacyStatus(m_commType);

				if (m_nabtoComm.SendCommand(urlCmd, out DeviceGenericCmdResp deviceGenericCmdResp, out errorMsg))
				{
					if (deviceGenericCmdResp.response.responseStatus == 1) // Successful command
					{
						// A status reply for another command is turned away here rather than
						// parsed.
						if (deviceGenericCmdResp.request.cmdName == "GetLegacyStatus") ///< Name of the command
						{
							GetLegacyStatusResp = new GetLegacyStatusResp(deviceGenericCmdResp.response.responseParameters);
							retVal = true;
						}
						else
						{
							errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetLegacyStatusResp.";
						}
					}
					else
					{
						errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		///  get the current temp legacy scaling
		/// </summary>
		/// <returns>
		/// GetLegacyTempScalingResp : CmdSetApi.BRIRONORSensors.GetLegacyTempScalingResp
		/// Result of the command return : System.Boolean
		/// </returns>
		public bool GetLegacyTempScaling(out GetLegacyTempScalingResp GetLegacyTempScalingResp, out string errorMsg)
        {
            // Reset first, so a failed call leaves the response null.
            GetLegacyTempScalingResp = null;
            errorMsg = "";
            bool retVal = false;

			if (m_commType == CommType.SERIAL)
			{
                string response;
				// Same request shape as the other scaling queries.
				string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORSensorsNabtoDriver.GetLegacyTempScaling(m_commType);
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Two values: exactly five fields are needed for success.
                    if (CheckValidSerialResponse(response, 2, out errorMsg))
                    {
                        List<string> list = new List<string>(response.Split(','));
                        // remove command type, command and command status from list
                        list.RemoveRange(0, 3);
                        // The two remaining entries become the temperature scaling response.
                        GetLegacyTempScalingResp = new GetLegacyTempScalingResp(list);
                        retVal = true;
                    }
                }
			}
			else if (m_commType == CommType.NABTO)
			{
				string urlCmd = StartOfURL() + m_BRIRONORSensorsNabtoDriver.GetLegacyTempScaling(m_commType);

				if (m_nabtoComm.SendCommand(urlCmd, out DeviceGenericCmdResp deviceGenericCmdResp, out errorMsg))
				{
					if (deviceGenericCmdResp.response.responseStatus == 1) // Successful command
					{
						// The string must match the device's echo exactly.
						if (deviceGenericCmdResp.request.cmdName == "GetLegacyTempScaling") ///< Name of the command
						{
							GetLegacyTempScalingResp = new GetLegacyTempScalingResp(deviceGenericCmdResp.response.responseParameters);
							retVal = true;
						}
						else
						{
							errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetLegacyTempScalingResp.";
						}
					}
					else
					{
						errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		///  get the current load scaling
		/// </summary>
		/// <returns>
		/// GetLoadScalingResp : CmdSetApi.BRIRONORSensors.GetLoadScalingResp
		/// Result of the command return : System.Boolean
		/// </returns>
		public bool GetLoadScaling(out GetLoadScalingResp GetLoadScalingResp, out string errorMsg)
        {
            // Reset first, so a failed call leaves the response null.
            GetLoadScalingResp = null;
            errorMsg = "";
            bool retVal = false;

			if (m_commType == CommType.SERIAL)
			{
                string response;
				// No arguments beyond the address and board type prefix.
				string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORSensorsNabtoDriver.GetLoadScaling(m_commType);
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Two values: five fields in total, three of them header.
                    if (CheckValidSerialResponse(response, 2, out errorMsg))
                    {
                        List<string> list = new List<string>(response.Split(','));
                        // remove command type, command and command status from list
                        list.RemoveRange(0, 3);
                        // Built from the two values left after the header is removed.
                        GetLoadScalingResp = new GetLoadScalingResp(list);
                        retVal = true;
                    }
                }
			}
			else if (m_commType == CommType.NABTO)
			{
				string urlCmd = StartOfURL() + m_BRIRONORSensorsNabtoDriver.GetLoadScaling(m_commType);

				if (m_nabtoComm.SendCommand(urlCmd, out DeviceGenericCmdResp deviceGenericCmdResp, out errorMsg))
				{
					if (deviceGenericCmdResp.response.responseStatus == 1) // Successful command
					{
						// Guards against another command's reply being taken as load scaling.
						if (deviceGenericCmdResp.request.cmdName == "GetLoadScaling") ///< Name of the command
						{
							GetLoadScalingResp = new GetLoadScalingResp(deviceGenericCmdResp.response.responseParameters);
							retVal = true;
						}
						else
						{
							errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetLoadScalingResp.";
						}
					}
					else
					{
						errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		///  Get the current PID values
		/// </summary>
		/// <returns>
		/// GetPIDValuesResp : CmdSetApi.BRIRONORSensors.GetPIDValuesResp
		/// Result of the command return : System.Boolean
		/// </returns>
		public bool GetPIDValues(out GetPIDValuesResp GetPIDValuesResp, out string errorMsg)
        {
            // Reset first, so GetPIDValuesResp is non-null only on success.
            GetPIDValuesResp = null;
            errorMsg = "";
            bool retVal = false;

			if (m_commType == CommType.SERIAL)
			{
                string response;
				// No arguments; the device reports its current settings.
				string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORSensorsNabtoDriver.GetPIDValues(m_commType);
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Four values are expected, matching the four arguments of SetPIDValues, so
                    // the reply needs exactly seven fields.
                    if (CheckValidSerialResponse(response, 4, out errorMsg))
                    {
                        List<string> list = new List<string>(response.Split(','));
                        // remove command type, command and command status from list
                        list.RemoveRange(0, 3);
                        // Receives the four remaining entries in device order.
                        GetPIDValuesResp = new GetPIDValuesResp(list);
                        retVal = true;
                    }
                }
			}
			else if (m_commType == CommType.NABTO)
			{
				string urlCmd = StartOfURL() + m_BRIRONORSensorsNabtoDriver.GetPIDValues(m_commType);

				if (m_nabtoComm.SendCommand(urlCmd, out DeviceGenericCmdResp deviceGenericCmdResp, out errorMsg))
				{
					if (deviceGenericCmdResp.response.responseStatus == 1) // Successful command
					{
						// The echoed name must be GetPIDValues, or the parameters are discarded.
						if (deviceGenericCmdResp.request.cmdName == "GetPIDValues") ///< Name of the command
						{
							GetPIDValuesResp = new GetPIDValuesResp(deviceGenericCmdResp.response.responseParameters);
							retVal = true;
						}
						else
						{
							errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetPIDValuesResp.";
						}
					}
					else
					{
						errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		///  Get the current ADC readings
		/// </summary>
		/// <returns>
		/// GetRawReadingsResp : CmdSetApi.BRIRONORSensors.GetRawReadingsResp
		/// Result of the command return : System.Boolean
		/// </returns>
		public bool GetRawReadings(out GetRawReadingsResp GetRawReadingsResp, out string errorMsg)
        {
            // Reset first, so a failed call leaves the response null.
            GetRawReadingsResp = null;
            errorMsg = "";
            bool retVal = false;

			if (m_commType == CommType.SERIAL)
			{
                string response;
				// No arguments beyond the address and board type prefix.
				string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORSensorsNabtoDriver.GetRawReadings(m_commType);
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Three values, so exactly six fields. A reply with five fields reports too
                    // few parameters, and one with seven returns the raw line.
                    if (CheckValidSerialResponse(response, 3, out errorMsg))
                    {
                        List<string> list = new List<string>(response.Split(','));
                        // remove command type, command and command status from list
                        list.RemoveRange(0, 3);
                        // Built from the three entries left after the header is removed.
                        GetRawReadingsResp = new GetRawReadingsResp(list);
                        retVal = true;
                    }
                }
			}
			else if (m_commType == CommType.NABTO)
			{
				string urlCmd = StartOfURL() + m_BRIRONORSensorsNabtoDriver.GetRawReadings(m_commType);

				if (m_nabtoComm.SendCommand(urlCmd, out DeviceGenericCmdResp deviceGenericCmdResp, out errorMsg))
				{
					if (deviceGenericCmdResp.response.responseStatus == 1) // Successful command
					{
						// A raw-readings reply is parsed only when the echoed name matches.
						if (deviceGenericCmdResp.request.cmdName == "GetRawReadings") ///< Name of the command
						{
							GetRawReadingsResp = new GetRawReadingsResp(deviceGenericCmdResp.response.responseParameters);
							retVal = true;
						}
						else
						{
							errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetRawReadingsResp.";
						}
					}
					else
					{
						errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		///  get the current status
		/// </summary>
		/// <returns>
		/// GetStatusResp : CmdSetApi.BRIRONORSensors.GetStatusResp
		/// Result of the command return : System.Boolean
		/// </returns>
		public bool GetStatus(out GetStatusResp GetStatusResp, out string errorMsg)
        {
            // Reset first, so GetStatusResp stays null on failure.
            GetStatusResp = null;
            errorMsg = "";
            bool retVal = false;

			if (m_commType == CommType.SERIAL)
			{
                string response;
				// No arguments; only the prefix and the driver text are sent.
				string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORSensorsNabtoDriver.GetStatus(m_commType);
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Seven values, the most of any command here, so the reply must split into
                    // exactly ten fields. An eight-value reply fails and returns the raw line in
                    // errorMsg.
                    if (CheckValidSerialResponse(response, 7, out errorMsg))
                    {
                        List<string> list = new List<string>(response.Split(','));
                        // remove command type, command and command status from list
                        list.RemoveRange(0, 3);
                        // Receives the seven values left after the three header fields are
                        // removed.
                        GetStatusResp = new GetStatusResp(list);
                        retVal = true;
                    }
                }
			}
			else if (m_commType == CommType.NABTO)
			{
				string urlCmd = StartOfURL() + m_BRIRONORSensorsNabtoDriver.GetStatus(m_commType);

				if (m_nabtoComm.SendCommand(urlCmd, out DeviceGenericCmdResp deviceGenericCmdResp, out errorMsg))
				{
					if (deviceGenericCmdResp.response.responseStatus == 1) // Successful command
					{
						// The device's echoed name decides whether the parameters are parsed as a
						// status.
						if (deviceGenericCmdResp.request.cmdName == "GetStatus") ///< Name of the command
						{
							GetStatusResp = new GetStatusResp(deviceGenericCmdResp.response.responseParameters);
							retVal = true;
						}
						else
						{
							errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetStatusResp.";
						}
					}
					else
					{
						errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		///  Get the target temp
		/// </summary>
		/// <returns>
		/// GetTargetTempResp : CmdSetApi.BRIRONORSensors.GetTargetTempResp
		/// Result of the command return : System.Boolean
		/// </returns>
		public bool GetTargetTemp(out GetTargetTempResp GetTargetTempResp, out string errorMsg)
        {
            // Reset first, so a failed call leaves the response null.
            GetTargetTempResp = null;
            errorMsg = "";
            bool retVal = false;

			if (m_commType == CommType.SERIAL)
			{
                string response;
				// No arguments beyond the address and board type prefix.
				string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORSensorsNabtoDriver.GetTargetTemp(m_commType);
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Two values are expected, so exactly five fields.
                    if (CheckValidSerialResponse(response, 2, out errorMsg))
                    {
                        List<string> list = new List<string>(response.Split(','));
                        // remove command type, command and command status from list
                        list.RemoveRange(0, 3);
                        // Built from the two remaining entries.
                        GetTargetTempResp = new GetTargetTempResp(list);
                        retVal = true;
                    }
                }
			}
			else if (m_commType == CommType.NABTO)
			{
				string urlCmd = StartOfURL() + m_BRIRONORSensorsNabtoDriver.GetTargetTemp(m_commType);

				if (m_nabtoComm.SendCommand(urlCmd, out DeviceGenericCmdResp deviceGenericCmdResp, out errorMsg))
				{
					if (deviceGenericCmdResp.response.responseStatus == 1) // Successful command
					{
						// The name check keeps a reply to another command from being read as the
						// target temperature.
						if (deviceGenericCmdResp.request.cmdName == "GetTargetTemp") ///< Name of the command
						{
							GetTargetTempResp = new GetTargetTempResp(deviceGenericCmdResp.response.responseParameters);
							retVal = true;
						}
						else
						{
							errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetTargetTempResp.";
						}
					}
					else
					{
						errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		///  Uninitializes all calibration values and re-initializes EEPROM
		/// </summary>
		/// <returns>
		/// Result of the command return : System.Boolean
		/// </returns>
		public bool InitEEPROM(out string errorMsg)
        {
            // No payload is returned; the bool and errorMsg carry the whole result.
            errorMsg = "";
            bool retVal = false;

			if (m_commType == CommType.SERIAL)
			{
                string response;
				// Sent with no arguments, and the device acts on it as soon as it arrives; nothing
				// here asks for confirmation first.
				string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORSensorsNabtoDriver.InitEEPROM(m_commType);
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // An acknowledged three-field reply is the only accepted answer.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        retVal = true;
                    }
                }
			}
			else if (m_commType == CommType.NABTO)
			{
				string urlCmd = StartOfURL() + m_BRIRONORSensorsNabtoDriver.InitEEPROM(m_commType);

				if (m_nabtoComm.SendCommand(urlCmd, out DeviceGenericCmdResp deviceGenericCmdResp, out errorMsg))
				{
					if (deviceGenericCmdResp.response.responseStatus == 1) // Successful command
					{
						// Status 1 alone means success, because there is nothing to parse.
						retVal = true;
					}
					else
					{
						errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		///  Set the deflection 0 reference
		/// </summary>
		/// <param name="DeflectionReference">
		///  the 0 deflection reference
		/// </param>
		/// <returns>
		/// Result of the command return : System.Boolean
		/// </returns>
		public bool SetDeflectionReference(int DeflectionReference, out string errorMsg)
        {
            // No payload is returned, so only the bool and errorMsg report the result.
            errorMsg = "";
            bool retVal = false;

			if (m_commType == CommType.SERIAL)
			{
                string response;
				// The reference value is handed to the driver, which places it in the command text
				// after the prefix.
				string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORSensorsNabtoDriver.SetDeflectionReference(m_commType, DeflectionReference);
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // A write-only command: exactly three fields, with no values echoed back.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        retVal = true;
                    }
                }
			}
			else if (m_commType == CommType.NABTO)
			{
				// The same driver call builds the URL tail, so both transports send the value the
				// same way.
				string urlCmd = StartOfURL() + m_BRIRONORSensorsNabtoDriver.SetDeflectionReference(m_commType, DeflectionReference);

				if (m_nabtoComm.SendCommand(urlCmd, out DeviceGenericCmdResp deviceGenericCmdResp, out errorMsg))
				{
					if (deviceGenericCmdResp.response.responseStatus == 1) // Successful command
					{
						retVal = true;
					}
					else
					{
						errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		///  Set LED brightness
		/// </summary>
		/// <param name="Brightness">
		///  LED Brightness level
		/// </param>
		/// <returns>
		/// Result of the command return : System.Boolean
		/// </returns>
		public bool SetLED(byte Brightness, out string errorMsg)
        {
            // No payload is returned, so only the bool and errorMsg report the result.
            errorMsg = "";
            bool retVal = false;

			if (m_commType == CommType.SERIAL)
			{
                string response;
				// Brightness is a byte, so only 0 to 255 can be passed to the driver.
				string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORSensorsNabtoDriver.SetLED(m_commType, Brightness);
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Success needs an acknowledged reply with no extra fields.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        retVal = true;
                    }
                }
			}
			else if (m_commType == CommType.NABTO)
			{
				// The brightness byte reaches the URL tail through the same driver method as on
				// serial.
				string urlCmd = StartOfURL() + m_BRIRONORSensorsNabtoDriver.SetLED(m_commType, Brightness);

				if (m_nabtoComm.SendCommand(urlCmd, out DeviceGenericCmdResp deviceGenericCmdResp, out errorMsg))
				{
					if (deviceGenericCmdResp.response.responseStatus == 1) // Successful command
					{
						retVal = true;
					}
					else
					{
						errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		///  Set the target temperature.
		/// </summary>
		/// <param name="TemperatureToConvert">
		///  The value to convert from temperature to ADC counts.
		/// </param>
		/// <returns>
		/// Result of the command return : System.Boolean
		/// </returns>
		public bool SetLegacyTargetTemp(int TemperatureToConvert, out string errorMsg)
        {
            // No payload is returned, so only the bool and errorMsg report the result.
            errorMsg = "";
            bool retVal = false;

			if (m_commType == CommType.SERIAL)
			{
                string response;
				// Uses the driver's legacy target command, which is separate from SetTargetTemp
				// below even though the parameter has the same name and type.
				string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORSensorsNabtoDriver.SetLegacyTargetTemp(m_commType, TemperatureToConvert);
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Zero values: exactly three fields are required.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        retVal = true;
                    }
                }
			}
			else if (m_commType == CommType.NABTO)
			{
				// Only the driver command differs from SetTargetTemp; the URL framing is the same.
				string urlCmd = StartOfURL() + m_BRIRONORSensorsNabtoDriver.SetLegacyTargetTemp(m_commType, TemperatureToConvert);

				if (m_nabtoComm.SendCommand(urlCmd, out DeviceGenericCmdResp deviceGenericCmdResp, out errorMsg))
				{
					if (deviceGenericCmdResp.response.responseStatus == 1) // Successful command
					{
						retVal = true;
					}
					else
					{
						errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		///  Sets the PID parameters
		/// </summary>
		/// <param name="PGain">
		///  Value for 'P' in PID loop
		/// </param>
		/// <param name="IGain">
		///  Value for 'I' in PID loop
		/// </param>
		/// <param name="DGain">
		///  Value for 'D' in PID loop
		/// </param>
		/// <param name="PIDRate">
		///  How often the PID loop runs in Hz
		/// </param>
		/// <returns>
		/// Result of the command return : System.Boolean
		/// </returns>
		public bool SetPIDValues(uint PGain, uint IGain, uint DGain, uint PIDRate, out string errorMsg)
        {
            // No payload is returned, so only the bool and errorMsg report the result.
            errorMsg = "";
            bool retVal = false;

			if (m_commType == CommType.SERIAL)
			{
                string response;
				// The four unsigned values go to the driver in P, I, D, rate order. Swapping two
				// of them would still compile, so the order of the arguments matters.
				string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORSensorsNabtoDriver.SetPIDValues(m_commType, PGain, IGain, DGain, PIDRate);
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // The device only acknowledges; to see the stored values, call GetPIDValues.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        retVal = true;
                    }
                }
			}
			else if (m_commType == CommType.NABTO)
			{
				// The same argument order applies on the Nabto path.
				string urlCmd = StartOfURL() + m_BRIRONORSensorsNabtoDriver.SetPIDValues(m_commType, PGain, IGain, DGain, PIDRate);

				if (m_nabtoComm.SendCommand(urlCmd, out DeviceGenericCmdResp deviceGenericCmdResp, out errorMsg))
				{
					if (deviceGenericCmdResp.response.responseStatus == 1) // Successful command
					{
						retVal = true;
					}
					else
					{
						errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		///  Set the temp and load scalings.
		/// </summary>
		/// <param name="Sensor">
		///  the sensor to set the scaling of
		/// </param>
		/// <param name="Gain">
		///  the gain to set
		/// </param>
		/// <param name="Offset">
		///  the offset to set
		/// </param>
		/// <returns>
		/// Result of the command return : System.Boolean
		/// </returns>
		public bool SetSensorScaling(SensorEnum Sensor, int Gain, int Offset, out string errorMsg)
        {
            // No payload is returned, so only the bool and errorMsg report the result.
            errorMsg = "";
            bool retVal = false;

			if (m_commType == CommType.SERIAL)
			{
                string response;
				// The sensor choice, gain and offset all go to the driver, which encodes the enum
				// together with the two ints.
				string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORSensorsNabtoDriver.SetSensorScaling(m_commType, Sensor, Gain, Offset);
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // An acknowledged reply with exactly three fields is success. The scaling is
                    // not echoed back, so reading it needs one of the scaling queries.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        retVal = true;
                    }
                }
			}
			else if (m_commType == CommType.NABTO)
			{
				// The same three arguments reach the Nabto URL tail through the same driver
				// method.
				string urlCmd = StartOfURL() + m_BRIRONORSensorsNabtoDriver.SetSensorScaling(m_commType, Sensor, Gain, Offset);

				if (m_nabtoComm.SendCommand(urlCmd, out DeviceGenericCmdResp deviceGenericCmdResp, out errorMsg))
				{
					if (deviceGenericCmdResp.response.responseStatus == 1) // Successful command
					{
						retVal = true;
					}
					else
					{
						errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		///  Set the target temperature.
		/// </summary>
		/// <param name="TemperatureToConvert">
		///  The value to convert from temperature to ADC counts.
		/// </param>
		/// <returns>
		/// Result of the command return : System.Boolean
		/// </returns>
		public bool SetTargetTemp(int TemperatureToConvert, out string errorMsg)
        {
            // No payload is returned, so only the bool and errorMsg report the result.
            errorMsg = "";
            bool retVal = false;

			if (m_commType == CommType.SERIAL)
			{
                string response;
				// Uses the driver's non-legacy target command. The reading counterpart is
				// GetTargetTemp, which expects two values in return.
				string cmd = m_finalAddress + ", " + m_boardType + ", " + m_BRIRONORSensorsNabtoDriver.SetTargetTemp(m_commType, TemperatureToConvert);
                if (m_serialComm.WriteToPort(cmd, out errorMsg))
                {
                    response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Zero values: exactly three fields are required.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        retVal = true;
                    }
                }
			}
			else if (m_commType == CommType.NABTO)
			{
				// Same URL framing as every other Nabto command.
				string urlCmd = StartOfURL() + m_BRIRONORSensorsNabtoDriver.SetTargetTemp(m_commType, TemperatureToConvert);

				if (m_nabtoComm.SendCommand(urlCmd, out DeviceGenericCmdResp deviceGenericCmdResp, out errorMsg))
				{
					if (deviceGenericCmdResp.response.responseStatus == 1) // Successful command
					{
						retVal = true;
					}
					else
					{
						errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
					}
				}
			}

			// True only when the device acknowledged the new target on the chosen transport.
			return retVal;
		}
	}
}
