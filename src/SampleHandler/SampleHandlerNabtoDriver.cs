using System;
using System.Collections.Generic;

namespace CmdSetApi.SampleHandler
{
    public class SampleHandlerNabtoDriver
    {
        public SampleHandlerNabtoDriver()
        {
        }

        /// <summary>
        /// Creates a string with the format for a NABTO JSON command and parameters
        /// Note that this does not enforce any data + parameter correctness or validation,
        /// as the NABTO interface will return an error if necessary and this is only called
        /// by an abstraction function
        /// </summary>
        /// <param name="cmdNum">Integer CMDSET Cmd#</param>
        /// <param name="cmdName">String CMDSET mapping</param>
        /// <param name="parameters">list of NabtoParams denoting each parameter name:data/type</param>
        /// /// <param name="rParameters">list of NabtoParams denoting each rparameter name:data/type</param>
        /// <returns>string with complete command and parameters</returns>
        public string CreateJsonRequestString(int cmdNum, string cmdName, List<NabtoCmdParam> parameters, List<NabtoCmdParam> rParameters)
        {
            // The string opens with a comma and no brace, so it is a fragment meant to be appended
            // after an existing field of an outer object. The closing " ]}}" at the end closes two
            // levels, which the caller is expected to have opened.
            string cmd = ", \"cmdNum\":" + cmdNum.ToString();
            cmd = cmd + ", \"cmdName\":\"" + cmdName.ToString() + "\"";
            cmd += ", \"params\": [ ";
            // The separator is written only between items, so an empty list gives "[ ]" and a
            // single item has no trailing comma.
            for (int i = 0; i < parameters.Count; i++)
            {
                NabtoCmdParam param = parameters[i];
                cmd = cmd + "{\"name\":\"" + param.Name + "\", \"value\":";
                // Values are always quoted as JSON strings, even for numeric types. The device is
                // expected to read the number from the string using the "type" field. Name and
                // Value are inserted unescaped, so a quote or backslash in either breaks the JSON.
                cmd += "\"" + param.Value + "\", \"type\":" + (int)param.Type + ", \"isBinary\":" + (param.IsBinary ? "1" : "0") + "}";
                if (i < parameters.Count - 1)
                {
                    cmd += ", ";
                }
            }
            // rParams describes the shape of the expected reply. Each entry carries only a name,
            // type and binary flag, with no value.
            cmd += "], \"rParams\": [";
            for (int i = 0; i < rParameters.Count; i++)
            {
                NabtoCmdParam param = rParameters[i];
                cmd += "{\"name\":\"" + param.Name + "\", \"type\":" + (int)param.Type + ", \"isBinary\":" + (param.IsBinary ? "1" : "0") + "}";
                if (i < rParameters.Count - 1)
                {
                    cmd += ", ";
                }
            }
            // This closes the rParams array and then two enclosing objects. The second brace
            // matches an opening that is not produced here.
            cmd += " ]}}";
            return cmd;
        }

        /// <summary>
        /// Creates a string with the format for a NABTO SERIAL command and parameters
        /// </summary>
        /// <param name="cmdNum">Integer CMDSET Cmd#</param>
        /// <param name="parameters">list of NabtoParams denoting each parameter data/type</param>
        /// <returns>string with complete command and parameters</returns>
        public string CreateSerialRequestString(int cmdNum, List<NabtoCmdParam> parameters)
        {
            // The serial form is the command number followed by the comma-separated values, with
            // no names or types. The receiver therefore depends on parameter order alone, and
            // rParameters have no effect here.
            string cmd = cmdNum.ToString();
            foreach (NabtoCmdParam param in parameters)
            {
                // Byte arrays are prefixed with their string length and a space, so the reader
                // knows how many characters follow. For example, a Value of "ABCD" becomes ", 4
                // ABCD". Note the space after the comma, which scalar values do not get.
                if (param.Type == CmdParamTypes.ARRAY_UINT8)
                {
                    cmd += ", " + param.Value.Length + " " + param.Value;
                }
                else
                {
                    cmd += "," + param.Value;
                }
            }
            // The trailing newline terminates the serial command.
            cmd += "\n";
            return cmd;
        }

        /// <summary>
        /// Gets the parameters for the specified axis in the Ruby Servo firmware
        /// </summary>
        /// <param name="commType">NABTO or SERIAL command type for generated string interactions</param>
        /// <param name="TargetAxis">Axis target enumerator (0: Z1SEAL, 1: Z2SAMPLE, 2: SELECT, 3: ROTATE)</param>
        /// <returns>test string for simulated usage and result for testing/interpreting/validation</returns>
        public string GetAxisParameters(CommType commType, TargetAxisEnum TargetAxis)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("TargetAxis", ((int)TargetAxis).ToString(), CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("AxisOptions", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("HomeOffset", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("HomeVelocity", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("IdleCurrent", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("WeakCurrent", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("StrongCurrent", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("MaxVelocity", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("MaxAcceleration", CmdParamTypes.UINT32, false));
            // Any CommType other than NABTO or SERIAL falls through and returns the literal
            // "Invalid CommType" instead of throwing. Callers cannot tell this from a command
            // string except by comparing text.
            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(10, "GetAxisParameters", parameters, rParameters);
            }
            if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(10, parameters);
            }
            return ("Invalid CommType");
        }

        /// <summary>
        /// Gets the system status for the Ruby Servo firmware
        /// </summary>
        /// <param name="commType">NABTO or SERIAL command type for generated string interactions</param>
        /// <returns>test string for simulated usage and result for testing/interpreting/validation</returns>
        public string GetStatus(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            rParameters.Add(new NabtoCmdParam("PreHeatTemp", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("Stability", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("TargetTemp", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("PosTrans", CmdParamTypes.UINT8, false));
            // StatTrans, StatHeat and StatElv are flagged as binary while the positions are not.
            // This tells the device to report those status bytes as bit fields.
            rParameters.Add(new NabtoCmdParam("StatTrans", CmdParamTypes.UINT8, true));
            rParameters.Add(new NabtoCmdParam("PosHeat", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("StatHeat", CmdParamTypes.UINT8, true));
            rParameters.Add(new NabtoCmdParam("PosElv", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("StatElv", CmdParamTypes.UINT8, true));
            rParameters.Add(new NabtoCmdParam("PosRot", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("StatRotate", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("SamplePres", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("StatusBits", CmdParamTypes.UINT8, false));
            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(4, "GetStatus", parameters, rParameters);
            }
            if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(4, parameters);
            }
            return ("Invalid CommType");
        }

        /// <summary>
        /// Requests all axis to go through the homing process, which may be interrupted by other requests
        /// </summary>
        /// <param name="commType">NABTO or SERIAL command type for generated string interactions</param>
        /// <returns>test string for simulated usage and result for testing/interpreting/validation</returns>
        public string HomeAll(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(5, "HomeAll", parameters, rParameters);
            }
            if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(5, parameters);
            }
            return ("Invalid CommType");
        }

        /// <summary>
        /// Requests an axis to go through the homing process, which may be interrupted by other requests
        /// </summary>
        /// <param name="commType">NABTO or SERIAL command type for generated string interactions</param>
        /// <param name="TargetAxis">Axis target enumerator (0: Z1SEAL, 1: Z2SAMPLE, 2: SELECT, 3: ROTATE)</param>
        /// <returns>test string for simulated usage and result for testing/interpreting/validation</returns>
        public string HomeAxis(CommType commType, TargetAxisEnum TargetAxis)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("TargetAxis", ((int)TargetAxis).ToString(), CmdParamTypes.UINT8, false));
            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(6, "HomeAxis", parameters, rParameters);
            }
            if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(6, parameters);
            }
            return ("Invalid CommType");
        }

        /// <summary>
        /// Commands an axis move to the specified absolute position
        /// </summary>
        /// <param name="commType">NABTO or SERIAL command type for generated string interactions</param>
        /// <param name="TargetAxis">Axis target enumerator (0: Z1SEAL, 1: Z2SAMPLE, 2: SELECT, 3: ROTATE)</param>
        /// <param name="Position">Movement enumerator (see MoveBuckList and MoveTransList)</param>
        /// <returns>test string for simulated usage and result for testing/interpreting/validation</returns>
        public string MoveAxis(CommType commType, TargetAxisEnum TargetAxis, byte Position)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("TargetAxis", ((int)TargetAxis).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("Position", Position.ToString(), CmdParamTypes.UINT8, false));
            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(7, "MoveAxis", parameters, rParameters);
            }
            if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(7, parameters);
            }
            return ("Invalid CommType");
        }

        /// <summary>
        /// Sets the desired main bucket heater duty cycle
        /// </summary>
        /// <param name="commType">NABTO or SERIAL command type for generated string interactions</param>
        /// <param name="DutyCycle">Duty cycle value for generated string interactions</param>
        /// <returns>test string for simulated usage and result for testing/interpreting/validation</returns>
        public string SetBucketDuty(CommType commType, ushort DutyCycle)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("DutyCycle", DutyCycle.ToString(), CmdParamTypes.UINT16, false));
            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(8, "SetBucketDuty", parameters, rParameters);
            }
            if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(8, parameters);
            }
            return ("Invalid CommType");
        }

        /// <summary>
        /// Sets the desired target temp for the PEI pre-heater before the duty cycle to it is lowered for maintenance
        /// </summary>
        /// <param name="commType">NABTO or SERIAL command type for generated string interactions</param>
        /// <param name="TargetTemp">Temperature value for generated string interactions</param>
        /// <returns>test string for simulated usage and result for testing/interpreting/validation</returns>
        public string SetPreheatTemp(CommType commType, ushort TargetTemp)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("TargetTemp", TargetTemp.ToString(), CmdParamTypes.UINT16, false));
            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(9, "SetPreheatTemp", parameters, rParameters);
            }
            if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(9, parameters);
            }
            return ("Invalid CommType");
        }

        /// <summary>
        /// Sets the parameters for the specified axis in the Ruby Servo firmware
        /// </summary>
        /// <param name="commType">NABTO or SERIAL command type for generated string interactions</param>
        /// <param name="TargetAxis">Axis target enumerator (0: Z1SEAL, 1: Z2SAMPLE, 2: SELECT, 3: ROTATE)</param>
        /// /// <param name="AxisOptions">Bitwise flags to set various axis options</param>
        /// /// <param name="HomeOffset">Adjusts the location of axis zero in steps</param>
        /// /// <param name="HomeVelocity">Velocity of the axis while homing in steps per second</param>
        /// /// <param name="IdleCurrent">Current to apply to the stepper motor on the axis when attempting to hold position in milliamps</param>
        /// /// <param name="WeakCurrent">Current to apply to the stepper motor on the axis while not holding position in milliamps</param>
        /// /// <param name="StrongCurrent">Current to apply to the stepper motor on the axis while moving in milliamps</param>
        /// /// <param name="MaxVelocity">Fastest speed the motor can move at, minus acceleration</param>
        /// /// <param name="MaxAcceleration">fastest speed the motor can acclerate from 0 to MaxVelocity or vice versa</param>
        /// <returns>test string for simulated usage and result for testing/interpreting/validation</returns>
        public string SetAxisParameters(CommType commType, TargetAxisEnum TargetAxis, byte AxisOptions,
                                        Int32 HomeOffset, Int32 HomeVelocity, UInt16 IdleCurrent,
                                        UInt16 WeakCurrent, UInt16 StrongCurrent, UInt32 MaxVelocity,
                                        UInt32 MaxAcceleration)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("TargetAxis", ((int)TargetAxis).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("AxisOptions", AxisOptions.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("HomeOffset", HomeOffset.ToString(), CmdParamTypes.INT32, false));
            parameters.Add(new NabtoCmdParam("HomeVelocity", HomeVelocity.ToString(), CmdParamTypes.INT32, false));
            parameters.Add(new NabtoCmdParam("IdleCurrent", IdleCurrent.ToString(), CmdParamTypes.UINT16, false));
            parameters.Add(new NabtoCmdParam("WeakCurrent", WeakCurrent.ToString(), CmdParamTypes.UINT16, false));
            parameters.Add(new NabtoCmdParam("StrongCurrent", StrongCurrent.ToString(), CmdParamTypes.UINT16, false));
            parameters.Add(new NabtoCmdParam("MaxVelocity", MaxVelocity.ToString(), CmdParamTypes.UINT32, false));
            parameters.Add(new NabtoCmdParam("MaxAcceleration", MaxAcceleration.ToString(), CmdParamTypes.UINT32, false));

            if (commType == CommType.NABTO)
            {
                return CreateJsonRequestString(11, "SetAxisParameters", parameters, rParameters);
            }
            if (commType == CommType.SERIAL)
            {
                return CreateSerialRequestString(11, parameters);
            }
            return ("Invalid CommType");
        }
    }
}
