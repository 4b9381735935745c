/*
 * Builds request strings for the tube controller's commands and decodes its status replies. Each
 * command method fills a list of outgoing parameters and a list of expected return fields. JSON
 * requests pass both lists to CreateJsonRequestString, serial requests pass only the outgoing list
 * to CreateSerialRequestString, and any other CommType gets the text "Invalid CommType".
 * GetStatusResp turns a status reply into typed fields and unpacks five byte values into
 * per-sensor flag objects. Its positional string list follows the return order built in GetStatus.
 */
using System;
using System.Collections.Generic;

namespace CmdSetApi.ViscTubeController
{
    /// <summary>
    /// The decoded reply to GetStatus. The two filling constructors differ only in how they find
    /// each value: by name, or by position in the order GetStatus lists its return fields.
    /// </summary>
    public class GetStatusResp
    {
        /// <summary>
        /// Leaves the five flag properties null and both numbers at 0; the sensor names in GetValue
        /// need those properties set first.
        /// </summary>
        public GetStatusResp()
        {

        }
        /// <summary>
        /// Takes entries in any order and skips unknown names. An expected name that never appears
        /// leaves its property at its default, which is null for the flag objects, and a repeated
        /// name replaces the earlier result.
        /// </summary>
        public GetStatusResp(List<NabtoCmdParam> parameters)
        {
            foreach (NabtoCmdParam p in parameters)
            {
                if(p.Name.Equals("CurrentCmd"))
                {
                    uint out_p;
                    // TryParse leaves 0 when the text is not a non-negative whole number that fits
                    // in a uint.
                    uint.TryParse(p.Value, out out_p);
                    CurrentCmd = out_p;
                }
                if (p.Name.Equals("SensorsCovered"))
                {
                    int out_p;
                    // Bit 0 (0x01) is sensor 0, up to bit 3 (0x08) for sensor 3, and higher bits
                    // are ignored. For example, 5 (binary 0101) marks sensors 0 and 2. Unparsable
                    // text gives 0, so all four flags are false.
                    int.TryParse(p.Value, out out_p);
                    bool Sen0Cov = (out_p & 0x01) == 0x01;
                    bool Sen1Cov = (out_p & 0x02) == 0x02;
                    bool Sen2Cov = (out_p & 0x04) == 0x04;
                    bool Sen3Cov = (out_p & 0x08) == 0x08;

                    SensorsCovered = new SensorsCoveredBF(Sen0Cov, Sen1Cov, Sen2Cov, Sen3Cov);
                }
                if (p.Name.Equals("SensorsOpen"))
                {
                    int out_p;
                    // Uses the same bit layout as SensorsCovered: 0x01 to 0x08 for sensors 0 to 3.
                    int.TryParse(p.Value, out out_p);
                    bool Sen0Open = (out_p & 0x01) == 0x01;
                    bool Sen1Open = (out_p & 0x02) == 0x02;
                    bool Sen2Open = (out_p & 0x04) == 0x04;
                    bool Sen3Open = (out_p & 0x08) == 0x08;

                    SensorsOpen = new SensorsOpenBF(Sen0Open, Sen1Open, Sen2Open, Sen3Open);
                }
                if (p.Name.Equals("SensorsShorted"))
                {
                    int out_p;
                    // Uses the same bit layout: 0x01 to 0x08 for sensors 0 to 3, with higher bits
                    // ignored.
                    int.TryParse(p.Value, out out_p);
                    bool Sen0Short = (out_p & 0x01) == 0x01;
                    bool Sen1Short = (out_p & 0x02) == 0x02;
                    bool Sen2Short = (out_p & 0x04) == 0x04;
                    bool Sen3Short = (out_p & 0x08) == 0x08;

                    SensorsShorted = new SensorsShortedBF(Sen0Short, Sen1Short, Sen2Short, Sen3Short);
                }
                if (p.Name.Equals("SensorsLearned"))
                {
                    int out_p;
                    // Uses the same bit layout: 0x01 to 0x08 for sensors 0 to 3, with higher bits
                    // ignored.
                    int.TryParse(p.Value, out out_p);
                    bool Sen0Learn = (out_p & 0x01) == 0x01;
                    bool Sen1Learn = (out_p & 0x02) == 0x02;
                    bool Sen2Learn = (out_p & 0x04) == 0x04;
                    bool Sen3Learn = (out_p & 0x08) == 0x08;

                    SensorsLearned = new SensorsLearnedBF(Sen0Learn, Sen1Learn, Sen2Learn, Sen3Learn);
                }
                if (p.Name.Equals("SensorsEnabled"))
                {
                    int out_p;
                    // Only the low four bits are read, so 15 sets all four flags and 16 sets none.
                    int.TryParse(p.Value, out out_p);
                    bool Sen0Ena = (out_p & 0x01) == 0x01;
                    bool Sen1Ena = (out_p & 0x02) == 0x02;
                    bool Sen2Ena = (out_p & 0x04) == 0x04;
                    bool Sen3Ena = (out_p & 0x08) == 0x08;

                    SensorsEnabled = new SensorsEnabledBF(Sen0Ena, Sen1Ena, Sen2Ena, Sen3Ena);
                }
                if (p.Name.Equals("LastEfflux"))
                {
                    uint out_p;
                    // Parsed as a uint and kept as a plain number; it is not split into bits.
                    uint.TryParse(p.Value, out out_p);
                    LastEfflux = out_p;
                }
            }
        }
        /// <summary>
        /// Reads fixed positions 0 to 6 in the order GetStatus requests its return fields:
        /// CurrentCmd, the five sensor bytes, then LastEfflux. Fewer than seven entries makes the
        /// indexer throw partway through, after the earlier properties are already set. Extra
        /// entries are ignored.
        /// </summary>
        public GetStatusResp(List<string> parameters)
        {
            uint CurrentCmd_OutVal;
            uint.TryParse(parameters[0].Trim(), out CurrentCmd_OutVal);
            CurrentCmd = CurrentCmd_OutVal;

            int SensorsCovered_OutVal;
            // Every flag property is created here even from unparsable text, unlike the named
            // constructor, where a missing entry leaves it null.
            int.TryParse(parameters[1].Trim(), out SensorsCovered_OutVal);
            // For example, "10" is binary 1010, so sensors 1 and 3 are covered and sensors 0 and 2
            // are not.
            bool SensorsCoveredBF_Sen0Cov = (SensorsCovered_OutVal & 0x01) == 0x01;
            bool SensorsCoveredBF_Sen1Cov = (SensorsCovered_OutVal & 0x02) == 0x02;
            bool SensorsCoveredBF_Sen2Cov = (SensorsCovered_OutVal & 0x04) == 0x04;
            bool SensorsCoveredBF_Sen3Cov = (SensorsCovered_OutVal & 0x08) == 0x08;
            SensorsCovered = new SensorsCoveredBF(SensorsCoveredBF_Sen0Cov, SensorsCoveredBF_Sen1Cov, SensorsCoveredBF_Sen2Cov, SensorsCoveredBF_Sen3Cov);

            int SensorsOpen_OutVal;
            int.TryParse(parameters[2].Trim(), out SensorsOpen_OutVal);
            bool SensorsOpenBF_Sen0Open = (SensorsOpen_OutVal & 0x01) == 0x01;
            bool SensorsOpenBF_Sen1Open = (SensorsOpen_OutVal & 0x02) == 0x02;
            bool SensorsOpenBF_Sen2Open = (SensorsOpen_OutVal & 0x04) == 0x04;
            bool SensorsOpenBF_Sen3Open = (SensorsOpen_OutVal & 0x08) == 0x08;
            SensorsOpen = new SensorsOpenBF(SensorsOpenBF_Sen0Open, SensorsOpenBF_Sen1Open, SensorsOpenBF_Sen2Open, SensorsOpenBF_Sen3Open);

            int SensorsShorted_OutVal;
            int.TryParse(parameters[3].Trim(), out SensorsShorted_OutVal);
            bool SensorsShortedBF_Sen0Short = (SensorsShorted_OutVal & 0x01) == 0x01;
            bool SensorsShortedBF_Sen1Short = (SensorsShorted_OutVal & 0x02) == 0x02;
            bool SensorsShortedBF_Sen2Short = (SensorsShorted_OutVal & 0x04) == 0x04;
            bool SensorsShortedBF_Sen3Short = (SensorsShorted_OutVal & 0x08) == 0x08;
            SensorsShorted = new SensorsShortedBF(SensorsShortedBF_Sen0Short, SensorsShortedBF_Sen1Short, SensorsShortedBF_Sen2Short, SensorsShortedBF_Sen3Short);

            int SensorsLearned_OutVal;
            int.TryParse(parameters[4].Trim(), out SensorsLearned_OutVal);
            bool SensorsLearnedBF_Sen0Learn = (SensorsLearned_OutVal & 0x01) == 0x01;
            bool SensorsLearnedBF_Sen1Learn = (SensorsLearned_OutVal & 0x02) == 0x02;
            bool SensorsLearnedBF_Sen2Learn = (SensorsLearned_OutVal & 0x04) == 0x04;
            bool SensorsLearnedBF_Sen3Learn = (SensorsLearned_OutVal & 0x08) == 0x08;
            SensorsLearned = new SensorsLearnedBF(SensorsLearnedBF_Sen0Learn, SensorsLearnedBF_Sen1Learn, SensorsLearnedBF_Sen2Learn, SensorsLearnedBF_Sen3Learn);

            int SensorsEnabled_OutVal;
            int.TryParse(parameters[5].Trim(), out SensorsEnabled_OutVal);
            bool SensorsEnabledBF_Sen0Ena = (SensorsEnabled_OutVal & 0x01) == 0x01;
            bool SensorsEnabledBF_Sen1Ena = (SensorsEnabled_OutVal & 0x02) == 0x02;
            bool SensorsEnabledBF_Sen2Ena = (SensorsEnabled_OutVal & 0x04) == 0x04;
            bool SensorsEnabledBF_Sen3Ena = (SensorsEnabled_OutVal & 0x08) == 0x08;
            SensorsEnabled = new SensorsEnabledBF(SensorsEnabledBF_Sen0Ena, SensorsEnabledBF_Sen1Ena, SensorsEnabledBF_Sen2Ena, SensorsEnabledBF_Sen3Ena);

            uint LastEfflux_OutVal;
            // This is the last entry read; anything after index 6 is ignored.
            uint.TryParse(parameters[6].Trim(), out LastEfflux_OutVal);
            LastEfflux = LastEfflux_OutVal;
        }
        public uint CurrentCmd { get; set; }
        /// <summary>
        /// Each flag object is null until a filling constructor sets it.
        /// </summary>
        public SensorsCoveredBF SensorsCovered { get; set; }
        public SensorsOpenBF SensorsOpen { get; set; }
        public SensorsShortedBF SensorsShorted { get; set; }
        public SensorsLearnedBF SensorsLearned { get; set; }
        public SensorsEnabledBF SensorsEnabled { get; set; }
        public uint LastEfflux { get; set; }

        /// <summary>
        /// Maps a dotted name from GetNames to a number: the uint fields come back unchanged and
        /// each flag as 1 or 0. Names must match exactly, case included. Anything else returns -1,
        /// which no uint or flag can produce because the result is a long.
        /// </summary>
        public long GetValue(string type)
        {
            if (type == "CurrentCmd")
            {
                return this.CurrentCmd;
            }
            // The flag lookups read through the object, so they need the matching flag property to
            // be non-null; after the string-list constructor it always is.
            if (type == "SensorsCovered.Sen0Cov")
            {
                return this.SensorsCovered.Sen0Cov ? 1 : 0;
            }
            if (type == "SensorsCovered.Sen1Cov")
            {
                return this.SensorsCovered.Sen1Cov ? 1 : 0;
            }
            if (type == "SensorsCovered.Sen2Cov")
            {
                return this.SensorsCovered.Sen2Cov ? 1 : 0;
            }
            if (type == "SensorsCovered.Sen3Cov")
            {
                return this.SensorsCovered.Sen3Cov ? 1 : 0;
            }
            if (type == "SensorsOpen.Sen0Open")
            {
                return this.SensorsOpen.Sen0Open ? 1 : 0;
            }
            if (type == "SensorsOpen.Sen1Open")
            {
                return this.SensorsOpen.Sen1Open ? 1 : 0;
            }
            if (type == "SensorsOpen.Sen2Open")
            {
                return this.SensorsOpen.Sen2Open ? 1 : 0;
            }
            if (type == "SensorsOpen.Sen3Open")
            {
                return this.SensorsOpen.Sen3Open ? 1 : 0;
            }
            if (type == "SensorsShorted.Sen0Short")
            {
                return this.SensorsShorted.Sen0Short ? 1 : 0;
            }
            if (type == "SensorsShorted.Sen1Short")
            {
                return this.SensorsShorted.Sen1Short ? 1 : 0;
            }
            if (type == "SensorsShorted.Sen2Short")
            {
                return this.SensorsShorted.Sen2Short ? 1 : 0;
            }
            if (type == "SensorsShorted.Sen3Short")
            {
                return this.SensorsShorted.Sen3Short ? 1 : 0;
            }
            if (type == "SensorsLearned.Sen0Learn")
            {
                return this.SensorsLearned.Sen0Learn ? 1 : 0;
            }
            if (type == "SensorsLearned.Sen1Learn")
            {
                return this.SensorsLearned.Sen1Learn ? 1 : 0;
            }
            if (type == "SensorsLearned.Sen2Learn")
            {
                return this.SensorsLearned.Sen2Learn ? 1 : 0;
            }
            if (type == "SensorsLearned.Sen3Learn")
            {
                return this.SensorsLearned.Sen3Learn ? 1 : 0;
            }
            if (type == "SensorsEnabled.Sen0Ena")
            {
                return this.SensorsEnabled.Sen0Ena ? 1 : 0;
            }
            if (type == "SensorsEnabled.Sen1Ena")
            {
                return this.SensorsEnabled.Sen1Ena ? 1 : 0;
            }
            if (type == "SensorsEnabled.Sen2Ena")
            {
                return this.SensorsEnabled.Sen2Ena ? 1 : 0;
            }
            if (type == "SensorsEnabled.Sen3Ena")
            {
                return this.SensorsEnabled.Sen3Ena ? 1 : 0;
            }
            if (type == "LastEfflux")
            {
                return this.LastEfflux;
            }
            // Any unknown name ends here, including a bare group name such as "SensorsCovered"
            // with no sensor suffix.
            return -1;
        }
        /// <summary>
        /// Returns a new list on each call, in reply order: CurrentCmd, twenty flag names grouped
        /// by status byte and then sensor 0 to 3, then LastEfflux. GetValue recognises every name
        /// here, so callers can loop over the list and read each value.
        /// </summary>
        public List<string> GetNames()
        {
            List<string> retVal = new List<string>();
            retVal.Add("CurrentCmd");
            retVal.Add("SensorsCovered.Sen0Cov");
            retVal.Add("SensorsCovered.Sen1Cov");
            retVal.Add("SensorsCovered.Sen2Cov");
            retVal.Add("SensorsCovered.Sen3Cov");
            retVal.Add("SensorsOpen.Sen0Open");
            retVal.Add("SensorsOpen.Sen1Open");
            retVal.Add("SensorsOpen.Sen2Open");
            retVal.Add("SensorsOpen.Sen3Open");
            retVal.Add("SensorsShorted.Sen0Short");
            retVal.Add("SensorsShorted.Sen1Short");
            retVal.Add("SensorsShorted.Sen2Short");
            retVal.Add("SensorsShorted.Sen3Short");
            retVal.Add("SensorsLearned.Sen0Learn");
            retVal.Add("SensorsLearned.Sen1Learn");
            retVal.Add("SensorsLearned.Sen2Learn");
            retVal.Add("SensorsLearned.Sen3Learn");
            retVal.Add("SensorsEnabled.Sen0Ena");
            retVal.Add("SensorsEnabled.Sen1Ena");
            retVal.Add("SensorsEnabled.Sen2Ena");
            retVal.Add("SensorsEnabled.Sen3Ena");
            retVal.Add("LastEfflux");
            return retVal;
        }
    }

    /// <summary>
    /// Turns each controller command into a request string for one of two transports. Apart from
    /// the two builders, every method follows one pattern. It lists the outgoing parameters with
    /// their values as decimal text, lists the expected return fields, then picks the builder by
    /// CommType.
    /// </summary>
    public class ViscTubeControllerNabtoDriver
    {
        public ViscTubeControllerNabtoDriver()
        {
        }
        /// <summary>
        /// Produces a fragment that begins with a comma, not a whole JSON object. It starts with ",
        /// "cmdNum":" and ends with " ]}}", so the caller must supply opening text whose braces
        /// those two closing braces balance. Every value is written as a quoted string whatever its
        /// type. The type is the enum's integer value, and isBinary is 1 or 0.
        /// </summary>
        public string CreateJsonRequestString(int cmdNum, string cmdName, List<NabtoCmdParam> parameters, List<NabtoCmdParam> rParameters)
        {
            // cmdNum is written as a bare number, while cmdName goes between quotes.
            string json = ", \"cmdNum\":" + cmdNum.ToString();
            json += ", \"cmdName\":\"" + cmdName.ToString() + "\"";
            json += ", \"params\": [ ";
            // A comma goes between items but not after the last one. For example, cmdNum 7, name
            // "X" and two empty lists give , "cmdNum":7, "cmdName":"X", "params": [ ], "rParams":
            // [ ]}}.
            for (int i = 0; i < parameters.Count; i++)
            {
                NabtoCmdParam p = parameters[i];
                json += "{\"name\":\"" + p.Name + "\", \"value\":";
                json += "\"" + p.Value + "\", \"type\":" + (int)p.Type + ", \"isBinary\":" + (p.IsBinary ? "1" : "0") + "}";
                if (i < parameters.Count - 1)
                {
                    json += ", ";
                }
            }
            json += "], \"rParams\": [";
            // Return fields are written with name, type and isBinary but no value entry.
            for (int i = 0; i < rParameters.Count; i++)
            {
                NabtoCmdParam p = rParameters[i];
                json += "{\"name\":\"" + p.Name + "\", \"type\":" + (int)p.Type + ", \"isBinary\":" + (p.IsBinary ? "1" : "0") + "}";
                if (i < rParameters.Count - 1)
                {
                    json += ", ";

                }
            }
            json += " ]}}";
            return json;
        }
        /// <summary>
        /// Writes the command number, then a comma and the value of each parameter in list order,
        /// then a newline. Names, types and return fields are not sent, and every value is appended
        /// the same way whatever its Type. For example, command 12 with values "3" and "-40" gives
        /// "12,3,-40\n", and a command with no parameters gives just the number and a newline.
        /// </summary>
        public string CreateSerialRequestString(int cmdNum, List<NabtoCmdParam> parameters)
        {
            string sRequest = cmdNum.ToString();
            foreach (NabtoCmdParam p in parameters)
            {
                sRequest = sRequest + "," + p.Value;
            }
            sRequest = sRequest + "\n";
            return sRequest;
        }
        /// <summary>
        /// The delta goes out as signed decimal text, so -25 becomes "-25". The JSON form also
        /// lists the four return fields Sensor0AbsTrip to Sensor3AbsTrip, one per sensor; the
        /// serial form sends only the delta.
        /// </summary>
        public string ApplyRunTimeTrips(CommType commType, Int16 TripPointDelta)
        {
            List<NabtoCmdParam> cmdParams = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParams = new List<NabtoCmdParam>();
            cmdParams.Add(new NabtoCmdParam("TripPointDelta", TripPointDelta.ToString(), CmdParamTypes.INT16, false));
            rParams.Add(new NabtoCmdParam("Sensor0AbsTrip", CmdParamTypes.UINT16, false));
            rParams.Add(new NabtoCmdParam("Sensor1AbsTrip", CmdParamTypes.UINT16, false));
            rParams.Add(new NabtoCmdParam("Sensor2AbsTrip", CmdParamTypes.UINT16, false));
            rParams.Add(new NabtoCmdParam("Sensor3AbsTrip", CmdParamTypes.UINT16, false));
            // Any CommType other than NABTO_JSON or SERIAL falls through to the "Invalid CommType"
            // text. It is returned like a request string, not thrown, so callers must compare
            // against it.
            if (commType == CommType.NABTO_JSON)
            {
                return this.CreateJsonRequestString((int)CurrentCmdEnum.CNUM_APPLY_RUN_TIME_TRIPS, "ApplyRunTimeTrips", cmdParams, rParams);
            }
            else if (commType == CommType.SERIAL)
            {
                // The serial form is the command number, a comma, the delta and a newline, so -25
                // ends the line as ",-25\n".
                return this.CreateSerialRequestString((int)CurrentCmdEnum.CNUM_APPLY_RUN_TIME_TRIPS, cmdParams);
            }
            return "Invalid CommType";
        }
        /// <summary>
        /// Sends eight values in a fixed order: the voltages for sensors 0 to 3, then the four trip
        /// values. The serial form is therefore the command number followed by eight
        /// comma-separated numbers. No return fields are requested.
        /// </summary>
        public string ApplySensorVoltsandTrips(CommType commType, UInt16 Sensor0Volts, UInt16 Sensor1Volts, UInt16 Sensor2Volts, UInt16 Sensor3Volts, UInt16 Sensor0Trip, UInt16 Sensor1Trip, UInt16 Sensor2Trip, UInt16 Sensor3Trip)
        {
            List<NabtoCmdParam> cmdParams = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParams = new List<NabtoCmdParam>();
            cmdParams.Add(new NabtoCmdParam("Sensor0Volts", Sensor0Volts.ToString(), CmdParamTypes.UINT16, false));
            cmdParams.Add(new NabtoCmdParam("Sensor1Volts", Sensor1Volts.ToString(), CmdParamTypes.UINT16, false));
            cmdParams.Add(new NabtoCmdParam("Sensor2Volts", Sensor2Volts.ToString(), CmdParamTypes.UINT16, false));
            cmdParams.Add(new NabtoCmdParam("Sensor3Volts", Sensor3Volts.ToString(), CmdParamTypes.UINT16, false));
            cmdParams.Add(new NabtoCmdParam("Sensor0Trip", Sensor0Trip.ToString(), CmdParamTypes.UINT16, false));
            cmdParams.Add(new NabtoCmdParam("Sensor1Trip", Sensor1Trip.ToString(), CmdParamTypes.UINT16, false));
            cmdParams.Add(new NabtoCmdParam("Sensor2Trip", Sensor2Trip.ToString(), CmdParamTypes.UINT16, false));
            cmdParams.Add(new NabtoCmdParam("Sensor3Trip", Sensor3Trip.ToString(), CmdParamTypes.UINT16, false));
            if (commType == CommType.NABTO_JSON)
            {
                return this.CreateJsonRequestString((int)CurrentCmdEnum.CNUM_APPLY_SENSOR_VOLTAGES_AND_TRIP_POINTS, "ApplySensorVoltsandTrips", cmdParams, rParams);
            }
            else if (commType == CommType.SERIAL)
            {
                return this.CreateSerialRequestString((int)CurrentCmdEnum.CNUM_APPLY_SENSOR_VOLTAGES_AND_TRIP_POINTS, cmdParams);
            }
            return "Invalid CommType";
        }
        /// <summary>
        /// Builds the same parameter and return lists as ApplyRunTimeTrips; only the command number
        /// differs.
        /// </summary>
        public string ApplyTripDelta(CommType commType, Int16 TripPointDelta)
        {
            List<NabtoCmdParam> cmdParams = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParams = new List<NabtoCmdParam>();
            cmdParams.Add(new NabtoCmdParam("TripPointDelta", TripPointDelta.ToString(), CmdParamTypes.INT16, false));
            rParams.Add(new NabtoCmdParam("Sensor0AbsTrip", CmdParamTypes.UINT16, false));
            rParams.Add(new NabtoCmdParam("Sensor1AbsTrip", CmdParamTypes.UINT16, false));
            rParams.Add(new NabtoCmdParam("Sensor2AbsTrip", CmdParamTypes.UINT16, false));
            rParams.Add(new NabtoCmdParam("Sensor3AbsTrip", CmdParamTypes.UINT16, false));
            if (commType == CommType.NABTO_JSON)
            {
                return this.CreateJsonRequestString((int)CurrentCmdEnum.CNUM_APPLY_TRIP_DELTA, "ApplyTripDelta", cmdParams, rParams);
            }
            else if (commType == CommType.SERIAL)
            {
                return this.CreateSerialRequestString((int)CurrentCmdEnum.CNUM_APPLY_TRIP_DELTA, cmdParams);
            }
            return "Invalid CommType";
        }
        /// <summary>
        /// Requests four numeric return fields, without the ProductName that the BaseCmds version
        /// also asks for. It has no outgoing parameters, so the serial form is just the command
        /// number and a newline.
        /// </summary>
        public string GetBoardInfo(CommType commType)
        {
            List<NabtoCmdParam> cmdParams = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParams = new List<NabtoCmdParam>();
            rParams.Add(new NabtoCmdParam("BoardType", CmdParamTypes.UINT16, false));
            rParams.Add(new NabtoCmdParam("BoardRev", CmdParamTypes.UINT16, false));
            rParams.Add(new NabtoCmdParam("BoardFWVersion", CmdParamTypes.UINT16, false));
            rParams.Add(new NabtoCmdParam("BoardSN", CmdParamTypes.UINT16, false));
            if (commType == CommType.NABTO_JSON)
            {
                return this.CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_BOARD_INFORMATION, "GetBoardInfo", cmdParams, rParams);
            }
            else if (commType == CommType.SERIAL)
            {
                return this.CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_BOARD_INFORMATION, cmdParams);
            }
            return "Invalid CommType";
        }
        /// <summary>
        /// Expects one return field, typed UINT32 where the other getters use UINT16.
        /// </summary>
        public string GetCBusMaxFreq(CommType commType)
        {
            List<NabtoCmdParam> cmdParams = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParams = new List<NabtoCmdParam>();
            rParams.Add(new NabtoCmdParam("CBusMaxFrequency", CmdParamTypes.UINT32, false));
            if (commType == CommType.NABTO_JSON)
            {
                return this.CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_CENTRAL_BUS_MAX_FREQ, "GetCBusMaxFreq", cmdParams, rParams);
            }
            else if (commType == CommType.SERIAL)
            {
                return this.CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_CENTRAL_BUS_MAX_FREQ, cmdParams);
            }
            return "Invalid CommType";
        }
        /// <summary>
        /// Has no outgoing parameters; the JSON request lists the single return field CBusMinAckDel
        /// as UINT16.
        /// </summary>
        public string GetCBusMinAckDelay(CommType commType)
        {
            List<NabtoCmdParam> cmdParams = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParams = new List<NabtoCmdParam>();
            rParams.Add(new NabtoCmdParam("CBusMinAckDel", CmdParamTypes.UINT16, false));
            if (commType == CommType.NABTO_JSON)
            {
                return this.CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_CBUS_MIN_ACK_DELAY, "GetCBusMinAckDelay", cmdParams, rParams);
            }
            else if (commType == CommType.SERIAL)
            {
                return this.CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_CBUS_MIN_ACK_DELAY, cmdParams);
            }
            return "Invalid CommType";
        }
        /// <summary>
        /// Has no outgoing parameters; the only return field is CBusVersion as UINT16.
        /// </summary>
        public string GetCBusVer(CommType commType)
        {
            List<NabtoCmdParam> cmdParams = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParams = new List<NabtoCmdParam>();
            rParams.Add(new NabtoCmdParam("CBusVersion", CmdParamTypes.UINT16, false));
            if (commType == CommType.NABTO_JSON)
            {
                return this.CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_CENTRAL_BUS_VERSION, "GetCBusVer", cmdParams, rParams);
            }
            else if (commType == CommType.SERIAL)
            {
                return this.CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_CENTRAL_BUS_VERSION, cmdParams);
            }
            return "Invalid CommType";
        }
        /// <summary>
        /// Lists twelve UINT16 return fields grouped by sensor: current, volt and power for sensor
        /// 0 first and for sensor 3 last.
        /// </summary>
        public string GetDetailedStatus(CommType commType)
        {
            List<NabtoCmdParam> cmdParams = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParams = new List<NabtoCmdParam>();
            rParams.Add(new NabtoCmdParam("Sensor0Current", CmdParamTypes.UINT16, false));
            rParams.Add(new NabtoCmdParam("Sensor0Volt", CmdParamTypes.UINT16, false));
            rParams.Add(new NabtoCmdParam("Sensor0Power", CmdParamTypes.UINT16, false));
            rParams.Add(new NabtoCmdParam("Sensor1Current", CmdParamTypes.UINT16, false));
            rParams.Add(new NabtoCmdParam("Sensor1Volt", CmdParamTypes.UINT16, false));
            rParams.Add(new NabtoCmdParam("Sensor1Power", CmdParamTypes.UINT16, false));
            rParams.Add(new NabtoCmdParam("Sensor2Current", CmdParamTypes.UINT16, false));
            rParams.Add(new NabtoCmdParam("Sensor2Volt", CmdParamTypes.UINT16, false));
            rParams.Add(new NabtoCmdParam("Sensor2Power", CmdParamTypes.UINT16, false));
            rParams.Add(new NabtoCmdParam("Sensor3Current", CmdParamTypes.UINT16, false));
            rParams.Add(new NabtoCmdParam("Sensor3Volt", CmdParamTypes.UINT16, false));
            rParams.Add(new NabtoCmdParam("Sensor3Power", CmdParamTypes.UINT16, false));
            if (commType == CommType.NABTO_JSON)
            {
                return this.CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_DETAILED_STATUS, "GetDetailedStatus", cmdParams, rParams);
            }
            else if (commType == CommType.SERIAL)
            {
                return this.CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_DETAILED_STATUS, cmdParams);
            }
            return "Invalid CommType";
        }
        /// <summary>
        /// The return fields follow the order in which GetStatusResp reads its string list: index 0
        /// CurrentCmd, 1 to 5 the sensor bytes, 6 LastEfflux. Reordering them here means changing
        /// the positional constructor too.
        /// </summary>
        public string GetStatus(CommType commType)
        {
            List<NabtoCmdParam> cmdParams = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParams = new List<NabtoCmdParam>();
            rParams.Add(new NabtoCmdParam("CurrentCmd", CmdParamTypes.UINT32, false));
            // The five sensor bytes are UINT8 values whose low four bits GetStatusResp splits into
            // per-sensor flags.
            rParams.Add(new NabtoCmdParam("SensorsCovered", CmdParamTypes.UINT8, false));
            rParams.Add(new NabtoCmdParam("SensorsOpen", CmdParamTypes.UINT8, false));
            rParams.Add(new NabtoCmdParam("SensorsShorted", CmdParamTypes.UINT8, false));
            rParams.Add(new NabtoCmdParam("SensorsLearned", CmdParamTypes.UINT8, false));
            rParams.Add(new NabtoCmdParam("SensorsEnabled", CmdParamTypes.UINT8, false));
            // LastEfflux is UINT32 like CurrentCmd, and both decode to uint in GetStatusResp.
            rParams.Add(new NabtoCmdParam("LastEfflux", CmdParamTypes.UINT32, false));
            if (commType == CommType.NABTO_JSON)
            {
                return this.CreateJsonRequestString((int)CurrentCmdEnum.CNUM_GET_STATUS, "GetStatus", cmdParams, rParams);
            }
            else if (commType == CommType.SERIAL)
            {
                return this.CreateSerialRequestString((int)CurrentCmdEnum.CNUM_GET_STATUS, cmdParams);
            }
            return "Invalid CommType";
        }
        public string StartTiming(CommType commType, sensorAlgoNumEnum sensorAlgoNum)
        {
            List<NabtoCmdParam> cmdParams = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParams = new List<NabtoCmdParam>();
            // The enum is cast to int before ToString, so the number goes out, not the member
            // name.
            cmdParams.Add(new NabtoCmdParam("sensorAlgoNum", ((int)sensorAlgoNum).ToString(), CmdParamTypes.UINT8, false));
            if (commType == CommType.NABTO_JSON)
            {
                return this.CreateJsonRequestString((int)CurrentCmdEnum.CNUM_START_TIMING, "StartTiming", cmdParams, rParams);
            }
            else if (commType == CommType.SERIAL)
            {
                return this.CreateSerialRequestString((int)CurrentCmdEnum.CNUM_START_TIMING, cmdParams);
            }
            return "Invalid CommType";
        }
        /// <summary>
        /// Sends PowerLevel as unsigned decimal text and requests no return fields.
        /// </summary>
        public string TrainTubeSensors(CommType commType, UInt16 PowerLevel)
        {
            List<NabtoCmdParam> cmdParams = new List<NabtoCmdParam>();
            List<NabtoCmdParam> rParams = new List<NabtoCmdParam>();
            cmdParams.Add(new NabtoCmdParam("PowerLevel", PowerLevel.ToString(), CmdParamTypes.UINT16, false));
            if (commType == CommType.NABTO_JSON)
            {
                return this.CreateJsonRequestString((int)CurrentCmdEnum.CNUM_TRAIN_TUBE_SENSORS, "TrainTubeSensors", cmdParams, rParams);
            }
            else if (commType == CommType.SERIAL)
            {
                return this.CreateSerialRequestString((int)CurrentCmdEnum.CNUM_TRAIN_TUBE_SENSORS, cmdParams);
            }
            return "Invalid CommType";
        }
    }
}
