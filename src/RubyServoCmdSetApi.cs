/*
 * Sends each controller command as one request over either a serial port or a Nabto device URL and
 * reduces the reply to a bool, an error message and, for queries, a typed response object. Each
 * public method gets the command body from RubyServoNabtoDriver and prefixes it with the
 * addressing for the transport fixed at construction. It then sends the request and checks the
 * reply. A serial reply is one comma-separated line, checked by CheckValidSerialResponse against
 * the number of data fields the command expects. A Nabto reply arrives as DeviceGenericCmdResp and
 * counts as success only when responseStatus is 1 and, for queries, the echoed cmdName matches.
 * The addressing and transport fields are written only by the constructors and are read by every
 * command.
 */
using CmdSetApi.RubyServo;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace CmdSetApi
{
    /// <summary>
    /// Facade that sends one controller command per call over whichever transport the constructor
    /// chose, then validates and parses the reply. Every public command follows the same contract:
    /// it returns true only on a confirmed success, and otherwise returns false with errorMsg set
    /// by the transport or by reply validation; a serial read timeout counts as an empty reply.
    /// The command text itself comes from
    /// RubyServoNabtoDriver, which is given m_commType so it can format the same command for either
    /// transport. Calls are strictly request then reply on one connection, with no locking here, so
    /// concurrent calls on one instance can interleave writes and read each other's replies.
    /// </summary>
    public class RubyServoCmdSetApi
    {
        /// <summary>
        /// Builds the body of every command. It is handed m_commType on each call, so one instance
        /// serves both transports, and the text it returns is appended after the serial prefix or
        /// after StartOfURL.
        /// </summary>
        RubyServoNabtoDriver m_RubyServoNabtoDriver;
        /// <summary>
        /// Set only by the Nabto constructor. Under the serial constructor it stays null, and it is
        /// read only inside NABTO branches and StartOfURL, which serial instances never reach.
        /// </summary>
        NabtoComm m_nabtoComm;
        /// <summary>
        /// Set only by the serial constructor. Under the Nabto constructor it stays null, and the
        /// SERIAL branches that read it are never taken.
        /// </summary>
        SerialComm m_serialComm;
        /// <summary>
        /// Written by both constructors. It is the first comma field of every serial command line
        /// and the finalAddress member of every Nabto request JSON.
        /// </summary>
        int m_finalAddress;
        /// <summary>
        /// Only the Nabto constructor sets this, so it stays 0 on a serial instance, where nothing
        /// reads it; StartOfURL writes it as sourceAddress.
        /// </summary>
        int m_sourceAddress;
        /// <summary>
        /// Only the serial constructor sets this. It is the second comma field of every serial
        /// command line, and it stays 0 and unread on a Nabto instance.
        /// </summary>
        int m_boardType;
        /// <summary>
        /// Chooses the branch that every command takes. Each method tests SERIAL and then NABTO, so
        /// a value that was neither would send nothing and return false with an empty errorMsg. The
        /// two constructors set one of the two values, and no member writes the field afterwards.
        /// </summary>
        CommType m_commType;
        /// <summary>
        /// Nabto constructor. It stores both addresses and the connection, and fixes the transport
        /// for the life of the instance; m_boardType and m_serialComm keep their defaults.
        /// </summary>
        public RubyServoCmdSetApi(int finalAddress, int sourceAddress, NabtoComm comm)
        {
            m_finalAddress = finalAddress;
            m_sourceAddress = sourceAddress;
            m_nabtoComm = comm;
            m_RubyServoNabtoDriver = new RubyServoNabtoDriver();

            m_commType = CommType.NABTO;
        }

        /// <summary>
        /// Serial constructor. The second argument is stored as the board type rather than as a
        /// source address, so m_sourceAddress stays 0 and m_nabtoComm stays null on this instance.
        /// </summary>
        public RubyServoCmdSetApi(int finalAddress, int boardType, SerialComm comm)
        {
            m_finalAddress = finalAddress;
            m_boardType = boardType;
            m_serialComm = comm;
            m_RubyServoNabtoDriver = new RubyServoNabtoDriver();

            m_commType = CommType.SERIAL;
        }

        private string StartOfURL()
        {
            return "nabto://" + m_nabtoComm.PairedDeviceID + "/DeviceGenericCmd.json?" +
                            "json={\"request\":{\"sourceAddress\":" + m_sourceAddress.ToString() +
                            ", \"finalAddress\":" + m_finalAddress.ToString();
        }

        /// <summary>
        /// Decides whether one serial reply line is a positive acknowledgement carrying exactly
        /// numRespParams data fields after the three leading fields. The checks run in a fixed
        /// order (leading $, success, NAK, too few fields, anything else), and the first one that
        /// fits decides the result and errorMsg. With numRespParams 1: "$a,b,ACK,7" passes with 4
        /// fields; "$a,b,NAK,3" fails as "NAK : 3"; "$a,b,ACK" fails on count; "$a,b,ACK,7,8" fails
        /// with the whole line in errorMsg.
        /// </summary>
        private bool CheckValidSerialResponse(string response, int numRespParams, out string errorMsg)
        {
            // Cleared first so that a passing reply leaves errorMsg empty; each failing branch
            // below overwrites it before the single false return.
            errorMsg = "";
            // The $ must be the very first character. A reply with a space or any other character
            // before it, and an empty string (where IndexOf gives -1), both end in the final else.
            if (response.IndexOf('$') == 0)
            {
                // Split does not trim, so a field keeps any space that follows its comma. Only the
                // third field is trimmed below, and callers later split the reply again themselves
                // and keep those spaces.
                string[] arrResp = response.Split(',');

                // The length test comes first, so arrResp[2] is never indexed on a short line.
                // Trim, ToUpper and StartsWith("AC") accept ACK in any letter case, and also any
                // other word beginning AC. Because the count must be exact, surplus fields fail
                // just as missing ones do.
                if ((arrResp.Length >= 3) && (arrResp[2].Trim().ToUpper().StartsWith("AC")) && (arrResp.Length == numRespParams + 3))
                {
                    return true;
                }
                else if ((arrResp.Length >= 4) && (arrResp[2].Trim().ToUpper() == "NAK"))
                {
                    errorMsg = "NAK : " + arrResp[3];
                }
                else if (arrResp.Length < (numRespParams + 3))
                {
                    errorMsg = "Invalid number of response parameters";
                }
                else
                {
                    // Remaining cases: an acknowledgement with too many fields, or an unrecognised
                    // third field on a line that is long enough. The raw reply is kept so the
                    // caller can see what arrived.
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
        /// Writes each character as two uppercase hex digits with no separator. The cast keeps only
        /// the low 8 bits of the UTF-16 code unit, so "A1" gives "4131", while a character above
        /// U+00FF loses its high byte in the default unchecked context. An empty string gives an
        /// empty result.
        /// </summary>
        public string ConvertToBytes(string input)
        {
            string result = "";

            foreach (char c in input)
            {
                byte b = (byte)c;
                result += b.ToString("X2");
            }
            return result;
        }
        /// <summary>
        /// Same hex form for raw bytes, two uppercase digits per byte: {0x0A, 0xFF} gives "0AFF",
        /// and an empty array gives an empty string.
        /// </summary>
        public string ConvertToBytes(byte[] input)
        {
            string result = "";

            foreach (var item in input)
            {
                result += item.ToString("X2");
            }
            return result;
        }


        /// <summary>
        /// Sends AxisMove and expects a bare acknowledgement with no data. StageTarget,
        /// StepDuration and PulseWidth go to the driver as given; no range check is made in this
        /// method.
        /// </summary>
        public bool AxisMove(StageTargetEnum StageTarget, int StepDuration, int PulseWidth, out string errorMsg)
        {
            // errorMsg and bRetVal start as empty and false. Any path that does not reach a
            // success line therefore returns false, and a path that never calls a transport
            // returns an empty message.
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                // The serial line is the final address, the board type and the driver's text,
                // joined by a comma and a space. With final address 5 and board type 2 it begins
                // "5, 2, ".
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                       m_RubyServoNabtoDriver.AxisMove(m_commType, StageTarget, StepDuration, PulseWidth);

                // If the write fails, the transport's errorMsg is returned and no read is
                // attempted for this command.
                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    // ReadLine blocks until a newline arrives or the port's read timeout expires.
                    // A timeout gives "", so the method returns false with errorMsg. Only one
                    // line is read, so a device that sends more than one line per command leaves
                    // the rest for the next call.
                    string resp = m_serialComm.ReadLineFromPort();
                    // Turns the space after ACK into a field separator, so data sent on the same
                    // line becomes its own comma field: "$a,b,ACK 7" becomes "$a,b,ACK, 7". Every
                    // occurrence of "ACK " in the line is rewritten, and a bare "ACK" at the end
                    // is left as it is.
                    resp = resp.Replace("ACK ", "ACK, ");
                    // Zero expected data fields means the line must split into exactly three
                    // fields, ending with the acknowledgement. The command has already been
                    // written at this point, so a false result from a bad reply does not show that
                    // the controller ignored it.
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                // The driver's Nabto text is appended to the open JSON from StartOfURL to give the
                // complete request URL.
                string URLcmd = StartOfURL() +
                            m_RubyServoNabtoDriver.AxisMove(m_commType, StageTarget, StepDuration, PulseWidth);

                DeviceGenericCmdResp deviceGenericCmdResp;
                // A false return from SendCommand leaves errorMsg as the transport set it and
                // bRetVal false. deviceGenericCmdResp is read only after a true return.
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    // A responseStatus of 1 is the only value treated as success. For commands
                    // that return no data, nothing else in the reply is examined.
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        // Folds status and error code into one message; status 0 with code 7 reads
                        // "CBus: responseStatus 0.ErrorCode : 7".
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            // Single exit: true only when one of the success lines above has run.
            return bRetVal;
        }

        /// <summary>
        /// Same exchange as AxisMove but with only a target and a direction; both transports expect
        /// a reply with no data fields.
        /// </summary>
        public bool AxisMoveSimple(StageTargetEnum StageTarget, DirectionEnum Direction, out string errorMsg)
        {
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {

                // The serial prefix is built inline here, as in every command, so a change to the
                // addressing format has to be repeated in each method; none of them shares a
                // helper for it.
                string serialCmd = m_finalAddress + ", " + m_boardType + ", " +
                    m_RubyServoNabtoDriver.AxisMoveSimple(m_commType, StageTarget, Direction);



                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // With zero data fields expected, an acknowledgement that carries data, such
                    // as "$a,b,ACK 1", becomes four fields after the ACK rewrite and is rejected
                    // with the whole line in errorMsg.
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                // The Nabto request carries the same target and direction, formatted by the driver
                // for the URL rather than for the serial line.
                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.AxisMoveSimple(m_commType, StageTarget, Direction);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    // Commands without return data do not compare request.cmdName the way the
                    // query methods do, so any reply with responseStatus 1 counts as success here.
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }



        /// <summary>
        /// Sends a command with no arguments beyond the addressing. Success is a bare
        /// acknowledgement, and nothing is returned to the caller.
        /// </summary>
        public bool ClearAllTempOffsetPairs(out string errorMsg)
        {
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " + m_boardType + ", " +
                    m_RubyServoNabtoDriver.ClearAllTempOffsetPairs(m_commType);



                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // A negative reply keeps its fourth field as the reason: "$a,b,NAK,4" yields
                    // errorMsg "NAK : 4" and a false result.
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.ClearAllTempOffsetPairs(m_commType);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    // On any other status the message built below replaces whatever SendCommand
                    // had put in errorMsg.
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }



        /// <summary>
        /// Another command with no arguments. Success is a bare acknowledgement on serial or
        /// responseStatus 1 on Nabto, and no data is returned.
        /// </summary>
        public bool ClearGapZero(out string errorMsg)
        {
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                // Every serial line carries the board type given at construction; no member
                // changes it, so a different board type needs a new instance.
                string serialCmd = m_finalAddress + ", " + m_boardType + ", " +
                    m_RubyServoNabtoDriver.ClearGapZero(m_commType);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.ClearGapZero(m_commType);


                DeviceGenericCmdResp deviceGenericCmdResp;
                // errorMsg is passed straight through as SendCommand's out argument, so a
                // transport failure reaches the caller unchanged.
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }

        /// <summary>
        /// SetPointTemperature is passed to the driver as a plain int; no range or unit check is
        /// made in this method.
        /// </summary>
        public bool ClearTempOffset(int SetPointTemperature, out string errorMsg)
        {
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                    m_RubyServoNabtoDriver.ClearTempOffset(m_commType, SetPointTemperature);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // Success requires the exact three-field acknowledgement; a NAK or malformed
                    // line leaves bRetVal false with the validator's message.
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                // The same SetPointTemperature value is sent on either transport, formatted by the
                // driver for the chosen one.
                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.ClearTempOffset(m_commType, SetPointTemperature);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }


        /// <summary>
        /// EStopAllMotors goes through the same write, read and check sequence as every other
        /// command. A false result can come from the reply check alone, after the command line has
        /// already been written.
        /// </summary>
        public bool EStopAllMotors(out string errorMsg)
        {
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " + m_boardType + ", " +
                       m_RubyServoNabtoDriver.EStopAllMotors(m_commType);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    // The reply is read only after the write succeeded; on a write failure the
                    // method returns with the transport's message and reads nothing.
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.EStopAllMotors(m_commType);


                DeviceGenericCmdResp deviceGenericCmdResp;
                // On the Nabto path the whole exchange is one SendCommand call, which both sends
                // the request and returns the parsed reply.
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }


        /// <summary>
        /// ContactNormalForce is an Int16, so the caller can only pass values from -32768 to 32767;
        /// the driver formats it and nothing else is checked here.
        /// </summary>
        public bool GapZero(Int16 ContactNormalForce, out string errorMsg)
        {
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                    m_RubyServoNabtoDriver.GapZero(m_commType, ContactNormalForce);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // A force command with no return data; the reply must be exactly the three
                    // header fields.
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                // The same Int16 goes into the Nabto request text.
                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.GapZero(m_commType, ContactNormalForce);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }


        /// <summary>
        /// The first of the query methods. The out object is set to null at entry, so callers get
        /// null on every failure and a new GetCBusMinAckDelayResp only after the reply has been
        /// checked.
        /// </summary>
        public bool GetCBusMinAckDelay(out GetCBusMinAckDelayResp GetCBusMinAckDelayResp, out string errorMsg)
        {
            GetCBusMinAckDelayResp = null;
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                        m_RubyServoNabtoDriver.GetCBusMinAckDelay(m_commType);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // One data field is expected, so the line must split into exactly four fields,
                    // for example "$a,b,ACK, 25" after the ACK rewrite.
                    if (CheckValidSerialResponse(resp, 1, out errorMsg))
                    {
                        // The reply is split again here because the validator does not return its
                        // array; a List allows the three header fields to be dropped in one call.
                        List<string> parseList = new List<string>(resp.Split(new char[] { ',' }));
                        // Drops the $ field, the second field and the acknowledgement. The
                        // validator has already proved the count, so the range is always within
                        // the list, and exactly one string, with any leading space still in it,
                        // remains for the response class.
                        parseList.RemoveRange(0, 3);

                        GetCBusMinAckDelayResp = new GetCBusMinAckDelayResp(parseList);

                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string URLcmd = StartOfURL() +
                             m_RubyServoNabtoDriver.GetCBusMinAckDelay(m_commType);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        // The reply's echoed request.cmdName must equal this command's name
                        // exactly, including letter case; a reply for another command is reported,
                        // not parsed into this type.
                        if (deviceGenericCmdResp.request.cmdName == "GetCBusMinAckDelay")
                        {
                            // responseParameters goes to the constructor as received. This path
                            // makes no count check of its own, unlike the serial path.
                            GetCBusMinAckDelayResp = new GetCBusMinAckDelayResp(deviceGenericCmdResp.response.responseParameters);
                            bRetVal = true;
                        }
                        else
                        {
                            // The message names the command that came back; the out object stays
                            // null and the method returns false.
                            errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetCBusMinAckDelayResp.";
                        }


                    }
                    else
                    {
                        // A status other than 1 is reported before cmdName is looked at, so a
                        // failing reply for another command gives this message rather than the
                        // name mismatch.
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }



        /// <summary>
        /// Query with one data field. The out object is null unless a reply passes every check on
        /// the chosen transport.
        /// </summary>
        public bool GetGapSMState(out GetGapSMStateResp GetGapSMStateResp, out string errorMsg)
        {
            GetGapSMStateResp = null;
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                    m_RubyServoNabtoDriver.GetGapSMState(m_commType);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // Exactly four fields after the ACK rewrite; a line carrying more than one
                    // value is rejected with the raw line in errorMsg.
                    if (CheckValidSerialResponse(resp, 1, out errorMsg))
                    {
                        List<string> parseList = new List<string>(resp.Split(new char[] { ',' }));
                        // After removal the single remaining string is handed on exactly as split,
                        // without trimming or number parsing here.
                        parseList.RemoveRange(0, 3);

                        GetGapSMStateResp = new GetGapSMStateResp(parseList);

                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string URLcmd = StartOfURL() +
                             m_RubyServoNabtoDriver.GetGapSMState(m_commType);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        // The name literal here must match what the controller echoes for this
                        // query; if the two differ, every Nabto call fails with the mismatch
                        // message.
                        if (deviceGenericCmdResp.request.cmdName == "GetGapSMState")
                        {
                            // Built only after both the status check and the name check have
                            // passed.
                            GetGapSMStateResp = new GetGapSMStateResp(deviceGenericCmdResp.response.responseParameters);
                            bRetVal = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetGapSMStateResp.";
                        }


                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }


        /// <summary>
        /// Query that takes SetPointTemperature as its one argument and expects two data fields
        /// back. On serial a valid line therefore has five fields, such as "$a,b,ACK, 1, 2".
        /// </summary>
        public bool GetGapZeroStatus(int SetPointTemperature, out GetGapZeroStatusResp GetGapZeroStatusResp, out string errorMsg)
        {
            GetGapZeroStatusResp = null;
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " + m_boardType + ", " +
                    m_RubyServoNabtoDriver.GetGapZeroStatus(m_commType, SetPointTemperature);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // Both the count of two and the positive acknowledgement must hold; a line
                    // with one data field fails with "Invalid number of response parameters".
                    if (CheckValidSerialResponse(resp, 2, out errorMsg))
                    {
                        List<string> parseList = new List<string>(resp.Split(new char[] { ',' }));
                        // Leaves the two data strings in reply order for GetGapZeroStatusResp.
                        parseList.RemoveRange(0, 3);

                        GetGapZeroStatusResp = new GetGapZeroStatusResp(parseList);

                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.GetGapZeroStatus(m_commType, SetPointTemperature);

                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        // The temperature argument is not compared against anything in the reply;
                        // only status and command name are checked.
                        if (deviceGenericCmdResp.request.cmdName == "GetGapZeroStatus")
                        {
                            GetGapZeroStatusResp = new GetGapZeroStatusResp(deviceGenericCmdResp.response.responseParameters);
                            bRetVal = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetGapZeroStatusResp.";
                        }


                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }


        /// <summary>
        /// Query with no arguments and two data fields back, so a valid serial reply splits into
        /// five fields.
        /// </summary>
        public bool GetMemoryInfo(out GetMemoryInfoResp GetMemoryInfoResp, out string errorMsg)
        {
            GetMemoryInfoResp = null;
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " + m_boardType + ", " +
                        m_RubyServoNabtoDriver.GetMemoryInfo(m_commType);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // A three-field acknowledgement with no data is short of the required five and
                    // fails on the count.
                    if (CheckValidSerialResponse(resp, 2, out errorMsg))
                    {
                        List<string> parseList = new List<string>(resp.Split(new char[] { ',' }));
                        parseList.RemoveRange(0, 3);

                        // Receives exactly two strings, in the order the controller sent them.
                        GetMemoryInfoResp = new GetMemoryInfoResp(parseList);

                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.GetMemoryInfo(m_commType);

                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        // As with every query, a matching name is needed before the response
                        // object is built.
                        if (deviceGenericCmdResp.request.cmdName == "GetMemoryInfo")
                        {
                            GetMemoryInfoResp = new GetMemoryInfoResp(deviceGenericCmdResp.response.responseParameters);
                            bRetVal = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetMemoryInfoResp.";
                        }


                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }



        /// <summary>
        /// Query with no arguments that expects three data fields, so a valid serial line splits
        /// into six fields.
        /// </summary>
        public bool GetNForceInfo(out GetNForceInfoResp GetNForceInfoResp, out string errorMsg)
        {
            GetNForceInfoResp = null;
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +     m_boardType + ", " +
                     m_RubyServoNabtoDriver.GetNForceInfo(m_commType);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // Exactly six fields pass; a fourth value appended by the controller would
                    // push the line into the final error branch.
                    if (CheckValidSerialResponse(resp, 3, out errorMsg))
                    {
                        List<string> parseList = new List<string>(resp.Split(new char[] { ',' }));
                        // Three strings remain after the header is dropped, for example " 10", "
                        // 20", " 30" from "$a,b,ACK, 10, 20, 30".
                        parseList.RemoveRange(0, 3);

                        GetNForceInfoResp = new GetNForceInfoResp(parseList);

                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                string URLcmd = StartOfURL() +
                            m_RubyServoNabtoDriver.GetNForceInfo(m_commType);

                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        // Only a GetNForceInfo echo is accepted; the out object stays null on a
                        // mismatch.
                        if (deviceGenericCmdResp.request.cmdName == "GetNForceInfo")
                        {
                            GetNForceInfoResp = new GetNForceInfoResp(deviceGenericCmdResp.response.responseParameters);
                            bRetVal = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetNForceInfoResp.";
                        }


                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Query for one TempTarget that expects three data fields back; the target is passed to
        /// the driver unchanged.
        /// </summary>
        public bool GetPidGain(TempTargetEnum TempTarget, out GetPidGainResp GetPidGainResp, out string errorMsg)
        {
            GetPidGainResp = null;
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " + m_boardType + ", " +
                        m_RubyServoNabtoDriver.GetPidGain(m_commType, TempTarget);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // Six fields are required after the ACK rewrite: the three header fields plus
                    // three values.
                    if (CheckValidSerialResponse(resp, 3, out errorMsg))
                    {
                        List<string> parseList = new List<string>(resp.Split(new char[] { ',' }));
                        parseList.RemoveRange(0, 3);

                        // The three remaining strings go to GetPidGainResp without any parsing
                        // here.
                        GetPidGainResp = new GetPidGainResp(parseList);

                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {
                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.GetPidGain(m_commType, TempTarget);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        // The name check guards against building a GetPidGainResp from another
                        // command's parameters.
                        if (deviceGenericCmdResp.request.cmdName == "GetPidGain")
                        {
                            GetPidGainResp = new GetPidGainResp(deviceGenericCmdResp.response.responseParameters);
                            bRetVal = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetPidGainResp.";
                        }


                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }


        /// <summary>
        /// Query for one TempTarget that expects a single data field, so a valid serial line has
        /// four fields.
        /// </summary>
        public bool GetPwmValue(TempTargetEnum TempTarget, out GetPwmValueResp GetPwmValueResp, out string errorMsg)
        {
            GetPwmValueResp = null;
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                      m_RubyServoNabtoDriver.GetPwmValue(m_commType, TempTarget);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // A reply with two values after the acknowledgement has five fields and is
                    // rejected here.
                    if (CheckValidSerialResponse(resp, 1, out errorMsg))
                    {
                        List<string> parseList = new List<string>(resp.Split(new char[] { ',' }));
                        parseList.RemoveRange(0, 3);

                        // One string remains for GetPwmValueResp.
                        GetPwmValueResp = new GetPwmValueResp(parseList);

                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                string URLcmd = StartOfURL() +
                             m_RubyServoNabtoDriver.GetPwmValue(m_commType, TempTarget);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        // The status check comes first, then the name check; both must pass before
                        // anything is parsed.
                        if (deviceGenericCmdResp.request.cmdName == "GetPwmValue")
                        {
                            GetPwmValueResp = new GetPwmValueResp(deviceGenericCmdResp.response.responseParameters);
                            bRetVal = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetPwmValueResp.";
                        }


                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }



        /// <summary>
        /// Query with no arguments that expects five data fields, so a valid serial line splits
        /// into eight fields.
        /// </summary>
        public bool GetRawTemperatures(out GetRawTemperaturesResp GetRawTemperaturesResp, out string errorMsg)
        {
            GetRawTemperaturesResp = null;
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                         m_RubyServoNabtoDriver.GetRawTemperatures(m_commType);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // Any count other than eight fields fails: fewer gives the count message, more
                    // gives the raw line.
                    if (CheckValidSerialResponse(resp, 5, out errorMsg))
                    {
                        List<string> parseList = new List<string>(resp.Split(new char[] { ',' }));
                        // Five strings remain after the header is removed, in the order the
                        // controller sent them.
                        parseList.RemoveRange(0, 3);

                        GetRawTemperaturesResp = new GetRawTemperaturesResp(parseList);

                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                string URLcmd = StartOfURL() +
                               m_RubyServoNabtoDriver.GetRawTemperatures(m_commType);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        // On a name mismatch the method returns false with a message and a null
                        // out object.
                        if (deviceGenericCmdResp.request.cmdName == "GetRawTemperatures")
                        {
                            GetRawTemperaturesResp = new GetRawTemperaturesResp(deviceGenericCmdResp.response.responseParameters);
                            bRetVal = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetRawTemperaturesResp.";
                        }


                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }



        /// <summary>
        /// Query that sends NormalForce and NormalForceValid with the request and expects seventeen
        /// data fields back; this is the largest reply in this class.
        /// </summary>
        public bool GetStatus(Int16 NormalForce, Byte NormalForceValid, out GetStatusResp GetStatusResp, out string errorMsg)
        {
            GetStatusResp = null;
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                        m_RubyServoNabtoDriver.GetStatus(m_commType, NormalForce, NormalForceValid);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // Seventeen data fields plus three header fields means the line must split
                    // into exactly twenty fields; a single missing or extra comma fails
                    // validation.
                    if (CheckValidSerialResponse(resp, 17, out errorMsg))
                    {
                        List<string> parseList = new List<string>(resp.Split(new char[] { ',' }));
                        // Seventeen strings remain for GetStatusResp, in reply order.
                        parseList.RemoveRange(0, 3);

                        GetStatusResp = new GetStatusResp(parseList);

                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                // Both arguments are formatted into the Nabto request by the driver, just as for
                // the serial line.
                string URLcmd = StartOfURL() +
                               m_RubyServoNabtoDriver.GetStatus(m_commType, NormalForce, NormalForceValid);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        // Only a GetStatus echo is accepted before the reply is parsed.
                        if (deviceGenericCmdResp.request.cmdName == "GetStatus")
                        {
                            GetStatusResp = new GetStatusResp(deviceGenericCmdResp.response.responseParameters);
                            bRetVal = true;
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

            return bRetVal;
        }



        /// <summary>
        /// Query with no arguments and one data field back, so a valid serial line has four fields.
        /// </summary>
        public bool GetTCBMode(out GetTCBModeResp GetTCBModeResp, out string errorMsg)
        {
            GetTCBModeResp = null;
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " + m_boardType + ", " +
                       m_RubyServoNabtoDriver.GetTCBMode(m_commType);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // A bare acknowledgement with no value has three fields and fails on the
                    // count.
                    if (CheckValidSerialResponse(resp, 1, out errorMsg))
                    {
                        List<string> parseList = new List<string>(resp.Split(new char[] { ',' }));
                        parseList.RemoveRange(0, 3);

                        // Receives the single remaining string unparsed.
                        GetTCBModeResp = new GetTCBModeResp(parseList);

                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.GetTCBMode(m_commType);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        // The name check here compares against "GetTCBMode", with this method's
                        // letter case.
                        if (deviceGenericCmdResp.request.cmdName == "GetTCBMode")
                        {
                            GetTCBModeResp = new GetTCBModeResp(deviceGenericCmdResp.response.responseParameters);
                            bRetVal = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetTCBModeResp.";
                        }


                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }


        /// <summary>
        /// Query with no arguments that expects one data field.
        /// </summary>
        public bool GetTempCalNumPts(out GetTempCalNumPtsResp GetTempCalNumPtsResp, out string errorMsg)
        {
            GetTempCalNumPtsResp = null;
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                        m_RubyServoNabtoDriver.GetTempCalNumPts(m_commType);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // Four fields are required after the ACK rewrite.
                    if (CheckValidSerialResponse(resp, 1, out errorMsg))
                    {
                        List<string> parseList = new List<string>(resp.Split(new char[] { ',' }));
                        parseList.RemoveRange(0, 3);

                        // One string remains for GetTempCalNumPtsResp.
                        GetTempCalNumPtsResp = new GetTempCalNumPtsResp(parseList);

                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                string URLcmd = StartOfURL() +
                               m_RubyServoNabtoDriver.GetTempCalNumPts(m_commType);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        // The reply must echo this command's name before it is parsed.
                        if (deviceGenericCmdResp.request.cmdName == "GetTempCalNumPts")
                        {
                            GetTempCalNumPtsResp = new GetTempCalNumPtsResp(deviceGenericCmdResp.response.responseParameters);
                            bRetVal = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetTempCalNumPtsResp.";
                        }


                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }


        /// <summary>
        /// Query with no arguments that expects three data fields, so a valid serial reply splits
        /// into six fields.
        /// </summary>
        public bool GetTempEquilibTol(out GetTempEquilibTolResp GetTempEquilibTolResp, out string errorMsg)
        {
            GetTempEquilibTolResp = null;
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                        m_RubyServoNabtoDriver.GetTempEquilibTol(m_commType);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // The count of three must match exactly; any other number of values fails.
                    if (CheckValidSerialResponse(resp, 3, out errorMsg))
                    {
                        List<string> parseList = new List<string>(resp.Split(new char[] { ',' }));
                        parseList.RemoveRange(0, 3);

                        // The three strings are passed on in reply order.
                        GetTempEquilibTolResp = new GetTempEquilibTolResp(parseList);

                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                string URLcmd = StartOfURL() +
                               m_RubyServoNabtoDriver.GetTempEquilibTol(m_commType);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        // A mismatched echo leaves the out object null and returns the name in
                        // errorMsg.
                        if (deviceGenericCmdResp.request.cmdName == "GetTempEquilibTol")
                        {
                            GetTempEquilibTolResp = new GetTempEquilibTolResp(deviceGenericCmdResp.response.responseParameters);
                            bRetVal = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetTempEquilibTolResp.";
                        }


                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }


        /// <summary>
        /// Query that sends SetPointTemperature and expects three data fields back.
        /// </summary>
        public bool GetTempOffset(int SetPointTemperature, out GetTempOffsetResp GetTempOffsetResp, out string errorMsg)
        {
            GetTempOffsetResp = null;
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                        m_RubyServoNabtoDriver.GetTempOffset(m_commType, SetPointTemperature);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // Six fields in total are required for the serial reply to pass.
                    if (CheckValidSerialResponse(resp, 3, out errorMsg))
                    {
                        List<string> parseList = new List<string>(resp.Split(new char[] { ',' }));
                        parseList.RemoveRange(0, 3);

                        // Three strings remain after the header fields are removed.
                        GetTempOffsetResp = new GetTempOffsetResp(parseList);

                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.GetTempOffset(m_commType, SetPointTemperature);

                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        // The temperature that was sent is not compared with the reply; only
                        // status and name are checked.
                        if (deviceGenericCmdResp.request.cmdName == "GetTempOffset")
                        {
                            GetTempOffsetResp = new GetTempOffsetResp(deviceGenericCmdResp.response.responseParameters);
                            bRetVal = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetTempOffsetResp.";
                        }


                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }



        /// <summary>
        /// Query that sends a byte index, so only 0 to 255 can be requested; two data fields are
        /// expected back.
        /// </summary>
        public bool GetTempOffsetCalPt(byte TempOffsetIndex, out GetTempOffsetCalPtResp GetTempOffsetCalPtResp, out string errorMsg)
        {
            GetTempOffsetCalPtResp = null;
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {

                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                        m_RubyServoNabtoDriver.GetTempOffsetCalPt(m_commType, TempOffsetIndex);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // A valid serial line has five fields, for example "$a,b,ACK, 3, 40" after the
                    // ACK rewrite.
                    if (CheckValidSerialResponse(resp, 2, out errorMsg))
                    {
                        List<string> parseList = new List<string>(resp.Split(new char[] { ',' }));
                        parseList.RemoveRange(0, 3);

                        // Two strings remain after the header is dropped.
                        GetTempOffsetCalPtResp = new GetTempOffsetCalPtResp(parseList);

                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                string URLcmd = StartOfURL() +
                               m_RubyServoNabtoDriver.GetTempOffsetCalPt(m_commType, TempOffsetIndex);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        // Only a GetTempOffsetCalPt echo is parsed into the response object.
                        if (deviceGenericCmdResp.request.cmdName == "GetTempOffsetCalPt")
                        {
                            GetTempOffsetCalPtResp = new GetTempOffsetCalPtResp(deviceGenericCmdResp.response.responseParameters);
                            bRetVal = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + deviceGenericCmdResp.request.cmdName + "does not match command response type of GetTempOffsetCalPtResp.";
                        }


                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }


        /// <summary>
        /// Command with a target and a direction and no return data. Success is a bare
        /// acknowledgement or responseStatus 1.
        /// </summary>
        public bool HomeAxis(StageTargetEnum StageTarget, DirectionEnum Direction, out string errorMsg)
        {
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                        m_RubyServoNabtoDriver.HomeAxis(m_commType, StageTarget, Direction);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // Three fields exactly; any value sent back after the acknowledgement makes
                    // the call fail.
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                // The same target and direction go into the Nabto request text.
                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.HomeAxis(m_commType, StageTarget, Direction);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }


        /// <summary>
        /// Command with only a direction argument and no return data.
        /// </summary>
        public bool ModulateClearance(DirectionEnum Direction, out string errorMsg)
        {
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                        m_RubyServoNabtoDriver.ModulateClearance(m_commType, Direction);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // A NAK reply carries its reason in the fourth field, which this method
                    // returns in errorMsg.
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.ModulateClearance(m_commType, Direction);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }


        /// <summary>
        /// dacVol_mV is a UInt16, so 0 to 65535 can be passed; the channel and value go to the
        /// driver with no further check here.
        /// </summary>
        public bool OutputDACVoltage(DAC_CHEnum DAC_CH, UInt16 dacVol_mV, out string errorMsg)
        {
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                        m_RubyServoNabtoDriver.OutputDACVoltage(m_commType, DAC_CH, dacVol_mV);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // Success is the three-field acknowledgement only.
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                // Channel and voltage are formatted for the Nabto URL by the same driver method.
                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.OutputDACVoltage(m_commType, DAC_CH, dacVol_mV);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }


        /// <summary>
        /// Command with no arguments and no return data, using the same exchange as the other motor
        /// commands.
        /// </summary>
        public bool PauseMotors(out string errorMsg)
        {
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                           m_RubyServoNabtoDriver.PauseMotors(m_commType);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // A false result may follow a successful write, so it does not prove the pause
                    // was not applied.
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.PauseMotors(m_commType);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Both limits are Int16 values passed straight to the driver; this method makes no range
        /// or ordering check between them.
        /// </summary>
        public bool SetNormalForceLimits(Int16 NormalForceLowerLimit, Int16 NormalForceUpperLimit, out string errorMsg)
        {
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                       m_RubyServoNabtoDriver.SetNormalForceLimits(m_commType, NormalForceLowerLimit, NormalForceUpperLimit);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // Three fields exactly; the reply carries no data.
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                // The two limits are placed into the Nabto request in the order the driver formats
                // them.
                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.SetNormalForceLimits(m_commType, NormalForceLowerLimit, NormalForceUpperLimit);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Sends three Int32 gains for one TempTarget. They go to the driver as given, and a bare
        /// acknowledgement is expected.
        /// </summary>
        public bool SetPidGain(TempTargetEnum TempTarget, Int32 PidGainP, Int32 PidGainI, Int32 PidGainD, out string errorMsg)
        {
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                        m_RubyServoNabtoDriver.SetPidGain(m_commType, TempTarget, PidGainP, PidGainI, PidGainD);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // Zero data fields: the serial reply must be just the three header fields.
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                // All three gains and the target are formatted into the Nabto request by the
                // driver.
                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.SetPidGain(m_commType, TempTarget, PidGainP, PidGainI, PidGainD);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Sends an Int32 PWM value for one TempTarget; no range check is made here.
        /// </summary>
        public bool SetPwmValue(TempTargetEnum TempTarget, Int32 PWMValue, out string errorMsg)
        {
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                          m_RubyServoNabtoDriver.SetPwmValue(m_commType, TempTarget, PWMValue);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // The reply must be a bare acknowledgement; a NAK gives "NAK : " followed by
                    // its reason.
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.SetPwmValue(m_commType, TempTarget, PWMValue);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }


        /// <summary>
        /// Sends the requested mode to the driver unchanged and expects a bare acknowledgement.
        /// </summary>
        public bool SetTcbMode(newTcbModeEnum newTcbMode, out string errorMsg)
        {
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                   m_RubyServoNabtoDriver.SetTcbMode(m_commType, newTcbMode);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // Three fields exactly, with no data after the acknowledgement.
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.SetTcbMode(m_commType, newTcbMode);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Sends an Int32 set point for one TempTarget; this method does not check its value or
        /// units.
        /// </summary>
        public bool SetTemp(TempTargetEnum TempTarget, Int32 SetPointTemperature, out string errorMsg)
        {
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                       m_RubyServoNabtoDriver.SetTemp(m_commType, TempTarget, SetPointTemperature);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // Success is the three-field acknowledgement.
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.SetTemp(m_commType, TempTarget, SetPointTemperature);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }


        /// <summary>
        /// Sends a UInt32 time and two UInt16 tolerances, so negative values cannot be passed; the
        /// values are not compared with each other here.
        /// </summary>
        public bool SetTempEquilibTol(UInt32 TempEquilibTime, UInt16 TempEquilibTolLower, UInt16 TempEquilibTolUpper, out string errorMsg)
        {
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                       m_RubyServoNabtoDriver.SetTempEquilibTol(m_commType, TempEquilibTime, TempEquilibTolLower, TempEquilibTolUpper);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // Zero data fields are expected back.
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                // All three values are formatted into the Nabto request by the driver.
                string URLcmd = StartOfURL() +
                             m_RubyServoNabtoDriver.SetTempEquilibTol(m_commType, TempEquilibTime, TempEquilibTolLower, TempEquilibTolUpper);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }


        /// <summary>
        /// Sends a set point and an offset, both plain int, with no range check in this method.
        /// </summary>
        public bool SetTempOffset(int SetPointTemperature, int TempOffset, out string errorMsg)
        {
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                        m_RubyServoNabtoDriver.SetTempOffset(m_commType, SetPointTemperature, TempOffset);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // A bare acknowledgement is required; anything after it fails validation.
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.SetTempOffset(m_commType, SetPointTemperature, TempOffset);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }


        /// <summary>
        /// Command with no arguments and no return data; it has the same success rule as the other
        /// commands that return no data.
        /// </summary>
        public bool ZAxisCal(out string errorMsg)
        {
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                        m_RubyServoNabtoDriver.ZAxisCal(m_commType);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // Success needs exactly the three header fields, the last beginning AC.
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.ZAxisCal(m_commType);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Sends a control type and an Int32 target value; the driver formats both for the chosen
        /// transport.
        /// </summary>
        public bool ZAxisStartLoop(ControlTypeEnum ControlType, Int32 TargetValue, out string errorMsg)
        {
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CommType.SERIAL)
            {
                string serialCmd = m_finalAddress + ", " +  m_boardType + ", " +
                     m_RubyServoNabtoDriver.ZAxisStartLoop(m_commType, ControlType, TargetValue);

                if (m_serialComm.WriteToPort(serialCmd, out errorMsg))
                {
                    string resp = m_serialComm.ReadLineFromPort();
                    resp = resp.Replace("ACK ", "ACK, ");
                    // The reply must be a bare acknowledgement with no data fields.
                    if (CheckValidSerialResponse(resp, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CommType.NABTO)
            {

                string URLcmd = StartOfURL() +
                              m_RubyServoNabtoDriver.ZAxisStartLoop(m_commType, ControlType, TargetValue);


                DeviceGenericCmdResp deviceGenericCmdResp;
                if (m_nabtoComm.SendCommand(URLcmd, out deviceGenericCmdResp, out errorMsg))
                {
                    // On Nabto only responseStatus 1 counts as success; any other status is folded
                    // into errorMsg below.
                    if (deviceGenericCmdResp.response.responseStatus == 1)
                    {
                        bRetVal = true;
                    }
                    else
                    {
                        errorMsg = "CBus: responseStatus " + deviceGenericCmdResp.response.responseStatus + ".ErrorCode : " + deviceGenericCmdResp.response.errorCode;
                    }

                }
            }

            return bRetVal;
        }





    }
}
