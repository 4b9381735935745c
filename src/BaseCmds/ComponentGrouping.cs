namespace CmdSetApi.BaseCmds
{
    /// The primary communication method (just used by grouping client)
    public enum CommType
    {
        /// <summary>NABTO remote communication</summary>
        NABTO = 0,
        /// <summary>Serial port communication</summary>
        SERIAL = 1,
    }

    /// Command numbers of the base command set; each value is the number sent on the wire.
    public enum CmdTypes
    {
        /// <summary>Board serial number, manufacturer and product name</summary>
        GET_BOARD_INFO = 0,
        /// <summary>CBus version</summary>
        GET_CBUS_VERSION = 1,
        /// <summary>CBus maximum frequency</summary>
        GET_CBUS_MAX_FREQ = 2,
        /// <summary>CBus minimum acknowledge delay</summary>
        GET_CBUS_MIN_ACK_DELAY = 3,
        /// <summary>Resets the CPU with the given boot type</summary>
        RESET_CPU = 7,
    }

    /// Boot type sent with ResetCPU
    public enum BootTypeEnum
    {
        /// <summary>Normal Boot</summary>
        BOOTTYPE_NORMAL = 0,
        /// <summary>Idle Boot</summary>
        BOOTTYPE_IDLE = 1,
    }
}
