/*
 * Holds a command's outcome. It starts as unsuccessful, with ResponseStatus -777 and an empty
 * ErrorCode, until a caller fills it.
 */
namespace CmdSetApi {
    public class CmdResponse {
        public CmdResponse() {
            NabtoSuccess = false;

            ResponseStatus = -777;
            ErrorCode = "";
        }

        public bool NabtoSuccess { get; set; }
        public int ResponseStatus { get; set; }
        public string ErrorCode { get; set; }
    }
}
