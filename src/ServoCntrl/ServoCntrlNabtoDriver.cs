/*
 * Turns servo controller commands into request text for one of two transports: a JSON fragment or
 * a comma-separated serial line. Each command method fills an ordered list of input parameters
 * and, for commands that return data, a list of expected reply fields. It then passes both lists
 * to CreateJsonRequestString, or only the inputs to CreateSerialRequestString, depending on the
 * CommType. The class has no fields, so calls are independent and their order does not matter.
 * Nothing is sent from here: callers receive the string, deliver it themselves, and must check for
 * the literal "Invalid CommType" result.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Security.Policy;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CmdSetApi.Nabto;

namespace CmdSetApi.ServoCntrl
{
    public class ServoCntrlNabtoDriver
    {
        /// <summary>
        /// There is nothing to set up, and every method works only on its arguments.
        /// </summary>
        public ServoCntrlNabtoDriver() : base()
        {
        }

        /// <summary>
        /// Builds the body of a command as a JSON fragment. The result starts with a comma and ends
        /// by closing the rParams array and two objects, so the caller must place it after text
        /// that already opens two objects and writes at least one member. For cmdNum 7, cmdName
        /// FindHome, one parameter ServoIndex with value "2" and no reply fields, the result is ,
        /// "cmdNum":7, "cmdName":"FindHome", "params": [ {"name":"ServoIndex", "value":"2",
        /// "type":N, "isBinary":0}], "rParams": [ ]}} with N the integer of CmdParamTypes.UINT8.
        /// </summary>
        public string CreateJsonRequestString(int cmdNum, string cmdName, List<NabtoCmdParam> parameters, List<NabtoCmdParam> rParameters)
        {
            // The leading comma means the text placed before this fragment must end with a
            // complete member.
            string request = ", \"cmdNum\":" + cmdNum.ToString();
            request += ", \"cmdName\":\"" + cmdName.ToString() + "\"";
            request += ", \"params\": [ ";
            // Parameters are written in list order, which is the order each command method added
            // them. The ", " separator goes only between entries, so an empty list gives [ ] and a
            // single entry gets no trailing comma.
            for (int i = 0; i < parameters.Count; i++)
            {
                NabtoCmdParam p = parameters[i];
                request += "{\"name\":\"" + p.Name + "\", \"value\":";
                // The value is always written as a JSON string, even for numeric types, and is
                // copied in as it is. The type is the enum's integer, and isBinary is 1 or 0.
                request += "\"" + p.Value + "\", " + "\"type\":" + (int)p.Type + ", \"isBinary\":" + (p.IsBinary ? "1" : "0") + "}";
                if (i < parameters.Count - 1)
                {
                    request += ", ";
                }
            }
            // Reply field entries carry no value key, only name, type and isBinary, and use the
            // same between-entries separator rule.
            request += "], \"rParams\": [";
            for (int i = 0; i < rParameters.Count; i++)
            {
                NabtoCmdParam p = rParameters[i];
                request += "{\"name\":\"" + p.Name + "\", " + "\"type\":" + (int)p.Type + ", \"isBinary\":" + (p.IsBinary ? "1" : "0") + "}";
                if (i < rParameters.Count - 1)
                {
                    request += ", ";
                }
            }
            // Closes the rParams array and then two objects, so an empty rParams list ends as [
            // ]}}.
            request += " ]}}";
            return request;
        }

        /// <summary>
        /// Builds the serial form: the command number, then each parameter value in list order,
        /// ending with a newline. Parameter names, types, the binary flag and all reply fields are
        /// left out, so the receiver can only go by position. For example, cmdNum 7 with values 2
        /// and -150 gives 7,2,-150 followed by a newline.
        /// </summary>
        public string CreateSerialRequestString(int cmdNum, List<NabtoCmdParam> parameters)
        {
            string request = cmdNum.ToString();

            foreach (NabtoCmdParam p in parameters)
            {
                // An ARRAY_UINT8 value is preceded by a comma, a space and its length in
                // characters. For example, a value "abc" appends ", 3 abc".
                if (p.Type == CmdParamTypes.ARRAY_UINT8)
                {
                    request += ", " + p.Value.Length + " " + p.Value;
                }
                else
                {
                    // Other values follow a bare comma with no space, for example ",42".
                    request += "," + p.Value;
                }
            }
            // The newline ends the request. With no parameters the whole string is just the
            // command number and the newline.
            request += "\n";
            return request;
        }


        /// <summary>
        /// Sends the servo index, the PID mode as its enum integer, a signed measured value and a
        /// saturation byte, in that order. In JSON it also asks for one INT32 ActuatorStimulusResp
        /// back. In serial form, index 1, a mode whose integer is 1, value -20 and saturation 255
        /// give the command number followed by ,1,1,-20,255 and a newline.
        /// </summary>
        public string CalcPidCoef(CommType commType, byte ServoIndex, PidModeEnum PidMode, int SensorMeasuredValue,
            byte ForceActuatorSaturation)
        {
            // Inputs go in parameters and expected reply fields go in rParameters. The order of
            // the Add calls is the order on the wire in both transports.
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            // The mode is sent as its underlying integer, not as its name.
            parameters.Add(new NabtoCmdParam("PidMode", ((int)PidMode).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("SensorMeasuredValue", SensorMeasuredValue.ToString(), CmdParamTypes.INT32,
                false));
            parameters.Add(new NabtoCmdParam("ForceActuatorSaturation", ForceActuatorSaturation.ToString(),
                CmdParamTypes.UINT8, false));
            // Reply fields use the constructor without a value, because only name, type and binary
            // flag are written for them.
            rParameters.Add(new NabtoCmdParam("ActuatorStimulusResp", CmdParamTypes.INT32, false));

            // Any CommType other than JSON or SERIAL falls through to the literal error string
            // below instead of throwing. Every command method follows the same pattern.
            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_CALCULATE_PID_COEFFICENTS, "CalcPidCoef", parameters,
                        rParameters);

                case CommType.SERIAL:
                    // The serial form ignores rParameters entirely.
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_CALCULATE_PID_COEFFICENTS, parameters);
            }

            // Callers must compare against this exact text, because it comes back through the same
            // string return as a valid request.
            return "Invalid CommType";
        }

        /// <summary>
        /// Takes the same three inputs as UpdateRawPidSetPoint, in the same order, but uses
        /// CNUM_CHANGE_RAW_PID_SET_POINT. The two are told apart only by command number and, in
        /// JSON, by name. No reply fields are requested, so the JSON rParams list is empty.
        /// </summary>
        public string ChangeRawPIDSetPoint(CommType commType, byte ServoIndex, PidModeEnum PidMode, int RawPIDSetPt)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("PidMode", ((int)PidMode).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("RawPIDSetPt", RawPIDSetPt.ToString(), CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_CHANGE_RAW_PID_SET_POINT,
                        "ChangeRawPIDSetPoint", parameters, rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_CHANGE_RAW_PID_SET_POINT, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// Counterpart of SetHasHomed: the same single ServoIndex input, differing only in command
        /// number and JSON name.
        /// </summary>
        public string ClearHasHomed(CommType commType, byte ServoIndex)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            // ServoIndex is a byte, so it can only hold indices 0 to 255, and it is not checked
            // here against the count from GetNumServos.
            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_CLEAR_HAS_HOMED, "ClearHasHomed", parameters,
                        rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_CLEAR_HAS_HOMED, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// Pairs with EnableActuator: both send only the servo index and request no reply fields.
        /// </summary>
        public string DisableActuator(CommType commType, byte ServoIndex)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_DISABLE_ACTUATOR, "DisableActuator",
                        parameters, rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_DISABLE_ACTUATOR, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// Has the same layout as DisableActuator. Index 3 in serial form gives the enable command
        /// number followed by ,3 and a newline.
        /// </summary>
        public string EnableActuator(CommType commType, byte ServoIndex)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_ENABLE_ACTUATOR, "EnableActuator",
                        parameters, rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_ENABLE_ACTUATOR, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// Sends only the servo index. The name FindHome passed here is what the fragment writes
        /// into cmdName.
        /// </summary>
        public string FindHome(CommType commType, byte ServoIndex)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_FIND_HOME, "FindHome", parameters, rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_FIND_HOME, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// Sends a signed 32-bit stimulus, so a negative value such as -500 appears in serial form
        /// as ,-500. GetCurrentStimulus asks for the same quantity back as ActuatorStimulusResp.
        /// </summary>
        public string ForceActuatorStimulus(CommType commType, byte ServoIndex, int ActuatorStimulus)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("ActuatorStimulus", ActuatorStimulus.ToString(), CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_FORCE_ACTUATOR_STIMULUS,
                        "ForceActuatorStimulus", parameters, rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_FORCE_ACTUATOR_STIMULUS, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// Uses the constant CNUM_GET_CURRENT_PID_STIMULUS. In JSON it describes one INT32 reply
        /// field named ActuatorStimulusResp, the same reply field that CalcPidCoef requests.
        /// </summary>
        public string GetCurrentStimulus(CommType commType, byte ServoIndex)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("ActuatorStimulusResp", CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_CURRENT_PID_STIMULUS, "GetCurrentStimulus",
                        parameters, rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_CURRENT_PID_STIMULUS, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// Asks for three reply fields in the order StabilityTimeResp, DeadbandBotResp,
        /// DeadbandTopResp. This matches the order in which SetDeadband sends StabilityTime,
        /// DeadbandBot and DeadbandTop.
        /// </summary>
        public string GetDeadband(CommType commType, byte ServoIndex, PidModeEnum PidMode)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("PidMode", ((int)PidMode).ToString(), CmdParamTypes.UINT8, false));
            // StabilityTimeResp is unsigned, while the two deadband edges that follow are signed.
            rParameters.Add(new NabtoCmdParam("StabilityTimeResp", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("DeadbandBotResp", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("DeadbandTopResp", CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_DEADBAND, "GetDeadband", parameters,
                        rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_DEADBAND, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// One of three per-gain getters. Each takes servo index and mode and asks for one INT32
        /// reply, while SetPidCoeff writes all three gains in one command.
        /// </summary>
        public string GetDGain(CommType commType, byte ServoIndex, PidModeEnum PidMode)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("PidMode", ((int)PidMode).ToString(), CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("DGainResp", CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_D_GAIN, "GetDGain", parameters,
                        rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_D_GAIN, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// Same layout as GetDGain and GetPGain, differing only in command number, JSON name and
        /// the reply field IGainResp.
        /// </summary>
        public string GetIGain(CommType commType, byte ServoIndex, PidModeEnum PidMode)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("PidMode", ((int)PidMode).ToString(), CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("IGainResp", CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_I_GAIN, "GetIGain", parameters,
                        rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_I_GAIN, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// The only command here with no inputs. Its serial form is just the command number and a
        /// newline, and its JSON params list is [ ]. The single reply field NumServoCntrls is
        /// UINT8.
        /// </summary>
        public string GetNumServos(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            rParameters.Add(new NabtoCmdParam("NumServoCntrls", CmdParamTypes.UINT8, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_NUM_SERVOS, "GetNumServos",
                        parameters, rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_NUM_SERVOS, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// The reply field PGainResp is INT32, the same type SetPidCoeff uses when sending PGain.
        /// </summary>
        public string GetPGain(CommType commType, byte ServoIndex, PidModeEnum PidMode)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("PidMode", ((int)PidMode).ToString(), CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("PGainResp", CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_P_GAIN, "GetPGain", parameters,
                        rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_P_GAIN, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// The reply field PidUpdateRateResp is UINT32, matching the uint that SetPidUpdateRate
        /// sends.
        /// </summary>
        public string GetPidUpdateRate(CommType commType, byte ServoIndex, PidModeEnum PidMode)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("PidMode", ((int)PidMode).ToString(), CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("PidUpdateRateResp", CmdParamTypes.UINT32, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_PID_UPDATE_RATE, "GetPidUpdateRate",
                        parameters, rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_PID_UPDATE_RATE, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// Sends only the servo index and lists no reply fields, so the JSON rParams array is
        /// empty.
        /// </summary>
        public string GetServoName(CommType commType, byte ServoIndex)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_SERVO_NAME, "GetServoName", parameters,
                        rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_SERVO_NAME, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// Requests the most reply fields of any command here: seven in a fixed order, CntrlMode,
        /// FollowingError, ErrorBits, StatusBits, CurrentTargetVal, CurrentPV and Stability.
        /// ErrorBits and StatusBits are UINT16, while FollowingError, CurrentTargetVal and
        /// CurrentPV are signed INT32.
        /// </summary>
        public string GetServoStatus(CommType commType, byte ServoIndex)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            // The order of these Add calls is the order the fields appear in the JSON rParams
            // array.
            rParameters.Add(new NabtoCmdParam("CntrlMode", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("FollowingError", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("ErrorBits", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("StatusBits", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("CurrentTargetVal", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("CurrentPV", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("Stability", CmdParamTypes.UINT8, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_SERVO_STATUS, "GetServoStatus", parameters,
                        rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_SERVO_STATUS, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// The reply order is StabilityTolResp then StabilityTimeResp, both UINT32, the same order
        /// and types that SetStabilityParams sends.
        /// </summary>
        public string GetStabilityParams(CommType commType, byte ServoIndex, PidModeEnum PidMode)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("PidMode", ((int)PidMode).ToString(), CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("StabilityTolResp", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("StabilityTimeResp", CmdParamTypes.UINT32, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_STABILITY_PARAMETERS, "GetStabilityParams",
                        parameters, rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_STABILITY_PARAMETERS, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// Like SetPointControl, it takes no PID mode. TargetRate is signed and goes out as
        /// written, for example -25 becomes ,-25 in serial form.
        /// </summary>
        public string RateControl(CommType commType, byte ServoIndex, int TargetRate)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("TargetRate", TargetRate.ToString(), CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_RATE_CONTROL, "RateControl", parameters,
                        rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_RATE_CONTROL, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// Sends the servo index and the mode as its enum integer, and requests no reply fields.
        /// </summary>
        public string RunPID(CommType commType, byte ServoIndex, PidModeEnum PidMode)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("PidMode", ((int)PidMode).ToString(), CmdParamTypes.UINT8, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_RUN_PID, "RunPID", parameters, rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_RUN_PID, parameters);
            }

            return "Invalid CommType";
        }
       

        /// <summary>
        /// Sends min before max. Nothing here checks that MinActuatorStimulus is not above
        /// MaxActuatorStimulus, so swapped arguments go out swapped.
        /// </summary>
        public string SetActuatorStimulusBounds(CommType commType, byte ServoIndex, PidModeEnum PidMode, int MinActuatorStimulus, int MaxActuatorStimulus)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("PidMode", ((int)PidMode).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("MinActuatorStimulus", MinActuatorStimulus.ToString(), CmdParamTypes.INT32, false));
            parameters.Add(new NabtoCmdParam("MaxActuatorStimulus", MaxActuatorStimulus.ToString(), CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SET_ACTUATOR_STIMULUS_BOUNDS, "SetActuatorStimulusBounds",
                        parameters, rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SET_ACTUATOR_STIMULUS_BOUNDS, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// AvgWeightDTerm is a byte, which limits it to 0 to 255, and it is sent as UINT8 after the
        /// servo index and mode.
        /// </summary>
        public string SetAvgWeight(CommType commType, byte ServoIndex, PidModeEnum PidMode, byte AvgWeightDTerm)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("PidMode", ((int)PidMode).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("AvgWeightDTerm", AvgWeightDTerm.ToString(), CmdParamTypes.UINT8, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SET_AVERAGE_WEIGHTING, "SetAvgWeight",
                        parameters, rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SET_AVERAGE_WEIGHTING, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// Writes the three values that GetDeadband reads, in the same order. StabilityTime is
        /// unsigned, and the two deadband edges are signed INT32.
        /// </summary>
        public string SetDeadband(CommType commType, byte ServoIndex, PidModeEnum PidMode, uint StabilityTime,
            int DeadbandBot, int DeadbandTop)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("PidMode", ((int)PidMode).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("StabilityTime", StabilityTime.ToString(), CmdParamTypes.UINT32, false));
            parameters.Add(new NabtoCmdParam("DeadbandBot", DeadbandBot.ToString(), CmdParamTypes.INT32, false));
            parameters.Add(new NabtoCmdParam("DeadbandTop", DeadbandTop.ToString(), CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SET_DEADBAND, "SetDeadband", parameters,
                        rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SET_DEADBAND, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// Only the command number and JSON name distinguish it from ClearHasHomed.
        /// </summary>
        public string SetHasHomed(CommType commType, byte ServoIndex)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SET_HAS_HOMED, "SetHasHomed", parameters,
                        rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SET_HAS_HOMED, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// Gains go out as P, I, then D after servo index and mode. In serial form, index 0, a mode
        /// whose integer is 1 and gains 100, 5, 20 give the tail ,0,1,100,5,20 before the newline.
        /// </summary>
        public string SetPidCoeff(CommType commType, byte ServoIndex, PidModeEnum PidMode, int PGain, int IGain,
            int DGain)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("PidMode", ((int)PidMode).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("PGain", PGain.ToString(), CmdParamTypes.INT32, false));
            parameters.Add(new NabtoCmdParam("IGain", IGain.ToString(), CmdParamTypes.INT32, false));
            parameters.Add(new NabtoCmdParam("DGain", DGain.ToString(), CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SET_PID_COEFFICIENTS, "SetPidCoeff", parameters,
                        rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SET_PID_COEFFICIENTS, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// PidUpdateRate is a uint, so values above int.MaxValue, such as 3000000000, are still
        /// written as their decimal text.
        /// </summary>
        public string SetPidUpdateRate(CommType commType, byte ServoIndex, PidModeEnum PidMode, uint PidUpdateRate)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("PidMode", ((int)PidMode).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("PidUpdateRate", PidUpdateRate.ToString(), CmdParamTypes.UINT32, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SET_PID_UPDATE_RATE, "SetPidUpdateRate",
                        parameters, rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SET_PID_UPDATE_RATE, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// Sends the servo index and then the signed target. No mode parameter is included in
        /// either form.
        /// </summary>
        public string SetPointControl(CommType commType, byte ServoIndex, int TargetSetPoint)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("TargetSetPoint", TargetSetPoint.ToString(), CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SET_POINT_CONTROL, "SetPointControl", parameters,
                        rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SET_POINT_CONTROL, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// Like the other per-axis commands, the servo index comes first, then the mode and the
        /// PV bounds.
        /// </summary>
        public string SetPVBounds(CommType commType, byte ServoIndex, PidModeEnum PidMode, int MinPV, int MaxPV)
        {
            // Bounds go out min then max as INT32, and nothing here checks that MinPV does not
            // exceed MaxPV.
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("PidMode", ((int)PidMode).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("MinPV", MinPV.ToString(), CmdParamTypes.INT32, false));
            parameters.Add(new NabtoCmdParam("MaxPV", MaxPV.ToString(), CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SET_PROCESS_VARIABLE_BOUNDS, "SetPVBounds",
                        parameters, rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SET_PROCESS_VARIABLE_BOUNDS, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// Sends tolerance before time, both as UINT32, mirroring the reply order of
        /// GetStabilityParams.
        /// </summary>
        public string SetStabilityParams(CommType commType, byte ServoIndex, PidModeEnum PidMode, uint StabilityTol, uint StabilityTime)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("PidMode", ((int)PidMode).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("StabilityTol", StabilityTol.ToString(), CmdParamTypes.UINT32, false));
            parameters.Add(new NabtoCmdParam("StabilityTime", StabilityTime.ToString(), CmdParamTypes.UINT32, false));

            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_SET_STABILITY_PARAMETERS, "SetStabilityParams",
                        parameters, rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_SET_STABILITY_PARAMETERS, parameters);
            }

            return "Invalid CommType";
        }

        /// <summary>
        /// Has the same parameter list as ChangeRawPIDSetPoint. Only the command number
        /// CNUM_UPDATE_RAW_PID_SET_POINT and the JSON name differ, so calling the wrong one of the
        /// two changes which command the receiver sees.
        /// </summary>
        public string UpdateRawPidSetPoint(CommType commType, byte ServoIndex, PidModeEnum PidMode, int RawPIDSetPt)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            parameters.Add(new NabtoCmdParam("ServoIndex", ServoIndex.ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("PidMode", ((int)PidMode).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("RawPIDSetPt", RawPIDSetPt.ToString(), CmdParamTypes.INT32, false));
           
            // As in every other method here, only JSON and SERIAL produce a request, and any other
            // value returns the error string.
            switch (commType)
            {
                case CommType.JSON:

                    return CreateJsonRequestString((int)CurrentCmdEnum.CNUM_UPDATE_RAW_PID_SET_POINT, "UpdateRawPidSetPoint",
                        parameters, rParameters);

                case CommType.SERIAL:
                    return CreateSerialRequestString((int)CurrentCmdEnum.CNUM_UPDATE_RAW_PID_SET_POINT, parameters);
            }

            return "Invalid CommType";
        }
    }
}
