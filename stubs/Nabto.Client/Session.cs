// Replacement for the Nabto client library, which no package registry serves: a session sends each
// RPC URL as one line over TCP to the device's listed address and reads one line back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Nabto.Client
{
    public class Session : IDisposable
    {
        readonly Dictionary<string, string> m_interfaces = new Dictionary<string, string>();

        /// <summary>
        /// Keeps the RPC interface text for that device in this session.
        /// </summary>
        public void RpcSetInterface(string deviceId, string interfaceXml)
        {
            m_interfaces[deviceId] = interfaceXml;
        }

        /// <summary>
        /// Sends "nabto://<id>/<query>?<args>" to the device and returns its reply line; throws when
        /// the device is not listed, cannot be reached or closes without answering.
        /// </summary>
        public string RpcInvoke(string url)
        {
            const string scheme = "nabto://";
            if (!url.StartsWith(scheme))
            {
                throw new ArgumentException("Not a nabto URL: " + url);
            }
            int idEnd = url.IndexOf('/', scheme.Length);
            string deviceId = idEnd < 0 ? url.Substring(scheme.Length) : url.Substring(scheme.Length, idEnd - scheme.Length);

            string address;
            if (!NabtoClient.ListedDevices().TryGetValue(deviceId, out address))
            {
                throw new InvalidOperationException("Device not found: " + deviceId);
            }
            int colon = address.LastIndexOf(':');

            using (var client = new TcpClient(address.Substring(0, colon), int.Parse(address.Substring(colon + 1))))
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                byte[] request = Encoding.UTF8.GetBytes(url + "\n");
                stream.Write(request, 0, request.Length);
                string reply = reader.ReadLine();
                if (reply == null)
                {
                    throw new IOException("Device closed without answering: " + deviceId);
                }
                return reply;
            }
        }

        /// <summary>
        /// RpcInvoke without blocking; a failure ends the task quietly, as no caller reads a reply.
        /// </summary>
        public Task RpcInvokeAsync(string url)
        {
            return Task.Run(() =>
            {
                try
                {
                    RpcInvoke(url);
                }
                catch (Exception)
                {
                }
            });
        }

        public void Dispose()
        {
        }
    }
}
