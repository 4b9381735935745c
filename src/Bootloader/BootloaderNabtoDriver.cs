/*
 * Builds request strings for bootloader commands: starting, writing and ending programming, CRC
 * checks, status, info and exit. Each command method lists its input parameters and the response
 * fields it expects. The link type then picks one of two formatters: a JSON fragment for Nabto
 * with the command name and both lists, or a comma-separated line for serial with only the number
 * and input values. The class holds no state and sends nothing, so calls may be made in any order.
 * StartProgramming's reply declares an AccessKey, which ProgramPage and EndProgramming each send.
 */
using System;
using System.Collections.Generic;
using System.Management;

namespace CmdSetApi.Bootloader
{
    public class BootloaderNabtoDriver
    {
        public BootloaderNabtoDriver()
        {
        }

        /// <summary>
        /// Produces a fragment that begins with a comma and ends with two closing braces, so the
        /// caller must supply the opening text. Each input parameter is written with its value
        /// always in quotes, its Type enum as an integer, and isBinary as 1 or 0. Response entries
        /// carry no value. Separators go only between items, so empty lists give empty arrays.
        /// Names and values are inserted as they are, so they must not contain quotes or
        /// backslashes.
        /// </summary>
        public string CreateJsonRequestString(int cmdNum, string cmdName, List<NabtoCmdParam> parameters, List<NabtoCmdParam> rParameters)
        {
            string cmd = ", \"cmdNum\":" + cmdNum;
            cmd += ", \"cmdName\":\"" + cmdName + "\"";

            cmd += ", \"params\": [ ";
            for (int i = 0; i < parameters.Count; i++)
            {
                NabtoCmdParam param = parameters[i];
                cmd += "{\"name\":\"" + param.Name + "\", \"value\":";
                cmd += "\"" + param.Value + "\", \"type\":" + (int)param.Type + ", \"isBinary\":" + (param.IsBinary ? "1" : "0") + "}";
                if (i < parameters.Count - 1)
                {
                    cmd += ", ";
                }
            }

            cmd += "], \"rParams\": [";

            for (int i = 0; i < rParameters.Count; i++)
            {
                NabtoCmdParam rParam = rParameters[i];
                cmd += "{\"name\":\"" + rParam.Name + "\", \"type\":" + (int)rParam.Type + ", \"isBinary\":" + (rParam.IsBinary ? "1" : "0") + "}";
                if (i < rParameters.Count - 1)
                {
                    cmd += ", ";
                }
            }

            cmd += " ]}}";

            return cmd;
        }

        /// <summary>
        /// Starts with the command number and appends each value in order; byte-array parameters
        /// add a count and a space before the text. For example, ProgramPage with key 42, address
        /// 4096 and data "ABCD" gives "6,42,4096, 4 ABCD" followed by a newline. This form sends no
        /// command name and no response list.
        /// </summary>
        public string CreateSerialRequestString(int cmdNum, List<NabtoCmdParam> parameters)
        {
            string cmd = "" + cmdNum;

            foreach (NabtoCmdParam param in parameters)
            {
                // The length written is the character count of the Value string.
                if (param.Type == CmdParamTypes.ARRAY_UINT8)
                {
                    cmd += ", " + param.Value.Length + " " + param.Value;
                }
                else
                {
                    cmd += "," + param.Value;
                }
            }
            // Every serial request ends in a newline, even one with no parameters, which is just
            // the number, such as "5" and a newline for Exit.
            cmd += "\n";

            return cmd;
        }

        /// <summary>
        /// Command 7 sends the access key and expects a one-byte CommandResult. A CommType other
        /// than NABTO or SERIAL returns the literal text "Invalid CommType" instead of throwing, so
        /// callers must check for it before sending.
        /// </summary>
        public string EndProgramming(CommType commType, uint AccessKey)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("AccessKey", AccessKey.ToString(), CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("CommandResult", CmdParamTypes.UINT8, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(7, "EndProgramming", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(7, parameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Command 5 takes no inputs, and its reply declares a one-byte CommandResult.
        /// </summary>
        public string Exit(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            rParameters.Add(new NabtoCmdParam("CommandResult", CmdParamTypes.UINT8, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(5, "Exit", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(5, parameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Command 11 sends nothing and declares two 32-bit response fields, FlashAppStart and then
        /// FlashLen.
        /// </summary>
        public string GetBootloaderInfo(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            rParameters.Add(new NabtoCmdParam("FlashAppStart", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("FlashLen", CmdParamTypes.UINT32, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(11, "GetBootloaderInfo", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(11, parameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Command 10 takes no inputs and declares a single 32-bit rCRCResult in its reply.
        /// </summary>
        public string GetCRCResult(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            rParameters.Add(new NabtoCmdParam("rCRCResult", CmdParamTypes.UINT32, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(10, "GetCRCResult", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(10, parameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Command 4 expects three response fields in order: a 32-bit SpecialKey, then the one-byte
        /// StatusByte and BootType.
        /// </summary>
        public string GetStatus(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            rParameters.Add(new NabtoCmdParam("SpecialKey", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("StatusByte", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("BootType", CmdParamTypes.UINT8, false));
            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(4, "GetStatus", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(4, parameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Command 6 sends key, address and data in that order. Data is the only byte-array,
        /// binary-flagged parameter, so in serial form it is preceded by its length.
        /// </summary>
        public string ProgramPage(CommType commType, uint AccessKey, uint Address, string data)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("AccessKey", AccessKey.ToString(), CmdParamTypes.UINT32, false));
            parameters.Add(new NabtoCmdParam("Address", Address.ToString(), CmdParamTypes.UINT32, false));
            parameters.Add(new NabtoCmdParam("data", data, CmdParamTypes.ARRAY_UINT8, true));
            rParameters.Add(new NabtoCmdParam("CommandResult", CmdParamTypes.UINT8, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(6, "ProgramPage", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(6, parameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Command 9 sends a 32-bit address and size and expects a one-byte CommandResult.
        /// </summary>
        public string StartCRC(CommType commType, uint Address, uint Size)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("Address", Address.ToString(), CmdParamTypes.UINT32, false));
            parameters.Add(new NabtoCmdParam("Size", Size.ToString(), CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("CommandResult", CmdParamTypes.UINT8, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(9, "StartCRC", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(9, parameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Command 13 sends address and size, like StartCRC. Its reply declares both a
        /// CommandResult and a 32-bit AccessKey, a field with the same name as the key that
        /// ProgramPage and EndProgramming send.
        /// </summary>
        public string StartProgramming(CommType commType, uint Address, uint Size)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("Address", Address.ToString(), CmdParamTypes.UINT32, false));
            parameters.Add(new NabtoCmdParam("Size", Size.ToString(), CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("CommandResult", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("AccessKey", CmdParamTypes.UINT32, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(13, "StartProgramming", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(13, parameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }
    }
}
