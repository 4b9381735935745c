namespace CmdSetApi.RubyServo
{
    /// The primary communication method (just used by grouping client)
    public enum CommType
    {
        /// <summary>NABTO remote communication</summary>
        NABTO = 0,
        /// <summary>Serial port communication</summary>
        SERIAL = 1,
    }

    /// Stage axis; its numbers come from the device
    public enum StageTargetEnum
    {
    }

    /// Direction of motion; its numbers come from the device
    public enum DirectionEnum
    {
    }

    /// Temperature control target; its numbers come from the device
    public enum TempTargetEnum
    {
    }

    /// DAC channel; its numbers come from the device
    public enum DAC_CHEnum
    {
    }

    /// TCB mode; its numbers come from the device
    public enum newTcbModeEnum
    {
    }

    /// Z axis control type; its numbers come from the device
    public enum ControlTypeEnum
    {
    }
}
