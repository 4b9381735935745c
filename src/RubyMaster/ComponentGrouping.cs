namespace CmdSetApi.RubyMaster
{
    /// The primary communication method (just used by grouping client)
    public enum CommType
    {
        /// <summary>NABTO remote communication</summary>
        NABTO = 0,
        /// <summary>Serial port communication</summary>
        SERIAL = 1,
    }

    /// Global parameter selector; its numbers come from the device
    public enum ParamEnumEnum
    {
    }

    /// Tool type; its numbers come from the device
    public enum ToolTypeEnum
    {
    }
}
