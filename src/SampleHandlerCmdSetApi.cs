using System;
using System.Collections.Generic;

namespace CmdSetApi
{
    public class SampleHandlerCmdSetApi
    {
        /// <summary>
        /// Created in both constructors; supplies the command text for either transport, keyed by
        /// m_commType.
        /// </summary>
        SampleHandler.SampleHandlerNabtoDriver m_SampleHandlerNabtoDriver;
        /// <summary>
        /// Assigned only by the Nabto constructor and left null on serial instances, so it must
        /// only be reached through the NABTO branches.
        /// </summary>
        NabtoComm m_nabtoComm;
        /// <summary>
        /// Assigned only by the serial constructor and left null on Nabto instances.
        /// </summary>
        SerialComm m_serialComm;

        /// <summary>
        /// Goes first in every serial command and into the finalAddress field of every Nabto URL.
        /// </summary>
        int m_finalAddress;
        /// <summary>
        /// Set only by the Nabto constructor; serial instances keep 0, which no serial path reads.
        /// </summary>
        int m_sourceAddress;
        /// <summary>
        /// Set only by the serial constructor, where it is the second field of each serial command.
        /// </summary>
        int m_boardType;
        /// <summary>
        /// Every command method branches on this value; it never changes after construction.
        /// </summary>
        SampleHandler.CommType m_commType;

        /// <summary>
        /// Nabto transport: stores both addresses for the URL prefix and leaves the serial fields
        /// unset.
        /// </summary>
        public SampleHandlerCmdSetApi(int finalAddress, int sourceAddress, NabtoComm comm)
        {
            m_finalAddress = finalAddress;
            m_sourceAddress = sourceAddress;
            m_nabtoComm = comm;
            m_SampleHandlerNabtoDriver = new SampleHandler.SampleHandlerNabtoDriver();
            m_commType = SampleHandler.CommType.NABTO;
        }

        /// <summary>
        /// Serial transport: stores the board type for the command prefix; the source address is
        /// not part of serial commands.
        /// </summary>
        public SampleHandlerCmdSetApi(int finalAddress, int boardType, SerialComm comm)
        {
            m_finalAddress = finalAddress;
            m_boardType = boardType;
            m_serialComm = comm;
            m_SampleHandlerNabtoDriver = new SampleHandler.SampleHandlerNabtoDriver();
            m_commType = SampleHandler.CommType.SERIAL;
        }

        string StartOfURL()
        {
            return "nabto://" + m_nabtoComm.PairedDeviceID + "/DeviceGenericCmd.json?"
                + "json={\"request\":{\"sourceAddress\":" + m_sourceAddress.ToString() + ", \"finalAddress\":" + m_finalAddress.ToString();
        }

        /// <summary>
        /// A valid reply is comma-separated: two leading fields, then an acknowledgement at index
        /// 2, then exactly numRespParams values. With numRespParams 0, "$,2,ACK" (3 fields) passes.
        /// A null response would throw on IndexOf.
        /// </summary>
        bool CheckValidSerialResponse(string response, int numRespParams, out string errorMsg)
        {
            errorMsg = "";

            // True only when '$' is the very first character. An empty reply gives -1 and falls to
            // the "no $ found" message.
            if (response.IndexOf('$') == 0)
            {
                string[] vals = response.Split(',');
                // The length check comes first so vals[2] is never indexed out of range. Any token
                // starting with AC after trimming and upper-casing counts as an acknowledgement.
                // An acknowledged reply with the wrong field count falls through to the later
                // branches.
                if (vals.Length >= 3 && vals[2].Trim().ToUpper().StartsWith("AC") && vals.Length == numRespParams + 3)
                {
                    return true;
                }
                else if (vals.Length >= 4 && vals[2].Trim().ToUpper() == "NAK")
                {
                    // A NAK needs a fourth field to carry its reason; a bare "$,2,NAK" has only 3
                    // fields and ends up in the fewer-fields or generic branch.
                    errorMsg = "NAK : " + vals[3];
                }
                else if (vals.Length < numRespParams + 3)
                {
                    // Reached for acknowledged replies that are short, and for other short
                    // replies. For example, "$,2,ACK,1" when 8 values are expected.
                    errorMsg = "Invalid number of response parameters";
                }
                else
                {
                    // Catches acknowledged replies with too many fields and any other unrecognised
                    // status token.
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
        /// Casting a char to byte keeps only its low 8 bits, so characters above U+00FF lose their
        /// high byte. Each byte becomes two upper-case hex digits, so "A1" gives "4131" and an
        /// empty string gives "".
        /// </summary>
        public string ConvertToBytes(string input)
        {
            string hex = "";
            foreach (char c in input)
            {
                byte singleByte = (byte)c;
                hex += singleByte.ToString("X2");
            }
            return hex;
        }

        /// <summary>
        /// Same encoding for raw bytes: {0x0A, 0xFF} gives "0AFF", and an empty array gives "".
        /// </summary>
        public string ConvertToBytes(byte[] input)
        {
            string hex = "";
            foreach (byte singleByte in input)
            {
                hex += singleByte.ToString("X2");
            }
            return hex;
        }

        /// <summary>
        /// On success the response object is built from exactly 8 values; on any failure it stays
        /// null and errorMsg explains why. If the transport call fails, errorMsg is whatever
        /// WriteToPort or SendCommand reported.
        /// </summary>
        public bool GetAxisParameters(SampleHandler.TargetAxisEnum TargetAxis, out SampleHandler.GetAxisParametersResp GetAxisParametersResp, out string errorMsg)
        {
            GetAxisParametersResp = null;
            errorMsg = "";
            bool success = false;    
            if (m_commType == SampleHandler.CommType.SERIAL)
            {
                // With finalAddress 2 and boardType 5, the command is "2, 5, " followed by the
                // driver's text.
                string serialCmd = m_finalAddress + ", " + m_boardType + ", " + m_SampleHandlerNabtoDriver.GetAxisParameters(m_commType, TargetAxis);
                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    // The line read is taken as the reply to this command; nothing here matches it
                    // to the request beyond the format check.
                    string response = m_serialComm.ReadLineFromPort();
                    // This rewrite has to happen before Split. Otherwise "$,2,ACK 10,20" splits
                    // into 4 fields, with "ACK 10" as one field, and fails the count check. After
                    // the rewrite it splits into 5. Only the exact upper-case "ACK " form is
                    // rewritten.
                    response = response.Replace("ACK ", "ACK, "); // there is a bug where sometimes there is a space after ACK sometimes a comma.
                    if (CheckValidSerialResponse(response, 8, out errorMsg))
                    {
                        // Split does not trim, so the parameter strings reach the response
                        // constructor with any leading spaces still in them.
                        List<string> vals = new List<string>(response.Split(','));
                        // Drops the two leading fields and the acknowledgement, leaving the 8
                        // parameter values that CheckValidSerialResponse already counted.
                        vals.RemoveRange(0, 3);
                        GetAxisParametersResp = new SampleHandler.GetAxisParametersResp(vals);
                        success = true;
                    }
                }
            }
            else if (m_commType == SampleHandler.CommType.NABTO)
            {
                // The driver text is appended straight onto the open JSON prefix from StartOfURL.
                string strCmd = StartOfURL() + m_SampleHandlerNabtoDriver.GetAxisParameters(m_commType, TargetAxis);
                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(strCmd, out deviceGenericCmdResp, out errorMsg))
                {
                    // A responseStatus of 1 means success; any other value is reported together
                    // with the device's errorCode.
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        // Guards against parsing a reply to a different command. Only a reply
                        // whose request cmdName is exactly "GetAxisParameters" is turned into a
                        // response object.
                        if (deviceGenericCmdResp.request.cmdName == "GetAxisParameters")
                        {
                            GetAxisParametersResp = new SampleHandler.GetAxisParametersResp(deviceGenericCmdResp.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetAxisParametersResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + "." + "ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }
                }
            }
            // Stays false whenever the transport call, the status check or the name check fails.
            return success;
        }

        /// <summary>
        /// Same flow as GetAxisParameters, but the serial reply must carry 13 values and the Nabto
        /// reply must name "GetStatus".
        /// </summary>
        public bool GetStatus(out SampleHandler.GetStatusResp GetStatusResp, out string errorMsg)
        {
            GetStatusResp = null;
            errorMsg = "";
            bool success = false;    
            if (m_commType == SampleHandler.CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " + m_boardType + ", " + m_SampleHandlerNabtoDriver.GetStatus(m_commType);
                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, "); // there is a bug where sometimes there is a space after ACK sometimes a comma.
                    // 13 values plus the three leading fields means exactly 16 comma-separated
                    // fields.
                    if (CheckValidSerialResponse(response, 13, out errorMsg))
                    {
                        List<string> vals = new List<string>(response.Split(','));
                        // Leaves the 13 status values, untrimmed, for GetStatusResp.
                        vals.RemoveRange(0, 3);
                        GetStatusResp = new SampleHandler.GetStatusResp(vals);
                        success = true;
                    }
                }
            }
            else if (m_commType == SampleHandler.CommType.NABTO)
            {
                string strCmd = StartOfURL() + m_SampleHandlerNabtoDriver.GetStatus(m_commType);
                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(strCmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        // The cmdName check ensures a reply to some other command is not parsed as
                        // status.
                        if (deviceGenericCmdResp.request.cmdName == "GetStatus")
                        {
                            GetStatusResp = new SampleHandler.GetStatusResp(deviceGenericCmdResp.response.responseParameters);
                            success = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetStatusResp.";
                        }
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + "." + "ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Command with no returned data: serial success needs exactly "$", an address field and an
        /// acknowledgement. Nabto success needs only responseStatus 1.
        /// </summary>
        public bool HomeAll(out string errorMsg)
        {
            errorMsg = "";
            bool success = false;    
            if (m_commType == SampleHandler.CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " + m_boardType + ", " + m_SampleHandlerNabtoDriver.HomeAll(m_commType);
                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, "); // there is a bug where sometimes there is a space after ACK sometimes a comma.
                    // numRespParams 0 means the reply must split into exactly three fields, for
                    // example "$,2,ACK".
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == SampleHandler.CommType.NABTO)
            {
                string strCmd = StartOfURL() + m_SampleHandlerNabtoDriver.HomeAll(m_commType);
                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(strCmd, out deviceGenericCmdResp, out errorMsg))
                {
                    // Unlike the query methods, no cmdName check is made, because nothing is
                    // parsed from the reply.
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + "." + "ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Same acknowledgement-only flow as HomeAll, with the target axis passed to the driver.
        /// </summary>
        public bool HomeAxis(SampleHandler.TargetAxisEnum TargetAxis, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;    
            if (m_commType == SampleHandler.CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " + m_boardType + ", " + m_SampleHandlerNabtoDriver.HomeAxis(m_commType, TargetAxis);
                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, "); // there is a bug where sometimes there is a space after ACK sometimes a comma.
                    // Any extra field after the acknowledgement makes this fail with a generic
                    // serial response error.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == SampleHandler.CommType.NABTO)
            {
                string strCmd = StartOfURL() + m_SampleHandlerNabtoDriver.HomeAxis(m_commType, TargetAxis);
                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(strCmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + "." + "ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Position is a byte, so callers can only pass 0 to 255; it is handed to the driver
        /// unchanged in both branches.
        /// </summary>
        public bool MoveAxis(SampleHandler.TargetAxisEnum TargetAxis, byte Position, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;    
            if (m_commType == SampleHandler.CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " + m_boardType + ", " + m_SampleHandlerNabtoDriver.MoveAxis(m_commType, TargetAxis, Position);
                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, "); // there is a bug where sometimes there is a space after ACK sometimes a comma.
                    // Success here only means the board acknowledged the command, judged from the
                    // single reply line.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == SampleHandler.CommType.NABTO)
            {
                string strCmd = StartOfURL() + m_SampleHandlerNabtoDriver.MoveAxis(m_commType, TargetAxis, Position);
                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(strCmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + "." + "ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// All nine axis settings are passed through to the driver unchanged, in the same order for
        /// both transports. Success depends only on the acknowledgement or responseStatus.
        /// </summary>
        public bool SetAxisParameters(SampleHandler.TargetAxisEnum TargetAxis, byte AxisOptions,
            int HomeOffset, int HomeVelocity, ushort IdleCurrent, ushort WeakCurrent, ushort StrongCurrent, UInt32 MaxVelocity, UInt32 MaxAcceleration, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;    
            if (m_commType == SampleHandler.CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " + m_boardType + ", " + m_SampleHandlerNabtoDriver.SetAxisParameters(m_commType, TargetAxis,
                    AxisOptions, HomeOffset, HomeVelocity, IdleCurrent, WeakCurrent, StrongCurrent, MaxVelocity, MaxAcceleration);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, "); // there is a bug where sometimes there is a space after ACK sometimes a comma.
                    // No values come back, so the reply must be exactly three fields.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == SampleHandler.CommType.NABTO)
            {
                string strCmd = StartOfURL() + m_SampleHandlerNabtoDriver.SetAxisParameters(m_commType, TargetAxis,
                    AxisOptions, HomeOffset, HomeVelocity, IdleCurrent, WeakCurrent, StrongCurrent, MaxVelocity, MaxAcceleration);
                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(strCmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + "." + "ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Acknowledgement-only command; DutyCycle is passed to the driver without range checks.
        /// </summary>
        public bool SetBucketDuty(ushort DutyCycle, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;    
            if (m_commType == SampleHandler.CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " + m_boardType + ", " + m_SampleHandlerNabtoDriver.SetBucketDuty(m_commType, DutyCycle);
                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, "); // there is a bug where sometimes there is a space after ACK sometimes a comma.
                    // Fails with a NAK message when the board replies NAK with a reason field.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == SampleHandler.CommType.NABTO)
            {
                string strCmd = StartOfURL() + m_SampleHandlerNabtoDriver.SetBucketDuty(m_commType, DutyCycle);
                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(strCmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + "." + "ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Acknowledgement-only command; TargetTemp is a ushort, 0 to 65535, passed through as
        /// given.
        /// </summary>
        public bool SetPreheatTemp(ushort TargetTemp, out string errorMsg)
        {
            errorMsg = "";
            bool success = false;    
            if (m_commType == SampleHandler.CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " + m_boardType + ", " + m_SampleHandlerNabtoDriver.SetPreheatTemp(m_commType, TargetTemp);
                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, "); // there is a bug where sometimes there is a space after ACK sometimes a comma.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        success = true;
                    }
                }
            }
            else if (m_commType == SampleHandler.CommType.NABTO)
            {
                string strCmd = StartOfURL() + m_SampleHandlerNabtoDriver.SetPreheatTemp(m_commType, TargetTemp);
                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(strCmd, out deviceGenericCmdResp, out errorMsg))
                {
                    // A non-1 status fills errorMsg with the status and errorCode, and the method
                    // returns false.
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        success = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + "." + "ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }
                }
            }
            return success;
        }
    }
}
