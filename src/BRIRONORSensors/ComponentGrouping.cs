namespace CmdSetApi.BRIRONORSensors
{
    /// The primary communication method (just used by grouping client)
    public enum CommType
    {
        /// <summary>NABTO remote communication</summary>
        NABTO = 0,
        /// <summary>Serial port communication</summary>
        SERIAL = 1,
    }

    /// Debug output sent by EnableDebugOut (command 1002), numbered as BRIRONOR.DebugOutputEnum
    public enum DebugOutputEnum
    {
        DEBUGOUTPUT_SYSVIEW = 0,
        DEBUGOUTPUT_PRINTF = 1,
        DEBUGOUTPUT_RTT = 2,
        DEBUGOUTPUT_SDCARD = 3,
        DEBUGOUTPUT_BUFFER = 4,
    }

    /// Debug level sent by EnableDebugOut (command 1002), numbered as BRIRONOR.DebugLevelEnum
    public enum DebugLevelEnum
    {
        DEBUGLEVEL_NONE = 0,
        DEBUGLEVEL_DEBUG = 4,
        DEBUGLEVEL_WARNING = 3,
        DEBUGLEVEL_ERROR = 2,
        DEBUGLEVEL_FAULT = 1,
    }

    /// Sensor selected by SetSensorScaling; its numbers come from the device
    public enum SensorEnum
    {
    }
}
