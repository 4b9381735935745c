namespace CmdSetApi.BRIRONOR
{
    /// <summary>
    /// Boot kinds reported by the instrument; the numeric values are part of the device protocol
    /// and must not be renumbered.
    /// </summary>
    public enum BootTypeEnum
    {
        BOOTTYPE_NORMAL = 0,
        BOOTTYPE_LOADCORRUPT = 1,
        BOOTTYPE_APP = 2,
        BOOTTYPE_WARM = 3,
        BOOTTYPE_USB = 4,
        BOOTTYPE_LOADCBUS = 5,
    }

    /// <summary>
    /// CRC check state; only the two listed values are defined here.
    /// </summary>
    public enum CRCResultEnum
    {
        CRCRESULT_INPROGRESS = 0,
        CRCRESULT_COMPLETE = 1,

    }

    /// <summary>
    /// Selects the request format: NABTO builds a JSON fragment, SERIAL builds a comma-separated
    /// text line.
    /// </summary>
    public enum CommType
    {
        NABTO = 0,
        SERIAL = 1,
    }

    /// <summary>
    /// Status of a device reply; only OK is treated as success.
    /// </summary>
    public enum ResponseStatusEnum
    {
        OK = 1,
    }

    /// <summary>
    /// Command numbers must stay equal to the literal numbers passed in BRIRONORNabtoDriver, since the
    /// driver does not read this enum.
    /// </summary>
    public enum CurrentCmdEnum
    {
        CNUM_APPLY_LOAD = 15,
        CNUM_ENABLEDEBUGOUT = 1002,
        CNUM_FORCE_PROPER_CURRENT_CMD = 1000,
        CNUM_GET_DEFLECTION_SCALING = 9,
        CNUM_GET_LEGACY_DEFLECTION_SCALING = 11,
        CNUM_GET_LEGACY_LOAD_SCALING = 12,
        CNUM_GET_LEGACY_STATUS = 8,
        CNUM_GET_LEGACY_TEMP_SCALING = 13,
        CNUM_GET_LOAD_SCALING = 10,
        CNUM_GET_RAW_READINGS = 14,
        CNUM_GET_STATUS = 4,
        CNUM_GET_TARGET_TEMP = 22,
        CNUM_GET_TARGET_TEMP_LEGACY = 23,
        CNUM_SAVEPID = 1001,
        CNUM_SET_BATH_TEMP = 20,
        CNUM_SET_BATH_TEMP_LEGACY = 21,
        CNUM_SET_DEFLECTION_REFERENCE = 5,
        CNUM_SET_EXCITATION_FREQUENCY = 6,
        CNUM_SET_LEGACY_REPORT_STREAMING = 17,
        CNUM_SET_SENSOR_SCALING = 7,
        CNUM_SET_TEMPERATURE_CONTROL_MODE = 18,
    }

    /// <summary>
    /// Values are sent as integers over the wire, so the numbering, not the declaration order, is
    /// what counts.
    /// </summary>
    public enum DebugLevelEnum
    {
        DEBUGLEVEL_NONE = 0,
        DEBUGLEVEL_DEBUG = 4,
        DEBUGLEVEL_WARNING = 3,
        DEBUGLEVEL_ERROR = 2,
        DEBUGLEVEL_FAULT = 1,
    }

    /// <summary>
    /// Sent cast to int as a UINT8 parameter by EnableDebugOut.
    /// </summary>
    public enum DebugOutputEnum
    {
        DEBUGOUTPUT_SYSVIEW = 0,
        DEBUGOUTPUT_PRINTF = 1,
        DEBUGOUTPUT_RTT = 2,
        DEBUGOUTPUT_SDCARD = 3,
        DEBUGOUTPUT_BUFFER = 4,
    }

    /// <summary>
    /// Values are bit positions within the ErrorBits byte, matching the shifts used when the status
    /// reply is read.
    /// </summary>
    public enum ErrorBitsBFEnum
    {
        FLASHFAIL = 0,
        SENSORMIA = 1,
        FRONTPANELMIA = 2,
        PIDFAIL = 3,
    }

    /// <summary>
    /// Load type sent by ApplyLoad; its numbers come from the device.
    /// </summary>
    public enum LoadTypeEnum
    {
    }

    /// <summary>
    /// Streaming choice sent by SetLegacyReportStreaming; its numbers come from the device.
    /// </summary>
    public enum LegacyStreamEnum
    {
    }

    /// <summary>
    /// Sensor selected by SetSensorScaling; its numbers come from the device.
    /// </summary>
    public enum SensorEnum
    {
    }
}
