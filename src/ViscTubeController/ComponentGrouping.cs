namespace CmdSetApi.ViscTubeController
{
    /// The primary communication method (just used by grouping client)
    public enum CommType
    {
        /// <summary>NABTO remote communication</summary>
        NABTO = 0,
        /// <summary>Serial port communication</summary>
        SERIAL = 1,
        /// <summary>The driver's name for NABTO</summary>
        NABTO_JSON = NABTO,
    }

    /// <summary>
    /// Tube controller command numbers fall in two blocks. The board and bus queries use 0 to 5,
    /// and the timing and sensor commands start at 16384. Declaration order does not follow number
    /// order: GET_DETAILED_STATUS is 5 but is declared before GET_STATUS at 4.
    /// </summary>
    public enum CurrentCmdEnum
    {
        /// <summary>Returns all I2c slave address of any boards found at start up.</summary>
        CNUM_GET_BOARD_INFORMATION = 0,
        /// <summary>Returns the system configured dataBus version  number for the centralDataBus.</summary>
        CNUM_GET_CENTRAL_BUS_VERSION = 1,
        /// <summary>Returns the max frequency the central databus can operate.</summary>
        CNUM_GET_CENTRAL_BUS_MAX_FREQ = 2,
        /// <summary>
        /// This is 3, the last of the central bus queries. It comes before GET_STATUS at 4 and
        /// GET_DETAILED_STATUS at 5.
        /// </summary>
        CNUM_GET_CBUS_MIN_ACK_DELAY = 3,
        /// <summary>
        /// This is 16384, the first number in the timing and sensor block. The other commands in
        /// that block follow it in order up to 16388.
        /// </summary>
        CNUM_START_TIMING = 16384,
        /// <summary>This trains the sensors according to the relative difference between open and covered.</summary>
        CNUM_TRAIN_TUBE_SENSORS = 16385,
        /// <summary>
        /// This is 5, one above GET_STATUS, although it is declared ahead of it.
        /// </summary>
        CNUM_GET_DETAILED_STATUS = 5,
        /// <summary>Returns device status word of the tube controller.</summary>
        CNUM_GET_STATUS = 4,
        /// <summary>This routine sets teh ADCs to cover and open trip point values according to the sensor stateLook-up tablethis command will return SEN_SHORT or SEN_OPENif the voltages are out of bound when attemping to get the voltagesthis command will return resetting to the desired states if out of bounds.Currently only returns EARMS or RELAY ERROR only states allowed are SENSOR_OPEN, SEN_COVERED</summary>
        CNUM_APPLY_SENSOR_VOLTAGES_AND_TRIP_POINTS = 16386,
        /// <summary>
        /// This is 16387, between APPLY_SENSOR_VOLTAGES_AND_TRIP_POINTS at 16386 and
        /// APPLY_RUN_TIME_TRIPS at 16388.
        /// </summary>
        CNUM_APPLY_TRIP_DELTA = 16387,
        /// <summary>Starts running timed command stuff.</summary>
        CNUM_APPLY_RUN_TIME_TRIPS = 16388,
    }
    /// Indicates the qualifier for the errorWord register
    public enum ErrorWordBFEnum
    {
        /// <summary>An eeprom error has been detected, Most likelt generator by EEPRomemmorayManager::loadMemory(void)</summary>
        EEPROM_CRC = 0,
        /// <summary>General eeprom read write error.</summary>
        EEPROM_RW = 1,
        /// <summary>Unsuccessful backaup of all memory amybe to internal eeprom.</summary>
        EEPROM_FULL = 2,
    }
    /// Identifies which sensors have ambient light covering them.
    public enum SensorsCoveredBFEnum
    {
        /// <summary>
        /// These are bit positions for sensors 0 to 3, and a mask is 1 &lt;&lt; n, so sensor 3 is
        /// 8. The same numbering is used in the Open, Shorted, Learned and Enabled sets, so one
        /// index selects the same sensor in every register.
        /// </summary>
        SEN_0_COV = 0,
        SEN_1_COV = 1,
        SEN_2_COV = 2,
        SEN_3_COV = 3,
    }
    /// Enables disables sensors comparitor output from affecting the Relay outputs.
    public enum SensorsEnabledBFEnum
    {
        /// <summary>the state of sensor0</summary>
        SEN_0_ENA = 0,
        /// <summary>the state of sensor1</summary>
        SEN_1_ENA = 1,
        /// <summary>the state of sensor2</summary>
        SEN_2_ENA = 2,
        /// <summary>the state of sensor3</summary>
        SEN_3_ENA = 3,
    }
    /// SensorsLearned, used between last teetch run and current one
    public enum SensorsLearnedBFEnum
    {
        /// <summary>
        /// Sensor n maps to bit n, as in the other sensor sets, and the mask for sensor 2 is 4.
        /// </summary>
        SEN_0_LEARN = 0,
        SEN_1_LEARN = 1,
        SEN_2_LEARN = 2,
        SEN_3_LEARN = 3,
    }
    /// Indicates which sensors are open circuit.
    public enum SensorsOpenBFEnum
    {
        /// <summary>
        /// Bit n is set for an open-circuit sensor n. With the Shorted set using the same
        /// positions, a mask of 0x0F covers all four sensors.
        /// </summary>
        SEN_0_OPEN = 0,
        SEN_1_OPEN = 1,
        SEN_2_OPEN = 2,
        SEN_3_OPEN = 3,
    }
    /// Indicates which sensor are shorted circuit.
    public enum SensorsShortedBFEnum
    {
        /// <summary>
        /// These use the same bit positions as the Open set, so sensor 1 is mask 2 in both
        /// registers.
        /// </summary>
        SEN_0_SHORT = 0,
        SEN_1_SHORT = 1,
        SEN_2_SHORT = 2,
        SEN_3_SHORT = 3,
    }
    /// Indicates the qualifier for the sensorAlgoNum register
    public enum sensorAlgoNumEnum
    {
        /// <summary>-----------sensor algorithm number settings---------</summary>
        /// <value>sensor state is read from board using threshold bias only.</value>
        SENSORALGONUM_THRESHOLD = 0,
    }
}
