namespace CmdSetApi.RubyMasterDaughterBoard
{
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

    /// PID loop selected by SetPID; its numbers come from the device
    public enum PIDSelectionEnum
    {
    }
}
