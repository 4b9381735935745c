/*
 * Builds request text for numbered device commands, with one public method per command. Each
 * command method collects its inputs as an ordered list of parameters and a list of expected reply
 * fields, then passes them to one of two formatters picked by the communication type. One
 * formatter produces a JSON fragment with the command number, name, parameter values and
 * reply-field descriptions; the other produces a comma-separated line with only the number and the
 * values. No command method sends anything; each returns the text, and an unrecognised
 * communication type yields a fixed error text instead of an exception. The class holds no state,
 * so its methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using CmdSetApi.RubyMaster;

namespace CmdSetApi.RubyServo
{
    /// <summary>
    /// RubyServoNabtoDriver - This class implements the functions defined in the RubyServoNabtoDriver file of the comm iface
    /// </summary>
    public class RubyServoNabtoDriver
    {

        /// <summary>
        /// There are no fields to set up, so one instance can serve every call.
        /// </summary>
        public RubyServoNabtoDriver()
        {
        
        }

        /// <summary>
        /// Returns an ASCII, JSON formatted request string. This function should be common to all 
        /// Driver classes
        /// </summary>
        public string CreateJsonRequestString(int cmdNum, string cmdName, List<NabtoCmdParam> parameters, List<NabtoCmdParam> rParameters)
        {
            // The fragment opens with a comma and no brace, so it is meant to continue text the
            // caller has already written inside an open object.
            string msg = ", \"cmdNum\":" + cmdNum.ToString();

            //add required parameters
            msg += ", \"cmdName\":\"" + cmdName.ToString() + "\"";

            // start parameters
            msg += ", \"params\": [ ";

            // Entries are written in list order with a separator only between them, so an empty
            // list yields "[ ]". A null list throws on Count.
            for (int i = 0; i < parameters.Count; i++)
            {
                NabtoCmdParam param = parameters[i];

                msg += "{\"name\":\"" + param.Name + "\", \"value\":";
                // Every value is quoted as a JSON string, numbers included. The type code is
                // written as the enum's integer value and the binary flag as 1 or 0.
                msg += "\"" + param.Value + "\", " +
                       "\"type\":" + (int)param.Type + ", \"isBinary\":" + (param.IsBinary ? 1 : 0) + "}";

                if (i < parameters.Count - 1)
                {
                    msg += ", ";
                }
            }

            // end params
            msg += "], ";

            // rParams go here
            msg += "\"rParams\": [";

            // Reply-field entries carry only name, type and binary flag, with no value. An empty
            // list gives "[" followed by " ]".
            for (int i = 0; i < rParameters.Count; i++)
            {
                NabtoCmdParam rParam = rParameters[i];

                msg += "{\"name\":\"" + rParam.Name + "\", " +
                       "\"type\":" + (int)rParam.Type + ", \"isBinary\":" + (rParam.IsBinary ? 1 : 0) + "}";

                if (i < rParameters.Count - 1)
                {
                    msg += ", ";
                }
            }

            // end rParams
            msg += " ]}}";

            // The fragment opens no object of its own, so both closing braces close objects the
            // caller must already have opened. Example: cmdNum 3, name GetCBusMinAckDelay, no
            // parameters and one UINT16 reply field give , "cmdNum":3,
            // "cmdName":"GetCBusMinAckDelay", "params": [ ], "rParams": [{"name":"CBusMinAckDel",
            // "type":T, "isBinary":0} ]}} where T is the integer value of UINT16.
            return msg;
        }

        /// <summary>
        /// Produces a positional, newline-terminated line: the command number, then each parameter
        /// value in list order. It has no names, no command name and no reply fields, so the order
        /// of the Add calls in each command method alone decides which value is which. Example:
        /// GetStatus with NormalForce -120 and NormalForceValid 1 gives "4100,-120,1\n", and a
        /// parameterless command such as EStopAllMotors gives "20488\n".
        /// </summary>
        public string CreateSerialRequestString(int cmdNum, List<NabtoCmdParam> parameters)
        {
            string msg = cmdNum.ToString();
            foreach (NabtoCmdParam param in parameters)
            {
                // Byte-array values get a space after the comma and a length prefix equal to the
                // character count of the value string, not a byte count; a value "0A1B" would add
                // ", 4 0A1B". None of the command methods in this class passes ARRAY_UINT8.
                if (param.Type == CmdParamTypes.ARRAY_UINT8)
                {
                    msg += ", " + param.Value.Length + " " + param.Value;
                }
                else
                {
                    // Every other type follows the comma directly with no space, so a value that
                    // itself contains a comma would read as two fields.
                    msg += "," + param.Value;
                }
            }

            // The newline ends the request and is added even when the parameter list is empty.
            msg += "\n";
            return msg;
        }

        /// <summary>
        /// Sends three values in the order stage, step duration, pulse width. The stage enum goes
        /// out as its integer value, and because the serial form is positional, reordering the Add
        /// calls changes what each serial field means.
        /// </summary>
        public string AxisMove(CommType commType,
StageTargetEnum StageTarget,
int StepDuration,
int PulseWidth)
        {
            // Each call builds its own pair of lists. In this method the reply list stays empty
            // and only the JSON formatter reads it.
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("StageTarget", ((int)StageTarget).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("StepDuration", StepDuration.ToString(), CmdParamTypes.INT32, false));
            parameters.Add(new NabtoCmdParam("PulseWidth", PulseWidth.ToString(), CmdParamTypes.INT32, false));

            switch (commType)
            {
                // Both transports use the same command number, so when one literal changes, the
                // other must change with it; the same holds in every command method below.
                case CommType.NABTO: return this.CreateJsonRequestString(20481, "AxisMove", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(20481, parameters);
                // An unknown transport returns this fixed text rather than throwing, so a caller
                // that needs to detect the case has to compare the result against it.
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Like AxisMove but with a direction instead of the two timing values. Both enums are sent
        /// as integers declared UINT8.
        /// </summary>
        public string AxisMoveSimple(CommType commType,
StageTargetEnum StageTarget,
DirectionEnum Direction)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("StageTarget", ((int)StageTarget).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("Direction", ((int)Direction).ToString(), CmdParamTypes.UINT8, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(20480, "AxisMoveSimple", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(20480, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// No inputs and no reply fields. The JSON form has two empty arrays, and the serial form
        /// is just the number and a newline, "36867\n".
        /// </summary>
        public string ClearAllTempOffsetPairs(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(36867, "ClearAllTempOffsetPairs", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(36867, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Same shape as ClearAllTempOffsetPairs; only the command number and name differ.
        /// </summary>
        public string ClearGapZero(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(20487, "ClearGapZero", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(20487, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Selects what to clear by a set-point temperature sent as INT32. The value passes through
        /// unchanged, with no scaling or range check.
        /// </summary>
        public string ClearTempOffset(CommType commType,
int SetPointTemperature)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("SetPointTemperature", SetPointTemperature.ToString(), CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(36866, "ClearTempOffset", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(36866, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Parameterless like ClearGapZero, so the serial output is "20488\n".
        /// </summary>
        public string EStopAllMotors(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(20488, "EStopAllMotors", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(20488, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// The force is a short declared as INT16, so the C# type already confines it to
        /// -32768..32767.
        /// </summary>
        public string GapZero(CommType commType,
short ContactNormalForce)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("ContactNormalForce", ContactNormalForce.ToString(), CmdParamTypes.INT16, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(20483, "GapZero", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(20483, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// A query with no inputs. Its single reply field appears only in the JSON form, so the
        /// serial request is just "3\n".
        /// </summary>
        public string GetCBusMinAckDelay(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("CBusMinAckDel", CmdParamTypes.UINT16, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(3, "GetCBusMinAckDelay", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(3, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// One UINT8 reply field and no inputs; the serial form is the number alone.
        /// </summary>
        public string GetGapSMState(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("GapState", CmdParamTypes.UINT8, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(36872, "GetGapSMState", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(36872, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Sends a set-point temperature and describes two reply fields. These are written into
        /// rParams in Add order: the INT32 temperature first, then the UINT8 flag.
        /// </summary>
        public string GetGapZeroStatus(CommType commType,
int SetPointTemperature)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("SetPointTemperature", SetPointTemperature.ToString(), CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("GapZeroSetTemp", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("WasGapZeroed", CmdParamTypes.UINT8, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(4107, "GetGapZeroStatus", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(4107, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Two UINT32 reply fields and no inputs.
        /// </summary>
        public string GetMemoryInfo(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("MemFreeHeap", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("MemMinFreeHeap", CmdParamTypes.UINT32, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(1410, "GetMemoryInfo", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(1410, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Three reply fields: one INT16 followed by two UINT32.
        /// </summary>
        public string GetNForceInfo(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("currNForce", CmdParamTypes.INT16, false));
            rParameters.Add(new NabtoCmdParam("currSysTime", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("lastNForceUpdate", CmdParamTypes.UINT32, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(4108, "GetNForceInfo", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(4108, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Takes the same target input as SetPidGain, but lists the three gains as INT32 reply
        /// fields in P, I, D order instead of sending them.
        /// </summary>
        public string GetPidGain(CommType commType,
TempTargetEnum TempTarget)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("TempTarget", ((int)TempTarget).ToString(), CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("respPidGainP", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("respPidGainI", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("respPidGainD", CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(4105, "GetPidGain", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(4105, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Takes the same target input as SetPwmValue and lists the value as a single INT32 reply
        /// field.
        /// </summary>
        public string GetPwmValue(CommType commType,
TempTargetEnum TempTarget)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("TempTarget", ((int)TempTarget).ToString(), CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("respPwmValue", CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(4106, "GetPwmValue", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(4106, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Five INT32 reply fields and no inputs, so the serial request is "4110\n".
        /// </summary>
        public string GetRawTemperatures(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("RawTempAmbient", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("RawTempBlock", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("RawTempClamshell", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("RawTempSample", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("LastAppliedSampOffset", CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(4110, "GetRawTemperatures", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(4110, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Has the longest reply description in this class: seventeen fields, four of them flagged
        /// binary. That flag reaches only the JSON form; the serial request sends just the two
        /// inputs.
        /// </summary>
        public string GetStatus(CommType commType,
short NormalForce,
byte NormalForceValid)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("NormalForce", NormalForce.ToString(), CmdParamTypes.INT16, false));
            // A byte prints in decimal, so this field is a number from 0 to 255.
            parameters.Add(new NabtoCmdParam("NormalForceValid", NormalForceValid.ToString(), CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("TempAmbient", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("TempBlock", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("TempSample", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("TempClamshell", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("SetPtSample", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("SetPtClamshell", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("LiftPos", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("ZAxisStatus", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("ZAxisAbsPos", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("ZAxisRelPos", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("SwitchInputs", CmdParamTypes.UINT16, true));
            rParameters.Add(new NabtoCmdParam("OverTempInputs", CmdParamTypes.UINT16, true));
            rParameters.Add(new NabtoCmdParam("ErrorFlags", CmdParamTypes.UINT32, true));
            rParameters.Add(new NabtoCmdParam("CurrentCmd", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("SetPtSampleStatus", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("statbits", CmdParamTypes.UINT32, true));
            rParameters.Add(new NabtoCmdParam("TempETA", CmdParamTypes.INT16, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(4100, "GetStatus", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(4100, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// One UINT8 reply field. SetTcbMode sends a value with the same UINT8 type code.
        /// </summary>
        public string GetTCBMode(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("TcbMode", CmdParamTypes.UINT8, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(4109, "GetTCBMode", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(4109, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// One UINT8 reply field and no inputs.
        /// </summary>
        public string GetTempCalNumPts(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("TempNumCalPts", CmdParamTypes.UINT8, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(4103, "GetTempCalNumPts", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(4103, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// The reply fields match SetTempEquilibTol's three inputs in order and type: UINT32, then
        /// UINT16 lower, then UINT16 upper.
        /// </summary>
        public string GetTempEquilibTol(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            rParameters.Add(new NabtoCmdParam("RTempEquilibTime", CmdParamTypes.UINT32, false));
            rParameters.Add(new NabtoCmdParam("RTempEquilibTolLower", CmdParamTypes.UINT16, false));
            rParameters.Add(new NabtoCmdParam("RTempEquilibTolUpper", CmdParamTypes.UINT16, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(4104, "GetTempEquilibTol", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(4104, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Sends a set-point temperature and describes three reply fields: a UINT8 flag, then two
        /// INT32 values.
        /// </summary>
        public string GetTempOffset(CommType commType,
int SetPointTemperature)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("SetPointTemperature", SetPointTemperature.ToString(), CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("IsTempCaled", CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("RTargetTemp", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("SetPtOffsetThou", CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(4101, "GetTempOffset", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(4101, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Picks an entry by a byte index, so 0..255. The reply has the same two INT32 fields as
        /// GetTempOffset, without its leading UINT8 field.
        /// </summary>
        public string GetTempOffsetCalPt(CommType commType,
byte TempOffsetIndex)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("TempOffsetIndex", TempOffsetIndex.ToString(), CmdParamTypes.UINT8, false));
            rParameters.Add(new NabtoCmdParam("RTargetTemp", CmdParamTypes.INT32, false));
            rParameters.Add(new NabtoCmdParam("SetPtOffsetThou", CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(4102, "GetTempOffsetCalPt", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(4102, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Same two inputs, in the same order and with the same types, as AxisMoveSimple; only the
        /// command number and name differ.
        /// </summary>
        public string HomeAxis(CommType commType,
StageTargetEnum StageTarget,
DirectionEnum Direction)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("StageTarget", ((int)StageTarget).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("Direction", ((int)Direction).ToString(), CmdParamTypes.UINT8, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(20482, "HomeAxis", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(20482, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// A single direction input, sent as its enum integer with type UINT8.
        /// </summary>
        public string ModulateClearance(CommType commType,
DirectionEnum Direction)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("Direction", ((int)Direction).ToString(), CmdParamTypes.UINT8, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(20490, "ModulateClearance", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(20490, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// The channel enum is sent as its integer value. The ushort limits the voltage value to
        /// 0..65535, matching its UINT16 type code.
        /// </summary>
        public string OutputDACVoltage(CommType commType,
DAC_CHEnum DAC_CH,
ushort dacVol_mV)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("DAC_CH", ((int)DAC_CH).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("dacVol_mV", dacVol_mV.ToString(), CmdParamTypes.UINT16, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(20486, "OutputDACVoltage", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(20486, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Parameterless, so the serial output is "20491\n".
        /// </summary>
        public string PauseMotors(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(20491, "PauseMotors", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(20491, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// The lower limit is sent before the upper one. No check is made here that lower does not
        /// exceed upper.
        /// </summary>
        public string SetNormalForceLimits(CommType commType,
short NormalForceLowerLimit,
short NormalForceUpperLimit)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("NormalForceLowerLimit", NormalForceLowerLimit.ToString(), CmdParamTypes.INT16, false));
            parameters.Add(new NabtoCmdParam("NormalForceUpperLimit", NormalForceUpperLimit.ToString(), CmdParamTypes.INT16, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(20489, "SetNormalForceLimits", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(20489, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Four inputs in the order target, P, I, D. The serial line depends on this order, e.g.
        /// "36869,&lt;target&gt;,P,I,D\n".
        /// </summary>
        public string SetPidGain(CommType commType,
TempTargetEnum TempTarget,
int PidGainP,
int PidGainI,
int PidGainD)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("TempTarget", ((int)TempTarget).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("PidGainP", PidGainP.ToString(), CmdParamTypes.INT32, false));
            parameters.Add(new NabtoCmdParam("PidGainI", PidGainI.ToString(), CmdParamTypes.INT32, false));
            parameters.Add(new NabtoCmdParam("PidGainD", PidGainD.ToString(), CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(36869, "SetPidGain", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(36869, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Target first, then the value as INT32, passed through without range checking.
        /// </summary>
        public string SetPwmValue(CommType commType,
TempTargetEnum TempTarget,
int PWMValue)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("TempTarget", ((int)TempTarget).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("PWMValue", PWMValue.ToString(), CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(36870, "SetPwmValue", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(36870, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Sends the mode enum as its integer value with type UINT8.
        /// </summary>
        public string SetTcbMode(CommType commType,
newTcbModeEnum newTcbMode)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("newTcbMode", ((int)newTcbMode).ToString(), CmdParamTypes.UINT8, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(36873, "SetTcbMode", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(36873, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Target first, then the temperature as INT32, passed unchanged with no unit conversion.
        /// </summary>
        public string SetTemp(CommType commType,
TempTargetEnum TempTarget,
int SetPointTemperature)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("TempTarget", ((int)TempTarget).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("SetPointTemperature", SetPointTemperature.ToString(), CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(36864, "SetTemp", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(36864, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// The C# parameter types uint and ushort match the declared UINT32 and UINT16 codes, so
        /// every value fits its declared width.
        /// </summary>
        public string SetTempEquilibTol(CommType commType,
uint TempEquilibTime,
ushort TempEquilibTolLower,
ushort TempEquilibTolUpper)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("TempEquilibTime", TempEquilibTime.ToString(), CmdParamTypes.UINT32, false));
            parameters.Add(new NabtoCmdParam("TempEquilibTolLower", TempEquilibTolLower.ToString(), CmdParamTypes.UINT16, false));
            parameters.Add(new NabtoCmdParam("TempEquilibTolUpper", TempEquilibTolUpper.ToString(), CmdParamTypes.UINT16, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(36868, "SetTempEquilibTol", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(36868, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Two INT32 inputs, temperature then offset. Swapping the arguments compiles but changes
        /// which field the receiver gets.
        /// </summary>
        public string SetTempOffset(CommType commType,
int SetPointTemperature,
int TempOffset)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("SetPointTemperature", SetPointTemperature.ToString(), CmdParamTypes.INT32, false));
            parameters.Add(new NabtoCmdParam("TempOffset", TempOffset.ToString(), CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(36865, "SetTempOffset", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(36865, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Parameterless, so the serial output is "20485\n".
        /// </summary>
        public string ZAxisCal(CommType commType)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(20485, "ZAxisCal", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(20485, parameters);
                default: return "Invalid CommType";
            }
        }

        /// <summary>
        /// Sends the control type as its enum integer, then a single INT32 target whichever control
        /// type is chosen.
        /// </summary>
        public string ZAxisStartLoop(CommType commType,
ControlTypeEnum ControlType,
int TargetValue)
        {
            List<NabtoCmdParam> parameters = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParameters = new List<NabtoCmdParam>();
            parameters.Add(new NabtoCmdParam("ControlType", ((int)ControlType).ToString(), CmdParamTypes.UINT8, false));
            parameters.Add(new NabtoCmdParam("TargetValue", TargetValue.ToString(), CmdParamTypes.INT32, false));

            switch (commType)
            {
                case CommType.NABTO: return this.CreateJsonRequestString(20484, "ZAxisStartLoop", parameters, rParameters);
                case CommType.SERIAL: return this.CreateSerialRequestString(20484, parameters);
                default: return "Invalid CommType";
            }
        }

    }

}
