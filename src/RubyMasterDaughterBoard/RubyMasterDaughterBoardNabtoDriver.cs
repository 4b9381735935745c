/*
 * Builds request strings for one board's command set in either of two encodings: a JSON fragment
 * or a comma-separated serial line. Each command method fills a list of input parameters with
 * their values and types, and for commands with replies, a list of expected reply parameters. It
 * then passes both lists with a fixed command number to CreateJsonRequestString or
 * CreateSerialRequestString, chosen by CommType. The class holds no state, so calls are
 * independent and may come in any order. Any CommType other than JSON or SERIAL returns the text
 * "Invalid CommType" instead of throwing.
 */
using System;
using System.Collections.Generic;
using CmdSetApi;

namespace CmdSetApi.RubyMasterDaughterBoard
{
    public class RubyMasterDaughterBoardNabtoDriver
    {
        public RubyMasterDaughterBoardNabtoDriver()
        {
        }

        /// <summary>
        /// Writes cmdNum in decimal, then cmdName, then the params and rParams arrays. The result
        /// starts with a comma and no opening brace and ends with two closing braces, so it forms
        /// valid JSON only after text that opens two objects. Names and values are inserted as they
        /// are. Example: Stop gives , "cmdNum":1000, "cmdName":"Stop", "params": [ ], "rParams": [
        /// ]}}.
        /// </summary>
        public string CreateJsonRequestString(int cmdNum, string cmdName, List<NabtoCmdParam> parameters, List<NabtoCmdParam> rParameters)
    {
       // write header info
       string rsp = ", \"cmdNum\":" + cmdNum.ToString();
       rsp += ", \"cmdName\":\"" + cmdName.ToString() + "\"";

       // Start to write parameter info. 
       // For calling something like SetAmplitude(10)
        // Example string = { cmdNum: 4, cmdName: 'SetAmplitude', params: [ { name: 'Amp', value: '10', type: 2 } ] }
       rsp += ", \"params\": [ ";
       for (int i = 0; i < parameters.Count; i++)
            {
                NabtoCmdParam param = parameters[i];
                //Add name and value fields
                rsp += "{\"name\":\"" + param.Name + "\", \"value\":";
                // Every value is written as a JSON string, even numbers, so 10 becomes "10"; the
                // type field carries the CmdParamTypes value cast to int.
                rsp += "\"" + param.Value + "\"";
               //Add Type and Binary fields
                rsp += ", \"type\":" + (int)param.Type;
                // Booleans are written as 1 or 0 rather than true or false.
                rsp += ", \"isBinary\":" + (param.IsBinary ? "1" : "0");
                rsp += "}"; //closing brace for this item
                // The separator goes only between items, so an empty list yields an empty array
                // with no trailing comma.
                if (i < parameters.Count - 1)
                { //If not last item add the separator
                    rsp += ", ";
                }
            }
        rsp += "]"; // close brace for paramters

       //Start writing response parameters. 
       //For command requests like "Any Response", do not need to specify any rParams.
       rsp += ", \"rParams\": [";
       // Reply parameters carry only name, type and binary flag; no value field is written for
       // them.
       for (int j = 0; j < rParameters.Count; j++)
            {
                NabtoCmdParam rParam = rParameters[j];
                rsp += "{\"name\":\"" + rParam.Name + "\", \"type\":" + (int)rParam.Type;
                rsp += ", \"isBinary\":" + (rParam.IsBinary ? "1" : "0");
                rsp += "}"; //closing brace for this response item
                if (j < rParameters.Count - 1)
                { //If not last item add the separator
                    rsp += ", ";
                }
            }
        rsp += " ]"; // close brace for rParams

       //close brace command as a whole
       rsp += "}" + "}";
        return rsp;
    }

        /// <summary>
        /// Starts with the decimal command number, appends each value after a comma, and ends with
        /// a newline. Reply parameters play no part here. Example: SetMotor with amplitude 10 and
        /// frequency 200 gives "100,10,200\n", since 0x64 is 100.
        /// </summary>
        public string CreateSerialRequestString(int cmdNum, List<NabtoCmdParam> parameters)
        {
            string requestString = cmdNum.ToString();

            foreach (NabtoCmdParam param in parameters)
            {
                // A byte-array value is prefixed by a comma, a space, its string length and
                // another space, so "abc" adds ", 3 abc"; the length counts the characters of
                // Value.
                if (param.Type == CmdParamTypes.ARRAY_UINT8)
                {
                    requestString += ", " + param.Value.Length + " " + param.Value;
                }
                else
                {
                    requestString += "," + param.Value;
                }
            }

            // The newline is added even when there are no parameters, so Brake gives "73\n".
            requestString += "\n"; //add newline character to the end
            return requestString;
        }

        /// <summary>
        /// Takes no inputs and declares no reply parameters; uses command number 0x49 (73) in both
        /// encodings.
        /// </summary>
        public string Brake(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            // Both branches must use the same command number. Each method repeats it as a literal,
            // so change both together.
            if (commType == CommType.JSON)
            {
                return CreateJsonRequestString(0x49,
                "Brake", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(0x49, parameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Sends MaxSamples as a UINT16. In JSON only, it also declares the reply shape: a UINT32
        /// StartingTime and a byte-array Samples.
        /// </summary>
        public string GetSavedTorque(CommType commType, UInt16 MaxSamples)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("MaxSamples", MaxSamples.ToString(), CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("StartingTime", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("Samples", CmdParamTypes.ARRAY_UINT8, false));
            if (commType == CommType.JSON)
            {
                return CreateJsonRequestString(0x753,
                "GetSavedTorque", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(0x753, parameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Takes no inputs but declares four reply fields, so the JSON form lists them in rParams
        /// while the serial form is just "4\n".
        /// </summary>
        public string GetStatus(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("Amplitude", CmdParamTypes.INT16, false));
            rParameters.Add(new NabtoCmdParam("Freq", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("OscillationCount", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("gTorque", CmdParamTypes.INT32, false));
            if (commType == CommType.JSON)
            {
                return CreateJsonRequestString(0x4,
                "GetStatus", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(0x4, parameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Takes no inputs; uses command number 0x43D, which appears as 1085 in the decimal text
        /// both encodings emit.
        /// </summary>
        public string ResetSampleClock(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            if (commType == CommType.JSON)
            {
                return CreateJsonRequestString(0x43D,
                "ResetSampleClock", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(0x43D, parameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Parameter order here sets the field order on the serial line (velocity, position, motor
        /// temperature, viscosity), so -5, 300, 40, 1000 gives "15,-5,300,40,1000\n".
        /// </summary>
        public string SendInfo(CommType commType, Int32 Velocity, UInt16 Position, Int32 MotorTemp, UInt32 Viscosity)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("Velocity", Velocity.ToString(), CmdParamTypes.INT32, false));
            parameters.Add(new NabtoCmdParam("Position", Position.ToString(), CmdParamTypes.UINT16, false));
            parameters.Add(new NabtoCmdParam("MotorTemp", MotorTemp.ToString(), CmdParamTypes.INT32, false));
            parameters.Add(new NabtoCmdParam("Viscosity", Viscosity.ToString(), CmdParamTypes.UINT32, false));
            if (commType == CommType.JSON)
            {
                return CreateJsonRequestString(0xF,
                "SendInfo", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(0xF, parameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Sends four signed calibration values in argument order under command 0x4D2 (1234). The
        /// JSON form writes the parameter names verbatim, so renaming one changes the request.
        /// </summary>
        public string SetCalibration(CommType commType, Int32 AmpACali, Int32 AmpBCal, Int32 velACal, Int32 velBCal)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("AmpACali", AmpACali.ToString(), CmdParamTypes.INT32, false));
            parameters.Add(new NabtoCmdParam("AmpBCal", AmpBCal.ToString(), CmdParamTypes.INT32, false));
            parameters.Add(new NabtoCmdParam("velACal", velACal.ToString(), CmdParamTypes.INT32, false));
            parameters.Add(new NabtoCmdParam("velBCal", velBCal.ToString(), CmdParamTypes.INT32, false));
            if (commType == CommType.JSON)
            {
                return CreateJsonRequestString(0x4D2,
                "SetCalibration", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(0x4D2, parameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Amplitude is signed 16-bit and frequency unsigned 16-bit; the C# parameter types bound
        /// the values that reach the string.
        /// </summary>
        public string SetMotor(CommType commType, Int16 SetAmplitude, UInt16 SetFreq)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("SetAmplitude", SetAmplitude.ToString(), CmdParamTypes.INT16, false));
            parameters.Add(new NabtoCmdParam("SetFreq", SetFreq.ToString(), CmdParamTypes.UINT16, false));
            if (commType == CommType.JSON)
            {
                return CreateJsonRequestString(0x64,
                "SetMotor", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(0x64, parameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// PIDSelection is sent as its underlying integer, not its name: the enum is cast to Int32,
        /// formatted, and declared as UINT8 in the type field.
        /// </summary>
        public string SetPID(CommType commType, PIDSelectionEnum PIDSelection, byte PIDIndex, Int32 Pgain, Int32 iGain, Int32 Dgain)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("PIDSelection", ((Int32)PIDSelection).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("PIDIndex", PIDIndex.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("Pgain", Pgain.ToString(), CmdParamTypes.INT32, false));
            parameters.Add(new NabtoCmdParam("iGain", iGain.ToString(), CmdParamTypes.INT32, false));
            parameters.Add(new NabtoCmdParam("Dgain", Dgain.ToString(), CmdParamTypes.INT32, false));
            if (commType == CommType.JSON)
            {
                return CreateJsonRequestString(0x4D3,
                "SetPID", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(0x4D3, parameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Uses the same frequency field as SetMotor but with a signed 32-bit torque, under command
        /// 0x67 (103).
        /// </summary>
        public string SetTorque(CommType commType, Int32 sTorque, UInt16 SetFreq)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("sTorque", sTorque.ToString(), CmdParamTypes.INT32, false));
            parameters.Add(new NabtoCmdParam("SetFreq", SetFreq.ToString(), CmdParamTypes.UINT16, false));
            if (commType == CommType.JSON)
            {
                return CreateJsonRequestString(0x67,
                "SetTorque", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(0x67, parameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Sends a single unsigned 16-bit position under command 0x66 (102).
        /// </summary>
        public string StartConstantPosition(CommType commType, UInt16 Position)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("Position", Position.ToString(), CmdParamTypes.UINT16, false));
            if (commType == CommType.JSON)
            {
                return CreateJsonRequestString(0x66,
                "StartConstantPosition", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(0x66, parameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Sends VelUpper before Velocity. The serial line is positional, so swapping these
        /// arguments changes the meaning without raising any error.
        /// </summary>
        public string StartConstantVelocity(CommType commType, Int16 VelUpper, Int32 Velocity)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("VelUpper", VelUpper.ToString(), CmdParamTypes.INT16, false));
            parameters.Add(new NabtoCmdParam("Velocity", Velocity.ToString(), CmdParamTypes.INT32, false));
            if (commType == CommType.JSON)
            {
                return CreateJsonRequestString(0x65,
                "StartConstantVelocity", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(0x65, parameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }

        /// <summary>
        /// Takes no inputs; uses command number 0x3E8, emitted as 1000.
        /// </summary>
        public string Stop(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            if (commType == CommType.JSON)
            {
                return CreateJsonRequestString(0x3E8,
                "Stop", parameters, rParameters);
            }
            else if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(0x3E8, parameters);
            }
            else
            {
                return "Invalid CommType";
            }
        }
    }
}
