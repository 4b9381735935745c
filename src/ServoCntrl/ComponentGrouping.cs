namespace CmdSetApi.ServoCntrl
{
    /// Control mode for the servo (just used by group client)
    public enum CntrlModeEnum
    {
        /// <summary>PID control on the rate of the actuator stimulus</summary>
        CNTRLMODE_RATE = 0,
        /// <summary>PID control on the process variable</summary>
        CNTRLMODE_SET_POINT = 1,
    }
    /// The primary communication method (just used by grouping client)
    public enum CommType
    {
        /// <summary>NABTO remote communication</summary>
        NABTO = 0,
        /// <summary>Serial port communication</summary>
        SERIAL = 1,
        /// <summary>The driver's name for NABTO</summary>
        JSON = NABTO,
    }
    /// Status of a device reply
    public enum CBusStatusCode
    {
        /// <summary>The command succeeded</summary>
        CBUS_STATUS_SUCCESS = 1,
    }

    /// <summary>
    /// Servo command numbers all lie in the block from 8192 to 8220, apart from the script engine's
    /// 1 to 39 and 1035 to 1039 and the tube controller's 0 to 5 and 16384 to 16388. Declaration
    /// order is alphabetical and does not follow number order. Keep each value fixed, because the
    /// device dispatches on the number and not on the name.
    /// </summary>
    public enum CurrentCmdEnum
    {
        /// <summary>Calculates the PID coefficents based on the processing time between intervals and/or the servo update rate. all coefficents are actuator stimulus based.</summary>
        CNUM_CALCULATE_PID_COEFFICENTS = 8207,
        /// <summary>
        /// This is 8208, between CALCULATE_PID_COEFFICENTS at 8207 and UPDATE_RAW_PID_SET_POINT at
        /// 8209. It sits in the raw set-point group and is not a friendly-unit call.
        /// </summary>
        CNUM_CHANGE_RAW_PID_SET_POINT = 8208,
        /// <summary>
        /// This is 8219 and pairs with SET_HAS_HOMED at 8220. Together they act on the HAS_HOMED
        /// bit at position 0 of StatusBitsBFEnum, and the NOT_HOMED error is bit 3 of
        /// ErrorBitsBFEnum.
        /// </summary>
        CNUM_CLEAR_HAS_HOMED = 8219,
        /// <summary>Can only be executed if current state is enabled. Sets the servo state to disabled (aplies control voltage/current of 0 to the motor driver).</summary>
        CNUM_DISABLE_ACTUATOR = 8193,
        /// <summary>Can only be executed if the current state is 'DISABLED'. Sets the servo state to Enabled (outputs PID through actuator interface).</summary>
        CNUM_ENABLE_ACTUATOR = 8194,
        /// <summary>Move the actuator towards it's HOME sensors until a measurable change is no longer detected. Then sets the actuator's position to the friendlied defined HOME_POSITION_FRIENDLY_UNITS. This will stop if the positive rotation sensors is triggered.</summary>
        CNUM_FIND_HOME = 8195,
        /// <summary>Forces the actuator to a direect assigned actuator stimulus value</summary>
        CNUM_FORCE_ACTUATOR_STIMULUS = 8206,
        /// <summary>Reports currrent PID values for Proportional, Intergral or Derivative PID values</summary>
        CNUM_GET_CURRENT_PID_STIMULUS = 8198,
        /// <summary>Returns the friendly dead band in system dependent units.</summary>
        CNUM_GET_DEADBAND = 8215,
        /// <summary>Returns the raw derivative coefficent of the servo</summary>
        CNUM_GET_D_GAIN = 8199,
        /// <summary>Returns the raw iintegral coefficent of the servo</summary>
        CNUM_GET_I_GAIN = 8200,
        /// <summary>Returns the number of actuators and feedback sensors.</summary>
        CNUM_GET_NUM_SERVOS = 8211,
        /// <summary>Returns the raw proportional coefficent of the servo</summary>
        CNUM_GET_P_GAIN = 8201,
        /// <summary>Returns the PID update rate of the servo in r/seconds.</summary>
        CNUM_GET_PID_UPDATE_RATE = 8216,
        /// <summary>Gets the string name of the specified active servo</summary>
        CNUM_GET_SERVO_NAME = 8212,
        /// <summary>Reports the status of the specified active servo</summary>
        CNUM_GET_SERVO_STATUS = 8192,
        /// <summary>Gets stability the related parameters for set point tracking</summary>
        CNUM_GET_STABILITY_PARAMETERS = 8218,
        /// <summary>Causes the servo to enter in an uncontrolled proprotional rate of process variable change.</summary>
        CNUM_RATE_CONTROL = 8196,
        /// <summary>Forces the PID to run once in an iteration. Should be called from the interrupt timer callback.</summary>
        CNUM_RUN_PID = 8213,
        /// <summary>Sets the bounds of the Actuator's control in system dependent units</summary>
        CNUM_SET_ACTUATOR_STIMULUS_BOUNDS = 8204,
        /// <summary>Sets die to the exponential input averaging to the percentage of new input value from 0.1% to 99.9%</summary>
        CNUM_SET_AVERAGE_WEIGHTING = 8202,
        /// <summary>Set the deadband of the actuator feed in friendly units</summary>
        CNUM_SET_DEADBAND = 8214,
        /// <summary>
        /// This is 8220, the highest servo number. A new servo command would take a number above
        /// it, unless a gap lower in the block is used.
        /// </summary>
        CNUM_SET_HAS_HOMED = 8220,
        /// <summary>Initialize the PID coefficents based on RAW values</summary>
        CNUM_SET_PID_COEFFICIENTS = 8205,
        /// <summary>Sets the number of PID control calls that PID run should wait to accept commands. the PID parameters are still in easched but better to use when convience of the controller is slow in updates</summary>
        CNUM_SET_PID_UPDATE_RATE = 8210,
        /// <summary>Puts servo in PID control. Servo will immediately send out DAC value to achieve the commanded friendly unit in also in use.</summary>
        CNUM_SET_POINT_CONTROL = 8197,
        /// <summary>Sets the PID's bounds of it's control over the system in friendly units. This will prevent the PID from running out of bounds if autocalc-istrue</summary>
        CNUM_SET_PROCESS_VARIABLE_BOUNDS = 8203,
        /// <summary>Sets parameters for set point tracking: S_SWAVG is the weight for the expoential weighted average of the pv for stability S_STBL, ST_TEND, ST_T_SD, ST_TSRD are all in TICKS.  S_STBL is the limit of deviation in pv from its exponential weighted avg over S_TSRD,   after which the current set point has become stable. S_STBL is in friendly view units.</summary>
        CNUM_SET_STABILITY_PARAMETERS = 8217,
        /// <summary>Updates the raw PID approach set point of the process variable. system shoul be on if rates are to progress</summary>
        CNUM_UPDATE_RAW_PID_SET_POINT = 8209,
    }
    /// Indicates the qualifier for the ErrorBits register
    public enum ErrorBitsBFEnum
    {
        /// <summary>Entering the homing function has failed due to some unknown problem reading the sensors</summary>
        HOME_ERROR = 0,
        /// <summary>There is something wrong with the motor controller at the moment.</summary>
        SENSOR_ERROR = 1,
        /// <summary>Having problems setting the dac hardware</summary>
        ACTUATOR_ERROR = 2,
        /// <summary>The system has not gone through the find homing sequence</summary>
        NOT_HOMED = 3,
    }
    /// PID mode
    public enum PidModeEnum
    {
        /// <summary>PID control on the rate of the actuator stimulus</summary>
        PIDMODE_RATE = 0,
        /// <summary>PID control on the process variable</summary>
        PIDMODE_SET_POINT = 1,
    }
    /// Indicates the qualifier for the Stability register field
    public enum StabilityEnum
    {
        /// <summary>Process variable is moving towards set point in a un stable manner</summary>
        STABILITY_UNSTABLE_INCREASING = 0,
        /// <summary>Process variable is moving away from set point in a un stable manner</summary>
        STABILITY_UNSTABLE_DECREASING = 1,
        /// <summary>Process variable is not moving either towards or away from set point in a un stable manner</summary>
        STABILITY_UNSTABLE_FLAT = 2,
        /// <summary>Process variable is at its set point and StablityTime has elapsed</summary>
        STABILITY_STABLE = 3,
    }
    /// Indicates the qualifier for the StatusBits register field
    public enum StatusBitsBFEnum
    {
        /// <summary>Gets set if system has found is zero position when homing is executed.</summary>
        HAS_HOMED = 0,
        /// <summary>Indicates if system interrupt and ticking control routine is being executed;  will not start updateing PID until homing is complete</summary>
        IS_CONTROLLING = 2,
        /// <summary>Actuator state is enabled or not</summary>
        IS_ACTUATOR_ENABLED = 1,
        /// <summary>Indicates servo is within its deadband limits, which are user settable</summary>
        IN_DEADBAND = 3,
    }
}
