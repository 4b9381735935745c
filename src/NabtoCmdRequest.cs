/*
 * Defines the data shapes of JSON command messages, mapped with Newtonsoft.Json. A request carries
 * addresses, a command number and name, and two parameter lists. A response carries a status, an
 * error code and the returned parameters. A separate shape holds a device description reply. Each
 * parameter keeps its value as text, tagged with a CmdParamTypes value, and typed reply classes
 * parse that text later.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace CmdSetApi
{
    public class NabtoResp {
        public object request { get; set; }
        public NabtoDevice response { get; set; }
    }

    public class NabtoDevice {
        public string device_name { get; set; }
        public string device_type { get; set; }
        public string device_id { get; set; }
    }

    public class NabtoCmdRequest {
        public int sourceAddress { get; set; }
        public int finalAddress { get; set; }
        public int cmdNum { get; set; }
        public string cmdName { get; set; }
        /// <summary>
        /// The JSON keys are "params" and "rParams", not the C# names, so renaming these properties
        /// leaves the message format unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "params")]
        public List<NabtoCmdParam> parameters { get; set; }
        [JsonProperty(PropertyName = "rParams")]
        public List<NabtoCmdParam> rParameters { get; set; }
    }

    public class NabtoCmdParam {
        /// <summary>
        /// The defaults are an empty name and value, type UINT8, and not binary, so an object built
        /// without arguments never has null strings.
        /// </summary>
        public NabtoCmdParam() {
            Name = "";
            Value = "";
            Type = CmdParamTypes.UINT8;
            IsBinary = false;
        }

        public NabtoCmdParam(string name, string value, CmdParamTypes type, bool isBinary = false) {
            this.Name = name;
            this.Type = type;
            this.IsBinary = isBinary;
            this.Value = value;
        }

        public NabtoCmdParam(string name, CmdParamTypes type, bool isBinary = false) {
            this.Name = name;
            this.Value = "";
            this.Type = type;
            this.IsBinary = isBinary;
        }

        public string Name { get; set; }
        public string Value { get; set; }
        public CmdParamTypes Type { get; set; }
        public bool IsBinary { get; set; }
    }

    public class NabtoCmdResponse {
        public int responseStatus { get; set; }
        public string errorCode { get; set; }

        public List<NabtoCmdParam> responseParameters { get; set; }
    }
}
