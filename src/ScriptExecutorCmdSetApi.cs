using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace CmdSetApi
{
    //
    // class for the ScriptExecutor commands
    //
    public class ScriptExecutorCmdSetApi
    {
        //
        // ScriptExcecutorNabtoDriver class for building the strings to send
        // 
        private CmdSetApi.ScriptExecutor.ScriptExecutorNabtoDriver m_ScriptExecutorNabtoDriver;
        /// <summary>
        /// Only the link for the chosen transport is set. The Nabto constructor leaves m_serialComm
        /// null, and the serial one leaves m_nabtoComm null. Both are supplied by the caller, and
        /// no code here opens, closes or disposes them.
        /// </summary>
        private NabtoComm m_nabtoComm;
        private SerialComm m_serialComm;
        /// <summary>
        /// Sent by both transports: it is the first field of the serial command and the
        /// finalAddress value in the Nabto JSON.
        /// </summary>
        private int m_finalAddress;
        /// <summary>
        /// Used only in StartOfURL; it stays 0 for objects built with the serial constructor.
        /// </summary>
        private int m_sourceAddress;
        /// <summary>
        /// Used only as the second field of a serial command; it stays 0 for objects built with the
        /// Nabto constructor.
        /// </summary>
        private int m_boardType;
        /// <summary>
        /// Set once by a constructor and never changed afterwards. Every command branches on it,
        /// and a value matching neither branch would return false with an empty errorMsg.
        /// </summary>
        private CmdSetApi.ScriptExecutor.CommType m_commType;

        // public constructor for Nabto communication used by subclasses
        public ScriptExecutorCmdSetApi(int finalAddress, int sourceAddress, NabtoComm comm)
        {
            // Nabto mode: comm must not be null, because StartOfURL reads its PairedDeviceID on
            // every command. m_boardType and m_serialComm keep their defaults and are never read,
            // because the serial branch is not taken once m_commType is NABTO.
            m_finalAddress = finalAddress;
            m_sourceAddress = sourceAddress;
            m_nabtoComm = comm;
            m_ScriptExecutorNabtoDriver = new CmdSetApi.ScriptExecutor.ScriptExecutorNabtoDriver();
            // Fixing the type here routes every command to SendCommand and never to the serial
            // port.
            m_commType = CmdSetApi.ScriptExecutor.CommType.NABTO;
        }

        // public constructor for serial communication used by subclasses
        public ScriptExecutorCmdSetApi(int finalAddress, int boardType, SerialComm comm)
        {
            // Serial mode: comm must not be null, because every command writes to it and reads
            // from its SerialCommPort. m_sourceAddress and m_nabtoComm keep their defaults and are
            // never read, since StartOfURL is only called in the NABTO branch.
            m_finalAddress = finalAddress;
            m_boardType = boardType;
            m_serialComm = comm;
            // The same driver type serves both transports. Every driver call passes m_commType
            // along with the arguments, and its result is appended either to the serial prefix or
            // to StartOfURL().
            m_ScriptExecutorNabtoDriver = new CmdSetApi.ScriptExecutor.ScriptExecutorNabtoDriver();
            m_commType = CmdSetApi.ScriptExecutor.CommType.SERIAL;
        }

        //
        // provide the first portion of the url.  The json request will be added at the end of this for Nabto communication
        // full example : nabto://<device id>/DeviceGenericCmd.json?json={"request":{"sourceAddress":2000, "finalAddress":305, "cmdName":"GetProductInfo","cmdParams":""}}
        //
        private string StartOfURL()
        {
            // The JSON is left open: two objects are opened, neither is closed, and the text stops
            // right after the finalAddress number. Whatever the driver appends must therefore
            // begin with a comma-separated field and close both braces. With source 2000 and final
            // 305, the tail reads {"request":{"sourceAddress":2000, "finalAddress":305.
            // PairedDeviceID is read on every call, and m_nabtoComm must be set, which only the
            // Nabto constructor does.
            return "nabto://" + m_nabtoComm.PairedDeviceID + "/DeviceGenericCmd.json?" +
                "json={\"request\":{\"sourceAddress\":" + m_sourceAddress +
                ", \"finalAddress\":" + m_finalAddress;
        }

        // 
        // returns if string is valid response from serial port, and error messages
        //
        private bool CheckValidSerialResponse(string response, int numRespParams, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";

            // A reply is accepted only if '$' is its very first character. Leading whitespace or
            // noise before the '$' is reported as "no $ found", and so is an empty line, where
            // IndexOf returns -1. A null response throws here instead of returning false.
            if (response.IndexOf('$') == 0)
            {
                // Fields are split on every comma with no quoting. The layout is two header
                // fields, then the ACK/NAK status at index 2, then the reply parameters from index
                // 3 on. A parameter that itself contains a comma becomes two fields and changes
                // the count checked below.
                string[] split = response.Split(new Char[] { ',' });
                // Length >= 3 must be tested first, because && short-circuits and split[2] would
                // throw on a shorter reply. The status only has to start with "AC" after Trim and
                // ToUpper, so "ACK", " ack" and "ACK." all count. The total must then be exactly
                // numRespParams + 3. For example, "$1,2,ACK" passes with 0 parameters and
                // "$1,2,ACK, 07" passes with 1, but the latter fails with 0.
                if ((split.Length >= 3)
                    && (split[2].Trim().ToUpper().StartsWith("AC")) // ACK
                    && (split.Length == numRespParams + 3))
                {
                    // Only this branch returns true, and it leaves errorMsg empty.
                    return true;
                }
                else if ((split.Length >= 4)
                    && (split[2].Trim().ToUpper() == "NAK")) // NAK
                {
                    // A NAK is only recognised when a fourth field exists to report. The status
                    // must be exactly "NAK" after trimming and upper-casing. Only split[3] is
                    // copied, so "$1,2,NAK,E1,E2" gives "NAK : E1". A bare "$1,2,NAK" skips this
                    // branch and ends in one of the two below.
                    errorMsg = "NAK : " + split[3];
                }
                else if (split.Length < numRespParams + 3)
                {
                    // Reached when the line is too short for the expected count. Examples are an
                    // ACK with 0 parameters where GetStatus needs 3, or a status other than ACK or
                    // NAK on a short line.
                    errorMsg = "Invalid number of response parameters";
                }
                else
                {
                    // Catches everything else, such as an ACK with more fields than expected or an
                    // unknown status on a long line. The raw reply is included so the caller can
                    // see what arrived.
                    errorMsg = "Serial Response Error : " + response;
                }
            }
            else
            {
                errorMsg = "Invalid response, no $ found.";
            }
            // Every branch apart from the exact ACK match falls through to here with errorMsg
            // already set.
            return false;
        }

        // string comverts to bytes
        public string ConvertToBytes(string input)
        {
            // Each char becomes two upper-case hex digits of its value, so "Hi" gives "4869" and
            // the output is always twice as long as the input. The (byte) cast, in the default
            // unchecked context, keeps only the low 8 bits, so only characters U+0000 to U+00FF
            // are encoded as themselves. An empty string gives "", and a null string throws in the
            // foreach.
            string hex = "";
            foreach (char c in input)
            {
                byte myByte = (byte)c;
                hex += myByte.ToString("X2");
            }

            return hex;
        }

        // bytes converts to string
        public string ConvertToBytes(byte[] input)
        {
            // Same encoding for raw bytes: { 0x0A, 0xFF } gives "0AFF", and an empty array gives
            // "". The output is two upper-case characters per byte with no separators, padded so
            // 0x0A is never written as "A".
            string hex = "";
            foreach (byte b in input)
            {
                hex += b.ToString("X2");
            }

            return hex;
        }


        //
        // commands
        //

        //
        // add
        //

        /// <summary>\n
        /// Opcode: 0x44 \n
        /// Adds the value of two variables together. The result of the operation is stored in the first variable. \n
        /// \n
        /// ## Example \n
        /// ### Input \n
        /// VarNum = 0x30 = 48 \n
        /// VarNum2 = 0x31 = 49 \n
        /// ### Result \n
        /// Variable 0x30 = 50 \n
        /// Variable 0x31 = 1 \n
        /// \n
        /// </summary>
        public bool add(byte VarNum, byte VarNum2, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // Every command below has this shape: build the body with the driver, send it on the
            // chosen transport, and return true only on an ACK with the expected number of
            // parameters (serial) or a VALID_RESPONSE status (Nabto). True means the command was
            // acknowledged; no variable value is read back.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                // The serial frame is "<finalAddress>, <boardType>, <body>", so with final address
                // 305 and board type 1 it starts "305, 1, ". The source address is not sent on
                // this transport.
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.add(m_commType, VarNum, VarNum2);
                // If the write fails, errorMsg comes from WriteToPort and no reply is read.
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    // Blocks until one full line arrives. Nothing here catches an exception from
                    // the read, so it reaches the caller rather than becoming errorMsg.
                    string response = m_serialComm.ReadLineFromPort();
                    // The device may put a space rather than a comma after ACK. Rewriting "ACK "
                    // to "ACK, " makes the first parameter its own field, so "$1,2,ACK 07" becomes
                    // "$1,2,ACK, 07" and counts as one parameter. Only the upper-case text with a
                    // trailing space is rewritten, every occurrence in the line is replaced, and a
                    // reply ending in "ACK" is left as it is.
                    response = response.Replace("ACK ", "ACK, ");
                    // A bare acknowledgement is expected: three fields and no parameters.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.add(m_commType, VarNum, VarNum2);

                // Filled only by SendCommand and read only when SendCommand returned true, so a
                // failed send never touches it.
                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                            ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        /// <summary>
        /// Opcode: 0x40 \n
        /// 
        /// Adds a constant to a variable.
        /// 
        /// ## Example 
        /// ### Input : 
        /// VarNum = 0x30 = 48 
        /// VarValue = 0x02 = 2 
        /// ### Result : 
        /// Variable 0x30 = 50
        /// </summary>
        public bool addc(byte VarNum, int VarValue, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // VarValue is an int and goes to the driver without any range check; only VarNum is
            // bounded, to 0–255, by its byte type.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.addc(m_commType, VarNum, VarValue);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // A constant-operand command also expects a bare ACK; a reply that carries a
                    // value fails the count check.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.addc(m_commType, VarNum, VarValue);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                            ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // And
        //

        /// <summary>
        /// Opcode: 0x49 \n
        /// 
        /// Bitwise AND between two variables. The result is saved in the first variable.
        /// 
        /// ## Example 
        /// ### Input : 
        /// VarNum = 0x30 = 48 
        /// VarValue = 0x31 = 49 
        /// ### Result : 
        /// Variable 0x30 = 0 == (50 & 1) 
        /// Variable 0x31 = 1
        /// </summary>
        public bool And(byte VarNum, byte VarNum2, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // Both operands are variable numbers limited to 0–255 by their byte type and are sent
            // unchanged. The device keeps the result; nothing is returned here.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.And(m_commType, VarNum, VarNum2);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Zero reply parameters, same as the other arithmetic and bitwise commands.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.And(m_commType, VarNum, VarNum2);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        /// <summary>
        /// Opcode: 0x4D \n
        /// 
        /// Bitwise AND between a variables and a constant. The result is saved in the variable.
        /// 
        /// ## Example 
        /// ### Input : 
        /// VarNum = 0x30 = 48 
        /// VarValue = 0x01 = 1 
        /// ### Result : 
        /// Variable 0x30 = 0 == (50 & 1) 
        /// </summary>
        public bool Andc(byte VarNum, int VarValue, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // VarValue is forwarded as an int with no masking or range check, so any width limit
            // is applied by the driver or the device.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.Andc(m_commType, VarNum, VarValue);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.Andc(m_commType, VarNum, VarValue);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // ApplyLabel
        //

        /// <summary>
        /// Opcode : 0x44 \n
        /// 
        /// Applies the given label resulting in the device parameters changing.
        /// This may include setting the dim level.
        /// Executing this command also sets the Startup label to be the given label.
        /// The label parameter is zero-indexed and must be within the range of available labels.
        /// </summary>
        public bool ApplyLabel(byte LabelIndex, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // LabelIndex is sent as given and is not compared with GetNumLabels here. An
            // out-of-range index can only be rejected by the device, which shows up as a NAK on
            // serial or a non-valid responseStatus on Nabto.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.ApplyLabel(m_commType, LabelIndex);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Applying a label is acknowledged without parameters, so the new label cannot
                    // be confirmed from this reply; GetStatus reports it.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.ApplyLabel(m_commType, LabelIndex);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                            ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // call
        //

        /// <summary>
        /// Opcode: 0x20 \n
        /// 
        /// Resulting a response, followed by a variable. The variable can optionally be included as part of
        /// the response.ParamPos = the index of the parameter (from 0 to ParamLength - 1).
        /// The index is little endian.In the example below
        /// 0x9999 / 39321 / "------------------*-" is the parameter, not the index of the byte/parameter.
        /// 
        /// paramLength = 2 bytes
        /// 
        /// ParamPos = 0x0c = 12
        /// paramLen = 1 bytes
        /// varNum = 0x30 = 48
        /// 
        /// Response parameters:
        /// "------------------*-" 
        /// Variable 0x30 = 10 
        /// </summary>
        public bool call(UInt16 ParamPos, CmdSetApi.ScriptExecutor.paramLengthEnum paramLength,
            byte VarNum, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // ParamPos is a UInt16 (0–65535) and paramLength is an enum value; both go to the
            // driver unchanged. The serial reply is still checked for zero parameters, so whatever
            // the device places in VarNum is not returned by this method.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                // Built over two lines, this is still one string of the form "<final>, <board>,
                // <body>".
                string command = m_finalAddress + ", " + m_boardType + ", " +
                    m_ScriptExecutorNabtoDriver.call(m_commType, ParamPos, paramLength, VarNum);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() +
                    m_ScriptExecutorNabtoDriver.call(m_commType, ParamPos, paramLength, VarNum);

                DeviceGenericCmdResp devGenCmdResp;

                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // call2
        //

        /// <summary>
        /// Opcode: 0x22 \n
        /// 
        /// Resulting a response, followed by up to two variables.
        /// See call for meaning of parameters.
        /// </summary>
        public bool call2(UInt16 ParamPos, CmdSetApi.ScriptExecutor.paramLengthEnum paramLength, byte VarNum,
            UInt16 ParamPos2, CmdSetApi.ScriptExecutor.paramLength2Enum paramLength2, byte VarNum2, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // Each parameter group has its own length enum type, so paramLength and paramLength2
            // cannot be swapped without a compile error.
            bool bRetVal = false;
            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.call2(m_commType, ParamPos,
                    paramLength, VarNum, ParamPos2, paramLength2, VarNum2);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Even with two parameter groups the acknowledgement carries no parameters.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.call2(m_commType, ParamPos,
                    paramLength, VarNum, ParamPos2, paramLength2, VarNum2);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // call3
        //

        /// <summary>
        /// Opcode: 0x24 \n
        /// 
        /// Resulting a response, followed by up to three variables.
        /// See call for meaning of parameters.
        /// </summary>
        public bool call3(UInt16 ParamPos, CmdSetApi.ScriptExecutor.paramLengthEnum paramLength, byte VarNum,
            UInt16 ParamPos2, CmdSetApi.ScriptExecutor.paramLength2Enum paramLength2, byte VarNum2,
            UInt16 ParamPos3, CmdSetApi.ScriptExecutor.paramLength3Enum paramLength3, byte VarNum3, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // Three groups, each with its own length enum; the groups are passed to the driver in
            // the same order on both transports.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.call3(m_commType, ParamPos,
                    paramLength, VarNum, ParamPos2, paramLength2, VarNum2, ParamPos3, paramLength3, VarNum3);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.call3(m_commType, ParamPos, paramLength, VarNum,
                    ParamPos2, paramLength2, VarNum2, ParamPos3, paramLength3, VarNum3);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // Comment
        //

        /// <summary>
        /// Opcode: 0x00 \n
        /// 
        /// Adds a comment to the script that is not compiled when added or executed. This can be used to keep notes in the script.
        /// </summary>
        public bool Comment(string CommentTxt, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // The comment text travels in different forms per transport, so a change to one branch
            // does not carry over to the other.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                // only handle input as hex for now
                string commenthex = ConvertToBytes(CommentTxt);
                // Serial sends the text hex-encoded, so "ok" becomes "6F6B". An empty comment
                // sends an empty hex string, and a null one throws in ConvertToBytes before
                // anything is written.
                string command = m_finalAddress + ", " + m_boardType + ", " +
                    m_ScriptExecutorNabtoDriver.Comment(m_commType, commenthex);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() +
                    m_ScriptExecutorNabtoDriver.Comment(m_commType, CommentTxt);

                // The request built above carries CommentTxt unconverted, unlike the serial
                // branch.
                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // eq
        //

        /// <summary>
        /// Opcode: 0x3C \n
        /// 
        /// Checks if two variables are equal.If the statement is TRUE zero is set in the first variable else 1 is set.
        /// 
        /// ## Example 
        /// ### Input : 
        /// VarNum = 0x30 = 48 
        /// VarValue = 0x31 = 49 
        /// ### Result : 
        /// Variable 0x30 = 1 
        /// </summary>
        public bool eq(byte VarNum, byte VarNum2, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // The comparison outcome stays in the device variable. True here reports only that the
            // command was acknowledged, not whether the variables matched.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.eq(m_commType, VarNum, VarNum2);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.eq(m_commType, VarNum, VarNum2);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                            ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // eqc
        //
        /// <summary>
        /// Opcode: 0x38 \n
        /// 
        /// Checks if a variable is equal with a constant. If the statement is TRUE zero is set in the variable else 1 is set.
        /// 
        /// ## Example 
        /// ### Input : 
        /// VarNum = 0x30 = 48 
        /// VarValue = 0x31 = 49 
        /// ### Result : 
        /// Variable 0x30 = 0 
        /// </summary>
        public bool eqc(byte VarNum, int VarValue, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // VarValue is an int and is compared on the device as sent; nothing here checks that
            // it fits the variable width.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.eqc(m_commType, VarNum, VarValue);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.eqc(m_commType, VarNum, VarValue);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                            ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // GetLabel
        //

        /// <summary>
        /// Opcode: 0x65 \n
        /// 
        /// Get the label content from the index given.The label parameter is zero-indexed.
        /// </summary>
        public bool GetLabel(byte LabelIndex, out CmdSetApi.ScriptExecutor.GetLabelResp GetLabelResp, out string errorMsg)
        {
            // Set to null first so the out value is null on every path that returns false.
            GetLabelResp = null;

            // clear error msg
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType+ ", " + m_ScriptExecutorNabtoDriver.GetLabel(m_commType, LabelIndex);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // Exactly one reply parameter is expected, so the line must split into four
                    // fields. A label whose text contains a comma would split into more fields and
                    // fail this check.
                    if (CheckValidSerialResponse(response, 1, out errorMsg))
                    {
                        // Split again from the rewritten line, so this list matches the one
                        // counted in CheckValidSerialResponse.
                        List<string> listRespParms = new List<string>(response.Split(new Char[] { ',' }));

                        // Drops the three header fields; because the count was checked above,
                        // exactly one item remains.
                        listRespParms.RemoveRange(0, 3);
                        GetLabelResp = new ScriptExecutor.GetLabelResp(listRespParms);

                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() +
                    m_ScriptExecutorNabtoDriver.GetLabel(m_commType, LabelIndex);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // if request = GetLabel
                        if (devGenCmdResp.request.cmdName == "GetLabel")
                        {
                            // Only a reply whose echoed cmdName is exactly "GetLabel"
                            // (case-sensitive) is handed to GetLabelResp, so a reply for another
                            // command is never parsed as a label.
                            GetLabelResp = new ScriptExecutor.GetLabelResp(devGenCmdResp.response.responseParameters);

                            bRetVal = true;
                        }
                        else
                        {
                            // GetLabelResp stays null on this path even though the status was
                            // valid.
                            errorMsg = "CmdName " + devGenCmdResp.request.cmdName + "does not match command response type of GetLabelResp.";
                        }
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                            ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // GetNumLabels
        //

        /// <summary>
        /// Opcode: 0x64 \n
        /// 
        /// Gets the amount of labels in the label list.
        /// </summary>
        public bool GetNumLabels(out CmdSetApi.ScriptExecutor.GetNumLabelsResp GetNumLabelsResp, out string errorMsg)
        {
            // Null until a matching reply is parsed.
            GetNumLabelsResp = null;
            // clear error msg
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType+ ", " +  m_ScriptExecutorNabtoDriver.GetNumLabels(m_commType);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // The count is returned as one parameter: four fields in total.
                    if (CheckValidSerialResponse(response, 1, out errorMsg))
                    {
                        List<string> listRespParms = new List<string>(response.Split(new Char[] { ',' }));

                        // One item remains after removing the header, and it is passed to
                        // GetNumLabelsResp as a string.
                        listRespParms.RemoveRange(0, 3);
                        GetNumLabelsResp = new ScriptExecutor.GetNumLabelsResp(listRespParms);

                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() +
                    m_ScriptExecutorNabtoDriver.GetNumLabels(m_commType);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // if request = GetNumLabels
                        if (devGenCmdResp.request.cmdName == "GetNumLabels")
                        {
                            // The Nabto branch passes the parameter collection straight through,
                            // while the serial branch passes a split string list; the response
                            // type receives these two forms depending on the transport.
                            GetNumLabelsResp = new ScriptExecutor.GetNumLabelsResp(devGenCmdResp.response.responseParameters);

                            bRetVal = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + devGenCmdResp.request.cmdName + "does not match command response type of GetNumLabelsResp.";
                        }
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                            ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // GetStatus
        //

        /// <summary>
        /// Opcode: 0x60 \n
        /// 
        /// Gets the script status.InstallStatus indicates whether the script is installed on the device.OnOffStatus indicates what the scripts status is. 
        /// Either OFF or ON.StartupLabel indicates the current label applied on device startup.Only applies if a startup label has been set using ApplyLabel.
        /// </summary>
        public bool GetStatus(out CmdSetApi.ScriptExecutor.GetStatusResp GetStatusResp, out string errorMsg)
        {
            // Null until a matching reply is parsed.
            GetStatusResp = null;
            // clear error msg
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType+ ", " +  m_ScriptExecutorNabtoDriver.GetStatus(m_commType);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // GetStatus expects three parameters, so the line must split into exactly six
                    // fields. For example, "$1,2,ACK, a, b, c" passes, while a reply with two
                    // values fails with "Invalid number of response parameters".
                    if (CheckValidSerialResponse(response, 3, out errorMsg))
                    {
                        List<string> listRespParms = new List<string>(response.Split(new Char[] { ',' }));

                        // Leaves the three status values in the order the device sent them;
                        // GetStatusResp depends on that order.
                        listRespParms.RemoveRange(0, 3);
                        GetStatusResp = new ScriptExecutor.GetStatusResp(listRespParms);

                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() +
                    m_ScriptExecutorNabtoDriver.GetStatus(m_commType);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // if request = GetStatus
                        if (devGenCmdResp.request.cmdName == "GetStatus")
                        {
                            // The echoed cmdName must be exactly "GetStatus" before the parameters
                            // are parsed.
                            GetStatusResp = new ScriptExecutor.GetStatusResp(devGenCmdResp.response.responseParameters);

                            bRetVal = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + devGenCmdResp.request.cmdName + "does not match command response type of GetStatusResp.";
                        }
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                            ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // GetVars
        //

        /// <summary>
        /// Opcode: 0x63 \n
        /// 
        /// Gets the script variables. \n
        /// 
        /// Response example with 2 variables:
        /// 6863303100000001
        /// The payload is divided as followed:
        ///  • 68 - opcode
        ///  • 63 - Variable address (2 byte variable name)
        ///  • 30 - Variable index (lower byte)
        ///  • 31 - Variable index (upper byte)
        ///  • 00 - Variable length (lower byte)
        ///  • 00 – Variable length(upper byte)
        ///  • 00 – 1st byte of variable data
        ///  • 01 - 2nd byte of variable data
        /// </summary>
        public bool GetVars(out CmdSetApi.ScriptExecutor.GetVarsResp GetVarsResp, out string errorMsg)
        {
            // Null until a matching reply is parsed.
            GetVarsResp = null;
            // clear error msg
            errorMsg = "";

            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType+ ", " +  m_ScriptExecutorNabtoDriver.GetVars(m_commType);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // All variable data comes back as one parameter, so the whole payload must
                    // contain no comma. A second comma-separated field fails the count check.
                    if (CheckValidSerialResponse(response, 1, out errorMsg))
                    {
                        List<string> listRespParms = new List<string>(response.Split(new Char[] { ',' }));

                        // One item remains: the full variable payload, handed to GetVarsResp
                        // unparsed.
                        listRespParms.RemoveRange(0, 3);
                        GetVarsResp = new ScriptExecutor.GetVarsResp(listRespParms);

                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() +
                    m_ScriptExecutorNabtoDriver.GetVars(m_commType);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // if request = GetVars
                        if (devGenCmdResp.request.cmdName == "GetVars")
                        {
                            // The echoed cmdName must be exactly "GetVars"; otherwise GetVarsResp
                            // stays null and errorMsg names the received command.
                            GetVarsResp = new ScriptExecutor.GetVarsResp(devGenCmdResp.response.responseParameters);

                            bRetVal = true;
                        }
                        else
                        {
                            errorMsg = "CmdName " + devGenCmdResp.request.cmdName + "does not match command response type of GetVarsResp.";
                        }
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                            ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // gt
        //

        /// <summary>
        /// Opcode: 0x42 \n
        /// 
        /// Checks if the variable is greater than another variable. If the statement is TRUE zero is set in the first variable else 1 is set.
        /// 
        /// ## Example 
        /// ### Input : 
        /// VarNum = 0x30 = 48 
        /// VarValue = 0x31 = 49 
        /// ### Result : 
        /// Variable 0x30 = 0 
        /// </summary>
        public bool gt(byte VarNum, byte VarNum2, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // Both arguments are variable numbers sent unchanged. The device stores the outcome,
            // and this call only reports the acknowledgement.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.gt(m_commType, VarNum, VarNum2);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.gt(m_commType, VarNum, VarNum2);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                            ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // gtc
        //

        /// <summary>
        /// Opcode: 0x3E \n
        /// 
        /// Checks if the variable is greater than the value. If the statement is TRUE zero is set in the variable else 1 is set.
        /// 
        /// ## Example 
        /// ### Input : 
        /// VarNum = 0x30 = 48 
        /// VarValue = 0x02 = 2 
        /// ### Result : 
        /// Variable 0x30 = 1 == { TRUE if(50 > 2) FALSE otherwise } 
        /// </summary>
        public bool gtc(byte VarNum, int VarValue, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // VarValue is an int and is forwarded without a range check; the comparison happens on
            // the device.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.gtc(m_commType, VarNum, VarValue);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.gtc(m_commType, VarNum, VarValue);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                            ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // jmp
        //

        /// <summary>
        /// Opcode: 0x2A \n
        /// 
        /// Continues the script execution by jumping a number of opcodes, starting at zero. \n
        /// 
        /// ## Example 
        /// ### Input : 
        /// VarValue = 0x5 = 5 
        /// ### Result : 
        /// Jump 5 opcodes in the script. Opcode 0 -> 5 (0x2C -> eq -> 0x38) 
        /// 
        ///  </summary>
        public bool jmp(int VarValue, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // VarValue is forwarded unchanged, with no sign or range check here. An illegal offset
            // can only be reported back as a NAK or a non-valid status.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.jmp(m_commType, VarValue);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // An accepted jump is acknowledged without parameters, so the landing position
                    // is not confirmed.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.jmp(m_commType, VarValue);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // jmpc
        //

        /// <summary>
        /// Opcode: 0x28 \n
        /// 
        /// Jumps forward a constant number of opcodes if the condition is true.
        /// </summary>
        public bool jmpc(int VarValue, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // The condition is evaluated on the device, so the same call can jump or fall through;
            // true only means it was acknowledged.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.jmpc(m_commType, VarValue);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.jmpc(m_commType, VarValue);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // jmpcr
        //

        /// <summary>
        /// Opcode: 0x2E \n
        /// 
        /// Jumps backwards a constant number of bytes if the previous operation is true.
        /// </summary>
        public bool jmpcr(int VarValue, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // The offset count is passed as given, and any rejection comes only from the device
            // reply.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.jmpcr(m_commType, VarValue);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.jmpcr(m_commType, VarValue);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // jmpnc
        //

        /// <summary>
        /// Opcode: 0x2C /n
        /// 
        /// Jumps forward a constant number of bytes if the condition is false.
        /// </summary>
        public bool jmpnc(int VarValue, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // VarValue reaches the driver unchanged; no check here limits it to the script length.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.jmpnc(m_commType, VarValue);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.jmpnc(m_commType, VarValue);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // jmpncr
        //

        /// <summary>
        /// Opcode: 0x30 \n
        /// 
        /// Jumps backwards a constant number of bytes if the previous operation is false.
        /// </summary>
        public bool jmpncr(int VarValue, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // Same framing and zero-parameter acknowledgement as the other jumps; only the driver
            // body differs.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.jmpncr(m_commType, VarValue);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.jmpncr(m_commType, VarValue);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // jmpnzr
        //

        /// <summary>
        /// Opcode: 0x32 \n
        /// 
        /// Jumps backwards a constant number of bytes if the variable is not zero.
        /// </summary>
        public bool jmpnzr(int VarValue, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // VarValue is forwarded without a sign or range check.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.jmpnzr(m_commType, VarValue);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.jmpnzr(m_commType, VarValue);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                            ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // jmpr
        //

        /// <summary>
        /// Opcode: 0x2B \n
        /// 
        /// Jumps backwards a constant number of opcodes in the script.
        /// Opcodes in Script: \n
        /// 0 -> 1 (0x2A) \n
        /// 2 -> 3 (0x2B) \n
        /// 4 -> 5 (0x2C) <- Opcode, jump ends here \n
        /// 6 -> 7 (0x38) \n
        /// 8 -> 9 (0x00) \n
        /// \n
        /// Jump is Illegal if destination is.It's Jumping over the end of the script.\n
        /// Opcode 2’s jump destination is 2 below (2 – 2 = 0) and Opcode 4’s jump destination is 2 above (4 + 2 = 6)
        /// The jump also includes the byte used for the jump. \n
        /// Jump = 0 = Opcode 4’s address, which would lead to an infinite loop. \n
        /// ### Input : 
        /// 0x02 = 2 \n
        /// ### Result : 
        /// Jump 2 opcodes backwards in the script. Opcode 4 -> 0 (0x2C -> 0x2A)\n
        /// </summary>
        public bool jmpr(int VarValue, out string errorMsg) {
            // clear error msg
            errorMsg = "";
            // A value of 0 is forwarded like any other, so nothing here prevents a jump that lands
            // on itself.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.jmpr(m_commType, VarValue);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.jmpr(m_commType, VarValue);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                            ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // jmpz
        //

        /// <summary>
        /// Opcode: 0x2D \n
        /// 
        /// Jumps forward a constant number of bytes if the variable is zero.
        /// </summary>
        public bool jmpz(int VarValue, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // The zero test happens on the device; this method cannot tell whether the jump was
            // taken.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.jmpz(m_commType, VarValue);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.jmpz(m_commType, VarValue);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // jmpzr
        //

        /// <summary>
        /// Opcode: 0x31 \n
        /// 
        /// Jumps backwards a constant number of bytes if the variable is zero.
        /// </summary>
        public bool jmpzr(int VarValue, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // VarValue is forwarded unchanged, and any rejection shows up only as a NAK or a
            // non-valid status.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.jmpzr(m_commType, VarValue);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.jmpzr(m_commType, VarValue);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // jumpnz
        //

        /// <summary>
        /// Opcode: 0x29 \n
        /// 
        /// Jumps forward a constant number of bytes if the variable is not zero.If the value of the variable is zero the script execution continues in the next opcode.
        /// 
        /// ## Example 
        /// ### Input: \n
        /// VarValue = 0x01 = 1 
        /// ### Result: \n
        /// Jump 1 opcodes in the script. Opcode 0 -> 1 (0x29 -> 0x32)
        /// </summary>
        public bool jumpnz(int VarValue, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // The offset goes to the driver as given; the device decides from the variable whether
            // to jump or continue.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.jumpnz(m_commType, VarValue);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.jumpnz(m_commType, VarValue);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // load
        //

        /// <summary>
        /// Opcode: 0x43 \n
        /// 
        /// Copies the value of one variable into another.
        /// 
        /// ## Example 
        /// ### Input : 
        /// VarNum = 0x30 = 48 
        /// VarValue = 0x31 = 49 
        /// ### Result : 
        /// Variable 0x30 = 1 \n
        /// Variable 0x31 = 1 
        /// </summary>
        public bool load(byte VarNum, byte VarNum2, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // Both arguments are variable numbers limited to 0–255 by their byte type; the copy
            // happens on the device and nothing is read back.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.load(m_commType, VarNum, VarNum2);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.load(m_commType, VarNum, VarNum2);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // loadc
        //

        /// <summary>
        /// Opcode: 0x41 \n
        /// 
        /// Copies a constant into a variable.
        /// 
        /// ## Example 
        /// ### Input : 
        /// VarNum = 0x30 = 48 
        /// VarValue = 0x31 = 49 
        /// ### Result : 
        /// Variable 0x30 = 1 
        /// </summary>
        public bool loadc(byte VarNum, int VarValue, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // VarValue is an int and is forwarded without masking; nothing here checks that it
            // fits the target variable.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.loadc(m_commType, VarNum, VarValue);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.loadc(m_commType, VarNum, VarValue);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }

            return bRetVal;
        }

        //
        // lt
        //

        public bool lt(byte VarNum, byte VarNum2, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // Both variable numbers are sent unchanged, and the serial reply must carry no
            // parameters.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.lt(m_commType, VarNum, VarNum2);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
                {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.lt(m_commType, VarNum, VarNum2);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // ltc
        //

        /// <summary>
        /// Opcode: 0x3A \n
        /// 
        /// Checks if the variable is less than the value. If the statement is TRUE zero is set in the first variable else 1 is set.
        /// 
        /// ## Example 
        /// ### Input : 
        /// VarNum = 0x30 = 48 
        /// VarValue = 0x02 = 2 
        /// ### Result : 
        /// Variable 0x30 = 0 ==(50 < 2) 
        /// </summary>
        public bool ltc(byte VarNum, int VarValue, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // VarValue is forwarded as an int with no range check; the comparison outcome stays on
            // the device.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.ltc(m_commType, VarNum, VarValue);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.ltc(m_commType, VarNum, VarValue);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        /// <summary>
        /// Or \n
        /// 
        /// Opcode: 0x4B \n
        /// 
        /// Bitwise OR between two variables. The result is saved in the first variable.
        /// 
        /// ## Example 
        /// 
        /// ### Input : 
        /// VarNum = 0x30 = 48 
        /// VarValue = 0x31 = 49 
        /// ### Result : 
        /// Variable 0x30 = (50 | 1) 
        /// Variable 0x31 = 1 
        /// </summary>
        public bool Or(byte VarNum, byte VarNum2, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // Both operands are variable numbers sent unchanged; the device keeps the result.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.Or(m_commType, VarNum, VarNum2);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.Or(m_commType, VarNum, VarNum2);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                            ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }

            return bRetVal;
        }

        //
        // orc
        //    

        /// <summary>
        /// Opcode: 0x4F \n
        /// 
        /// Bitwise OR between a variables and a constant. The result is saved in the variable.
        /// 
        /// ## Example 
        /// ### Input : 
        /// VarNum = 0x30 = 48 
        /// VarValue = 0x01 = 1 
        /// ### Result : 
        /// Variable 0x30 = (50 | 1) 
        /// Variable 0x31 = 1 
        /// </summary>
        public bool orc(byte VarNum, int VarValue, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // VarValue is an int forwarded without masking to the operand width.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.orc(m_commType, VarNum, VarValue);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.orc(m_commType, VarNum, VarValue);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // response
        //

        /// <summary>
        /// Opcode: 0x1F \n
        /// 
        /// Resulting in a response, followed by a variable. The variable can optionally be included as part of the response. \n
        ///  paramPos = the index of the parameter (from 0 to paramLength - 1). \n
        ///  The index is little endian.In the example below 0x9999 is the parameter, not the index of the byte/parameter. \n
        ///  - paramLength = 1 byte \n
        ///  - paramPos = 0x0c/12 \n
        ///  - varNum = 0x31/49 \n
        /// The parameters of a received getvars Cmd: \n
        /// " ------------------*- "\n
        /// Variable 0x30 is set to "10" by the response command \n
        /// 
        /// ## Example:  \n
        /// ParamPos = 0x0d \n
        /// paramLength = 1 bytes \n
        /// varNum = 0x30 \n
        /// 
        /// ## Result: 
        /// "------------------*-" 
        /// Variable 0x30 = 10 
        /// </summary>
        public bool response(UInt16 ParamPos, CmdSetApi.ScriptExecutor.paramLengthEnum paramLength, byte VarNum, out string errorMsg)
        {
            // As an out parameter, errorMsg must be assigned before any return; clearing it first
            // covers the path where neither transport branch runs.
            errorMsg = "";
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                // ParamPos (0–65535) and the paramLength enum go to the driver unchanged. The
                // local string named response below is unrelated to this method's name.
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.response(m_commType, ParamPos, paramLength, VarNum);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    // The acknowledgement carries no parameters, so any value the device sets in
                    // VarNum is not returned here.
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.response(m_commType, ParamPos, paramLength, VarNum);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // ret
        //

        /// <summary>
        /// Opcode: 0x25 \n
        /// 
        /// Resulting a response, but without any parameter - not even a variable.
        /// </summary>
        public bool ret(out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // This command takes no arguments, so the body depends only on m_commType.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.ret(m_commType);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.ret(m_commType);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // SetLabel
        //

        /// <summary>
        /// This function explains how to set the ascii string of a label. \n
        /// </summary>
        public bool SetLabel(byte LabelIndex, string LabelText, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // Label text travels in different forms per transport, as in Comment, and LabelIndex
            // is not range-checked here.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                // only handle input as hex for now
                string labelhex = ConvertToBytes(LabelText);
                // Serial sends the label hex-encoded, so "Lamp" becomes "4C616D70". Only
                // characters up to U+00FF keep their value through ConvertToBytes, and a null
                // LabelText throws before anything is written.
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.SetLabel(m_commType, LabelIndex, labelhex);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.SetLabel(m_commType, LabelIndex, LabelText);

                // The request built above carries LabelText unconverted, unlike the serial branch.
                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                            ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }

            return bRetVal;
        }

        //
        // sub
        //

        /// <summary>
        /// Opcode: 0x46 \n
        /// 
        /// Subtracts the value of two variables. The result is saved in the first variable.
        /// 
        /// ## Example 
        /// ### Input : 
        /// VarNum = 0x30 = 48 
        /// VarValue = 0x31 = 49 
        /// ### Result : 
        /// Variable 0x30 = 48 
        /// Variable 0x31 = 1 
        /// </summary>
        public bool sub(byte VarNum, byte VarNum2, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // Both operands are variable numbers limited to 0–255 by their byte type; the
            // subtraction happens on the device and nothing is read back.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.sub(m_commType, VarNum, VarNum2);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.sub(m_commType, VarNum, VarNum2);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }

            return bRetVal;
        }

        //
        // subc
        //

        /// <summary>
        /// Opcode: 0x48 \n
        /// 
        /// Subtracts a constant to a variable.
        /// 
        /// ## Example 
        /// ### Input : 
        /// VarNum = 0x30 = 48 
        /// VarValue = 0x02 = 2 
        /// ### Result : 
        /// Variable 0x30 = 48 
        /// </summary>
        public bool subc(byte VarNum, int VarValue, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // VarValue is an int forwarded without a range check, so any underflow handling is
            // left to the device.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.subc(m_commType, VarNum, VarValue);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.subc(m_commType, VarNum, VarValue);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // subjmp
        //

        /// <summary>
        /// Opcode: 0x2F \n
        /// 
        /// Subtracts a constant to the variable and then jumps forward a constant number of bytes.
        /// 
        /// ## Example 
        /// ### Input : 
        /// VarValue = 0x05 = 05 
        /// ### Result : 
        /// Variable 0x30 = 49 
        /// Jump 5 opcodes in the script. Opcode 0 -> 5 (0x2F -> eq -> 0x38) 
        /// </summary>
        public bool subjmp(int VarValue, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // Only the jump offset is passed; the subtracted constant and the variable are not set
            // by this call. VarValue is forwarded unchanged.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.subjmp(m_commType, VarValue);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.subjmp(m_commType, VarValue);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

        //
        // subjmpr
        //

        /// <summary>
        /// Opcode: 0x33 \n
        /// 
        /// Subtracts a constant from the variable and then jumps backwards a constant number of opcodes.
        /// </summary>
        public bool subjmpr(int VarValue, out string errorMsg)
        {
            // clear error msg
            errorMsg = "";
            // VarValue is forwarded without a sign or range check, and the acknowledgement carries
            // no parameters.
            bool bRetVal = false;

            if (m_commType == CmdSetApi.ScriptExecutor.CommType.SERIAL)
            {
                string command = m_finalAddress + ", " + m_boardType + ", " + m_ScriptExecutorNabtoDriver.subjmpr(m_commType, VarValue);
                if (m_serialComm.WriteToPort(command, out errorMsg))
                {
                    string response = m_serialComm.ReadLineFromPort();
                    response = response.Replace("ACK ", "ACK, ");
                    if (CheckValidSerialResponse(response, 0, out errorMsg))
                    {
                        bRetVal = true;
                    }
                }
            }
            else if (m_commType == CmdSetApi.ScriptExecutor.CommType.NABTO)
            {
                // create the complete url string with the json request appended
                string request = StartOfURL() + m_ScriptExecutorNabtoDriver.subjmpr(m_commType, VarValue);

                DeviceGenericCmdResp devGenCmdResp;
                // send the command
                if (m_nabtoComm.SendCommand(request, out devGenCmdResp, out errorMsg) == true)
                {
                    //
                    // if valid response
                    if (devGenCmdResp.response.responseStatus == (int)NabtoComm.ResponseStatus.VALID_RESPONSE)
                    {
                        //
                        // Response payload is a 0x01 byte \r\n    ACK.\r\n    OK\r\n
                        bRetVal = true;
                    }
                    else
                    {
                        //
                        // error status and code
                        errorMsg = "CBus: responseStatus " + devGenCmdResp.response.responseStatus +
                             ".ErrorCode : " + devGenCmdResp.response.errorCode;
                    }
                }
            }
            return bRetVal;
        }

    }
}
