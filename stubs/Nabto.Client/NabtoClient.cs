// Replacement for the Nabto client library, which no package registry serves. It keeps only the
// members NabtoComm calls. Devices are found through the NABTO_LOCAL_DEVICES setting
// ("<deviceId>=<host>:<port>;..."), and each RPC call is one line over TCP to that address.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Nabto.Client
{
    public class NabtoClient : IDisposable
    {
        /// <summary>
        /// The IDs of the devices that NABTO_LOCAL_DEVICES lists, read at each call.
        /// </summary>
        public string[] GetLocalDevices()
        {
            return new List<string>(ListedDevices().Keys).ToArray();
        }

        public Session CreateGuestSession()
        {
            return new Session();
        }

        public Task<Session> CreateGuestSessionAsync()
        {
            return Task.FromResult(new Session());
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Device ID to "host:port", from NABTO_LOCAL_DEVICES.
        /// </summary>
        internal static Dictionary<string, string> ListedDevices()
        {
            var devices = new Dictionary<string, string>();
            string setting = Environment.GetEnvironmentVariable("NABTO_LOCAL_DEVICES") ?? "";
            foreach (string entry in setting.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                string[] idAndAddress = entry.Split('=', 2);
                if (idAndAddress.Length == 2)
                {
                    devices[idAndAddress[0]] = idAndAddress[1];
                }
            }
            return devices;
        }
    }
}
