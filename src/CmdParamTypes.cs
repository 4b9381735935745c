/*
 * Lists the data types a command parameter can have, numbered from zero.
 */
namespace CmdSetApi
{
    public enum CmdParamTypes
    {
        UINT8 = 0,
        UINT16 = 1,
        UINT32 = 2,
        INT8 = 3,
        INT16 = 4,
        INT32 = 5,
        ARRAY_UINT8 = 6,
    }
}
