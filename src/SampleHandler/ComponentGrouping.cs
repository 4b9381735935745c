namespace CmdSetApi.SampleHandler
{
    /// The primary communication method (just used by grouping client)
    public enum CommType
    {
        /// <summary>NABTO remote communication</summary>
        NABTO = 0,
        /// <summary>Serial port communication</summary>
        SERIAL = 1,
    }
    /// Indicates the qualifier for the status bits of the rotate brushless DC motors in the Sample PCB.
    public enum StatRotateBFEnum
    {
        /// <summary>Axis motion error has occurred. Axes turn off when they report this error.</summary>
        AXIS_ERROR = 0,
        /// <summary>Axis has not homed correctly</summary>
        HOMING_ERROR = 1,
        /// <summary>Is axis installed? This is false on startup for all axes except the tray axis. This one is always installed.Code must set this bit to true to enable an axis; set it to false to disable the axis.Setting this false will not move the axis to home.On the Pallet PCB, this state is actual state of the proximity sensor. Code should wrap the Get_* calls for all pallet sensors with what it expects the state of the sensor to violate IS_INSTALLED.</summary>
        IS_INSTALLED = 2,
        /// <summary>Valid only when DUET is used</summary>
        IS_MOTORIZED = 3,
        /// <summary>Axis is producing motion.</summary>
        IS_MOVING = 5,
        /// <summary>The Sample axes cannot do anything but rotate. This means they have a home switch. If zero, they have a proximity sensor for homing.</summary>
        HAS_HOMED = 6,
        /// <summary>Axis is at it's home position.</summary>
        IN_HOME_POSITION = 7,
    }
    /// Indicates the qualifier for the status bits of the vertical (up and down) BLDC motors
    public enum StatTransBFEnum
    {
        /// <summary>Axis motion error has occurred. Axes turn off when they report this error.</summary>
        AXIS_ERROR = 0,
        /// <summary>Axis has not homed correctly</summary>
        HOMING_ERROR = 1,
        /// <summary>Is axis installed? This is false on startup for all axes except the tray axis. This one is always installed.Code must set this bit to true to enable an axis; set it to false to disable the axis.Setting this false will not move the axis to home.On the Pallet PCB, this state is actual state of the proximity sensor. Code should wrap the Get_* calls for all pallet sensors with what it expects the state of the sensor to violate IS_INSTALLED.</summary>
        IS_INSTALLED = 2,
        /// <summary>Valid only when DUET is used</summary>
        IS_MOTORIZED = 3,
        /// <summary>Axis is producing motion.</summary>
        IS_MOVING = 5,
        /// <summary>The Sample axes cannot do anything but rotate. This means they have a home switch. If zero, they have a proximity sensor for homing.</summary>
        HAS_HOMED = 6,
        /// <summary>Axis is at it's home position.</summary>
        IN_HOME_POSITION = 7,
    }
    /// Indicates the qualifier for the pre-heat
    public enum StatusBitsBFEnum
    {
        /// <summary>Indicates whether preheater is installed and can be enabled by a write</summary>
        PREHEATINSTALLED = 0,
    }
    /// Indicates the qualifier for the selected axis
    public enum TargetAxisEnum
    {
        /// <summary>INDEXER</summary>
        TARGETAXIS_TRAY = 0,
        /// <summary>Pre-heat</summary>
        TARGETAXIS_HEAT = 1,
        /// <summary>Elevate</summary>
        TARGETAXIS_ELEVATE = 2,
        /// <summary>Indexer has 3 axes</summary>
        TARGETAXIS_ROTATE = 3,
    }
}
