/*
 * Pairs a sent command request with its returned response.
 */
namespace CmdSetApi
{
    public class DeviceGenericCmdResp
    {
        public NabtoCmdRequest request { get; set; }
        public NabtoCmdResponse response { get; set; }
    }
}
