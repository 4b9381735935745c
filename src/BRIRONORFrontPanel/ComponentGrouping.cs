namespace CmdSetApi.BRIRONORFrontPanel
{
    /// The primary communication method (just used by grouping client)
    public enum CommType
    {
        /// <summary>NABTO remote communication</summary>
        NABTO = 0,
        /// <summary>Serial port communication</summary>
        SERIAL = 1,
    }

    /// Position of the local cover switch
    public enum LocalButtonPressEnum
    {
        /// <summary>Open</summary>
        OPEN = 0,
        /// <summary>Close</summary>
        CLOSE = 1,
    }

    /// Load actuation value; its numbers come from the device
    public enum LoadActuationValueEnum
    {
    }
}
