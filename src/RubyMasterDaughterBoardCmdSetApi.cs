/*
 * Sends device commands over one of two transports chosen at construction: a serial port or a
 * Nabto link. Each public command method gets the command text from the driver object for the
 * active transport. On serial it prefixes the final address and board type, writes the line, reads
 * one reply line and checks it with CheckValidSerialResponse. On Nabto it prepends the URL head
 * from StartOfURL and checks the status of the parsed response. A command returns true only for an
 * acknowledged reply and otherwise leaves the reason in errorMsg; the two query commands also
 * return a parsed response object.
 */
using CmdSetApi.RubyMasterDaughterBoard;
using System;
using System.Collections.Generic;

namespace CmdSetApi
{
    public class RubyMasterDaughterBoardCmdSetApi
    {
        /// <summary>
        /// Builds the command text for every call; each method passes m_commType, so this one
        /// driver produces both the serial and the Nabto form.
        /// </summary>
        private RubyMasterDaughterBoardNabtoDriver m_RubyMasterDaughterBoardNabtoDriver;
        /// <summary>
        /// Set only by the Nabto constructor; in serial mode it stays null and is used only inside
        /// Nabto branches, including StartOfURL.
        /// </summary>
        private NabtoComm m_nabtoComm;
        /// <summary>
        /// Set only by the serial constructor; null in Nabto mode, where only Nabto branches run.
        /// </summary>
        private SerialComm m_serialComm;
        /// <summary>
        /// Sent in both modes: as the first field of a serial line, or as finalAddress in the Nabto
        /// JSON.
        /// </summary>
        private int m_finalAddress;
        /// <summary>
        /// Only the Nabto constructor sets this; serial mode leaves it 0 and never sends it.
        /// </summary>
        private int m_sourceAddress;
        /// <summary>
        /// Only the serial constructor sets this; it is the second field of every serial command
        /// line and is never sent over Nabto.
        /// </summary>
        private int m_boardType;
        /// <summary>
        /// Fixed at construction and decides which branch every command takes; with neither value a
        /// command returns false and an empty errorMsg.
        /// </summary>
        private CommType m_commType;

        /// <summary>
        /// Selects the Nabto transport; boardType stays 0 because Nabto requests carry
        /// sourceAddress instead.
        /// </summary>
        public RubyMasterDaughterBoardCmdSetApi(int finalAddress, int sourceAddress, NabtoComm comm)
        {
            m_finalAddress = finalAddress; m_sourceAddress = sourceAddress; m_nabtoComm = comm;
            m_RubyMasterDaughterBoardNabtoDriver = new RubyMasterDaughterBoardNabtoDriver();
            m_commType = CommType.NABTO;
        }

        /// <summary>
        /// Selects the serial transport; here the second int is the board type, not a source
        /// address, although the signature otherwise matches the Nabto constructor.
        /// </summary>
        public RubyMasterDaughterBoardCmdSetApi(int finalAddress, int boardType, SerialComm comm)
        {
            m_finalAddress = finalAddress; m_boardType = boardType; m_serialComm = comm;
            m_RubyMasterDaughterBoardNabtoDriver = new RubyMasterDaughterBoardNabtoDriver();
            m_commType = CommType.SERIAL;
        }

        private string StartOfURL()
        {
            return ("nabto://" + m_nabtoComm.PairedDeviceID + "/DeviceGenericCmd.json?" +
                "json={\"request\":{\"sourceAddress\":" + m_sourceAddress.ToString() +
                ", \"finalAddress\":" + m_finalAddress.ToString());
        }


        /// <summary>
        /// Validates one serial reply line against the number of parameters the command should
        /// return. Returns true only for an acknowledgement with exactly the expected field count.
        /// Otherwise it returns false and sets errorMsg to one of four messages.
        /// </summary>
        private bool CheckValidSerialResponse(string response, int numRespParams, out string errorMsg)
        {
            errorMsg = "";
            // Only a reply whose very first character is $ is examined; the empty string from a
            // read timeout ends up in the else branch with "no $ found".
            if (response.IndexOf('$')==0)
            {
                string[] split;
                split = response.Split(',');
                // A success needs a third field that starts with AC after trimming and
                // upper-casing, and exactly numRespParams + 3 fields: the first field with the $,
                // a second field, the status, then the parameters. E.g. GetStatus passes 4, so
                // "$a,b,ACK,1,2,3,4" (7 fields) passes and a six-field reply fails.
                if (split.Length >= 3 && split[2].Trim().ToUpper().StartsWith("AC")
                                      && split.Length == numRespParams + 3)
                {
                    return true;
                }
                else 
                {
                    // A NAK reports its fourth field as the reason; a NAK with only three fields
                    // is handled by the checks below.
                    if (split.Length >= 4 && split[2].Trim().ToUpper() == "NAK")
                    {
                        errorMsg = "NAK : " + split[3];
                    }
                    else if (split.Length < numRespParams+3)
                    {
                        errorMsg = "Invalid number of response parameters";
                    }
                    else
                    {
                        // Reached when a reply has more fields than expected, or when its status
                        // is neither AC… nor a NAK with a reason and the count is not short; the
                        // whole raw reply is quoted.
                        errorMsg = "Serial Response Error : " + response;
                    }
                }
            }
            else
            {
                errorMsg = "Invalid response, no $ found.";
            }
            return false;
        }

        /// <summary>
        /// Hex-encodes text as two uppercase hex digits per character. The (byte) cast keeps only
        /// the low 8 bits of each UTF-16 char, so characters above 0xFF lose their high byte. E.g.
        /// "A1" gives "4131", and an empty string gives "".
        /// </summary>
        public string ConvertToBytes(string input)
        {
            string returnString = "";
            string inputString = input;
            for (int i = 0; i < inputString.Length; i++)
            {
                var character = (byte)inputString[i];
                returnString = returnString + character.ToString("X2");
            }
            return returnString;
        }

        /// <summary>
        /// The same encoding for raw bytes, with no truncation; {0x0A, 0xFF} gives "0AFF".
        /// </summary>
        public string ConvertToBytes(byte[] input)
        {
            string returnString = "";
            foreach (var character in input)
            {
                returnString = returnString + character.ToString("X2");
            }
            return returnString;
        }

        /// <summary>
        /// Sends the brake command and expects a bare acknowledgement with no reply parameters. The
        /// serial and Nabto steps here set the pattern that every command method below repeats.
        /// </summary>
        public bool Brake(out string errorMsg)
        {
            errorMsg = "";
            bool ret = false;
            if (m_commType == CommType.SERIAL)
            {
                // The serial line joins finalAddress, boardType and the driver text with ", ";
                // with final address 3 and board type 7 it starts "3, 7, ".
                string cmdString = m_finalAddress + ", " + m_boardType + ", "
                        + m_RubyMasterDaughterBoardNabtoDriver.Brake(m_commType);
                // If the write fails, WriteToPort has already set errorMsg, no read is attempted,
                // and the method returns false with that message.
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    // ReadLine blocks until a newline arrives; a timeout or port failure gives "",
                    // which comes back through errorMsg.
                    string response = m_serialComm.ReadLineFromPort();
                    // Turns "ACK " into "ACK, " so any text written after ACK and a space becomes
                    // its own comma field. E.g. "$x,y,ACK 9" becomes "$x,y,ACK, 9", which splits
                    // into four fields. With zero expected parameters that reply then fails the
                    // exact-count check and gets the generic error.
                    response = response.Replace("ACK ", "ACK, ");
                    // Zero parameters, so the reply must split into exactly three fields.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        ret = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                // The URL is the StartOfURL head followed directly by the driver's Nabto fragment;
                // no separator is added here.
                string nabtoCmdString = StartOfURL() +
                        m_RubyMasterDaughterBoardNabtoDriver.Brake(m_commType);
                DeviceGenericCmdResp deviceGenericCmdResp;
                // When SendCommand returns false, the errorMsg it produced is passed on unchanged
                // and the response is not inspected.
                if (m_nabtoComm.SendCommand(nabtoCmdString, out deviceGenericCmdResp, out errorMsg))
                {
                    // Only responseStatus 1 counts as success. Any other value is reported with
                    // its error code, e.g. status 0 with code 5 gives "CBus: responseStatus
                    // 0.ErrorCode : 5".
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                        ret = true;
                    else
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + 
                            ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                }
            }
            // ret stays false on every failure path, so errorMsg is the only record of which step
            // failed.
            return ret;
        }

        /// <summary>
        /// Requests saved torque data limited by MaxSamples and returns it parsed.
        /// GetSavedTorqueResp is null unless the method returns true.
        /// </summary>
        public bool GetSavedTorque(UInt16 MaxSamples, out GetSavedTorqueResp GetSavedTorqueResp, out string errorMsg)
        {
            GetSavedTorqueResp = null;
            errorMsg = "";
            bool ret = false;
            if (m_commType == CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", "
                        + m_RubyMasterDaughterBoardNabtoDriver.GetSavedTorque(m_commType, MaxSamples);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Two parameters are expected, so the reply must split into exactly five
                    // fields.
                    if (CheckValidSerialResponse(response, 2, out errorMsg))
                    {
                        List<string> strList = new List<string>(response.Split(','));
                        // Drops the three header fields so the response constructor receives only
                        // the two parameter strings, in reply order.
                        strList.RemoveRange(0, 3);
                        GetSavedTorqueResp = new GetSavedTorqueResp(strList);
                        ret = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string nabtoCmdString = StartOfURL() +
                        m_RubyMasterDaughterBoardNabtoDriver.GetSavedTorque(m_commType, MaxSamples);
                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(nabtoCmdString, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        // The request name echoed in the response must match before its parameters
                        // are parsed as this type; a mismatch returns false with a message even
                        // though the status was 1.
                        if (deviceGenericCmdResp.request.cmdName == "GetSavedTorque")
                        {
                            GetSavedTorqueResp = new GetSavedTorqueResp(deviceGenericCmdResp.response.responseParameters);
                            ret = true;
                        }
                        else
                            errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName +
                                "does not match command response type of GetSavedTorqueResp.";
                    }
                    else
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus +
                            ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                }
            }
            // On any failure the out object is still the null set at the top.
            return ret;
        }

        /// <summary>
        /// Reads status with the same flow as GetSavedTorque, but the reply has four parameters and
        /// the echoed command name must be GetStatus.
        /// </summary>
        public bool GetStatus(out GetStatusResp GetStatusResp, out string errorMsg)
        {
            GetStatusResp = null;
            errorMsg = "";
            bool ret = false;
            if (m_commType == CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", "
                        + m_RubyMasterDaughterBoardNabtoDriver.GetStatus(m_commType);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Four parameters, so the reply needs seven fields in total.
                    if (CheckValidSerialResponse(response, 4, out errorMsg))
                    {
                        List<string> strList = new List<string>(response.Split(','));
                        // Leaves only the four parameter strings, in reply order, for
                        // GetStatusResp.
                        strList.RemoveRange(0, 3);
                        GetStatusResp = new GetStatusResp(strList);
                        ret = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string nabtoCmdString = StartOfURL() +
                        m_RubyMasterDaughterBoardNabtoDriver.GetStatus(m_commType);
                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(nabtoCmdString, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        if (deviceGenericCmdResp.request.cmdName == "GetStatus")
                        {
                            // Over Nabto the parameters come already separated in
                            // responseParameters, so no header fields need to be removed.
                            GetStatusResp = new GetStatusResp(deviceGenericCmdResp.response.responseParameters);
                            ret = true;
                        }
                        else
                            errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName +
                                "does not match command response type of GetStatusResp.";
                    }
                    else
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus +
                            ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                }
            }
            return ret;
        }

        /// <summary>
        /// A command with no parameters, acknowledged with no reply parameters; only the driver
        /// call differs from Brake.
        /// </summary>
        public bool ResetSampleClock(out string errorMsg)
        {
            errorMsg = "";
            bool ret = false;
            if (m_commType == CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", "
                        + m_RubyMasterDaughterBoardNabtoDriver.ResetSampleClock(m_commType);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Like every set or start command, it expects zero reply parameters, so any
                    // extra field after the acknowledgement makes it fail.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        ret = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string nabtoCmdString = StartOfURL() +
                        m_RubyMasterDaughterBoardNabtoDriver.ResetSampleClock(m_commType);
                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(nabtoCmdString, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                        ret = true;
                    else
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus +
                            ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                }
            }
            return ret;
        }

        /// <summary>
        /// Passes the four values to the driver, which formats them into the command text for the
        /// active transport; the reply carries no parameters.
        /// </summary>
        public bool SendInfo(Int32 Velocity, UInt16 Position, Int32 MotorTemp, UInt32 Viscosity, out string errorMsg)
        {
            errorMsg = "";
            bool ret = false;
            if (m_commType == CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", "
                        + m_RubyMasterDaughterBoardNabtoDriver.SendInfo(m_commType,Velocity,Position, MotorTemp, Viscosity);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // A NAK reply here yields "NAK : " plus the device's fourth field, and the
                    // values sent are not echoed back.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        ret = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string nabtoCmdString = StartOfURL() +
                        m_RubyMasterDaughterBoardNabtoDriver.SendInfo(m_commType, Velocity, Position, MotorTemp, Viscosity);
                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(nabtoCmdString, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                        ret = true;
                    else
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus +
                            ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                }
            }
            return ret;
        }

        /// <summary>
        /// Sends four calibration values to the driver in the order AmpACali, AmpBCal, velACal,
        /// velBCal; success is a bare acknowledgement.
        /// </summary>
        public bool SetCalibration(Int32 AmpACali, Int32 AmpBCal, Int32 velACal, Int32 velBCal, out string errorMsg)
        {
            errorMsg = "";
            bool ret = false;
            if (m_commType == CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", "
                        + m_RubyMasterDaughterBoardNabtoDriver.SetCalibration(m_commType,AmpACali, AmpBCal, velACal, velBCal);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        ret = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string nabtoCmdString = StartOfURL() +
                        m_RubyMasterDaughterBoardNabtoDriver.SetCalibration(m_commType, AmpACali, AmpBCal, velACal, velBCal);
                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(nabtoCmdString, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                        ret = true;
                    else
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus +
                            ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                }
            }
            return ret;
        }

        /// <summary>
        /// Amplitude is signed 16-bit and frequency unsigned 16-bit; this method applies no range
        /// check beyond what those types allow.
        /// </summary>
        public bool SetMotor(Int16 SetAmplitude, UInt16 SetFreq, out string errorMsg)
        {
            errorMsg = "";
            bool ret = false;
            if (m_commType == CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", "
                        + m_RubyMasterDaughterBoardNabtoDriver.SetMotor(m_commType, SetAmplitude, SetFreq);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        ret = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string nabtoCmdString = StartOfURL() +
                        m_RubyMasterDaughterBoardNabtoDriver.SetMotor(m_commType, SetAmplitude, SetFreq);
                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(nabtoCmdString, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                        ret = true;
                    else
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus +
                            ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                }
            }
            return ret;
        }

        /// <summary>
        /// Forwards the selection, index and three gains to the driver as given, without checks
        /// here; success is a bare acknowledgement.
        /// </summary>
        public bool SetPID(PIDSelectionEnum PIDSelection, byte PIDIndex, Int32 Pgain, Int32 iGain, Int32 Dgain, out string errorMsg)
        {
            errorMsg = "";
            bool ret = false;
            if (m_commType == CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", "
                        + m_RubyMasterDaughterBoardNabtoDriver.SetPID(m_commType, PIDSelection, PIDIndex, Pgain, iGain, Dgain);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        ret = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string nabtoCmdString = StartOfURL() +
                        m_RubyMasterDaughterBoardNabtoDriver.SetPID(m_commType, PIDSelection, PIDIndex, Pgain, iGain, Dgain);
                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(nabtoCmdString, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                        ret = true;
                    else
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus +
                            ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                }
            }
            return ret;
        }

        /// <summary>
        /// Torque is a signed 32-bit value and frequency an unsigned 16-bit value, both forwarded
        /// unchanged to the driver.
        /// </summary>
        public bool SetTorque(Int32 sTorque, ushort SetFreq, out string errorMsg)
        {
            errorMsg = "";
            bool ret = false;
            if (m_commType == CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", "
                        + m_RubyMasterDaughterBoardNabtoDriver.SetTorque(m_commType, sTorque, SetFreq);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        ret = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string nabtoCmdString = StartOfURL() +
                        m_RubyMasterDaughterBoardNabtoDriver.SetTorque(m_commType, sTorque, SetFreq);
                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(nabtoCmdString, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                        ret = true;
                    else
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus +
                            ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                }
            }
            return ret;
        }

        /// <summary>
        /// Sends one unsigned 16-bit position; a reply with any parameters after the
        /// acknowledgement counts as a failure.
        /// </summary>
        public bool StartConstantPosition(UInt16 Position, out string errorMsg)
        {
            errorMsg = "";
            bool ret = false;
            if (m_commType == CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", "
                        + m_RubyMasterDaughterBoardNabtoDriver.StartConstantPosition(m_commType, Position);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        ret = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string nabtoCmdString = StartOfURL() +
                        m_RubyMasterDaughterBoardNabtoDriver.StartConstantPosition(m_commType, Position);
                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(nabtoCmdString, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                        ret = true;
                    else
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus +
                            ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                }
            }
            return ret;
        }

        /// <summary>
        /// Passes VelUpper and Velocity to the driver in that order; nothing here combines or
        /// validates them.
        /// </summary>
        public bool StartConstantVelocity(Int16 VelUpper, Int32 Velocity, out string errorMsg)
        {
            errorMsg = "";
            bool ret = false;
            if (m_commType == CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", "
                        + m_RubyMasterDaughterBoardNabtoDriver.StartConstantVelocity(m_commType, VelUpper, Velocity);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        ret = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string nabtoCmdString = StartOfURL() +
                       m_RubyMasterDaughterBoardNabtoDriver.StartConstantVelocity(m_commType,VelUpper, Velocity);
                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(nabtoCmdString, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                        ret = true;
                    else
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus +
                            ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                }
            }
            return ret;
        }

        /// <summary>
        /// Like Brake, a command with no parameters; the two differ only in the driver text they
        /// send.
        /// </summary>
        public bool Stop(out string errorMsg)
        {
            errorMsg = "";
            bool ret = false;
            if (m_commType == CommType.SERIAL)
            {
                string cmdString = m_finalAddress + ", " + m_boardType + ", "
                        + m_RubyMasterDaughterBoardNabtoDriver.Stop(m_commType);
                if (m_serialComm.WriteToPort(cmdString, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        ret = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string nabtoCmdString = StartOfURL() +
                       m_RubyMasterDaughterBoardNabtoDriver.Stop(m_commType);
                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(nabtoCmdString, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                        ret = true;
                    else
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus +
                            ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                }
            }
            // Returns false with the message from whichever step failed first: the write, the
            // reply check, the transport call or the response status.
            return ret;
        }
    }
}
