using Nabto.Client;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CmdSetApi
{
    public class NabtoComm : IDisposable
    {
        NabtoClient m_client;
        List<NabtoDevice> m_devices;
        Session m_session;
        string m_rpcInterface;
        bool m_isPairing;
        bool m_isGettingLocalDevices;

        string DEVICE_INTERFACE_PATH;

        /// <summary>
        /// Status of a device reply; only VALID_RESPONSE is treated as success.
        /// </summary>
        public enum ResponseStatus
        {
            VALID_RESPONSE = 1,
        }

        /// <summary>
        /// Setup nabto to communicate devices.
        /// </summary>
        /// <param name="deviceInterfacePath">String format, rc interface path</param>
        public NabtoComm(string deviceInterfacePath)
        {
            DEVICE_INTERFACE_PATH = deviceInterfacePath;

            m_client = new NabtoClient();
            m_devices = new List<NabtoDevice>();

            // Read once; a missing or unreadable file makes the constructor throw.
            m_rpcInterface = File.ReadAllText(DEVICE_INTERFACE_PATH);

            m_session = m_client.CreateGuestSession();

            m_isPairing = false;
            m_isGettingLocalDevices = false;
        }

        public List<NabtoDevice> Devices
        {
            get { return m_devices; }
        }

        /// <summary>
        /// Number of devices connected through nabto.
        /// </summary>
        public int NumDevices
        {
            // Runs a fresh network scan on every read and counts every found ID, including those
            // skipped by the domain filter, so it can differ from Devices.Count.
            get { return m_client.GetLocalDevices().Length; }
        }

        /// <summary>
        /// If pairing is successful, this will be true.
        /// </summary>
        public bool IsPaired { get; set; }

        /// <summary>
        /// If paired, the target device id will be here
        /// </summary>
        public string PairedDeviceID { get; set; }

        /// <summary>
        /// Paired device name
        /// </summary>
        public string PairedDeviceName { get; set; }

        /// <summary>
        /// Pair with device that was specified.
        /// </summary>
        /// <param name="deviceID">Device ID</param>
        /// <param name="deviceName">Device Name</param>
        /// <returns>Success/fail</returns>
        public bool PairWithDevice(string deviceID, string deviceName)
        {
            // A call made while another pairing is in progress returns false at once instead of
            // waiting.
            if(!m_isPairing)
            {
                m_isPairing = true;

                try
                {
                    // Sets the interface on the shared session that SendCommand later reuses for
                    // the paired device.
                    m_session.RpcSetInterface(deviceID, m_rpcInterface);
                    m_session.RpcInvoke("nabto://" + deviceID + "/pair_with_device.json?name=guest");

                    PairedDeviceName = deviceName;
                    PairedDeviceID = deviceID;
                    IsPaired = true;
                    m_isPairing = false;

                    return true;
                }
                catch (Exception e)
                {
                    Console.WriteLine("PairWithDevice Error: " + e.Message);
                }
                finally
                {
                    m_isPairing = false;
                }
            }

            return false;
        }

        /// <summary>
        /// Scans and gets all local network devices from nabto.
        /// Devices no longer found are dropped from the list, and each supported device
        /// is queried through the rpc interface for its public device info.
        /// </summary>
        public List<NabtoDevice> GetLocalDevices()
        {
            // If a scan is already running, the current list is returned unchanged.
            if (!m_isGettingLocalDevices)
            {
                m_isGettingLocalDevices = true;

                try
                {
                    string[] foundDevices = m_client.GetLocalDevices();

                    // Iterates over a copy because removing from m_devices while enumerating it
                    // directly would throw InvalidOperationException.
                    foreach (NabtoDevice dev in m_devices.ToList())
                    {
                        if (!foundDevices.Contains(dev.device_id))
                        {
                            m_devices.Remove(dev);
                        }
                    }

                    foreach (string deviceID in foundDevices)
                    {
                        // Each device gets its own short-lived guest session, and its errors are
                        // caught per device, so one unreachable device does not stop the rest of
                        // the scan.
                        using (var session = m_client.CreateGuestSession())
                        {
                            try
                            {
                                // Only IDs containing one of these two domains are queried; other
                                // found devices are never added.
                                if (deviceID.Contains("appmyproduct.com") || deviceID.Contains("p2p.daldatec.com"))
                                {
                                    session.RpcSetInterface(deviceID, m_rpcInterface);
                                    string res = session.RpcInvoke("nabto://" + deviceID + "/get_public_device_info.json");
                                    NabtoResp r = Newtonsoft.Json.JsonConvert.DeserializeObject<NabtoResp>(res);

                                    // The scanned ID overwrites whatever the reply carried, so the
                                    // removal and duplicate checks always compare against the
                                    // exact string the scan returns.
                                    r.response.device_id = deviceID;

                                    bool found = false;
                                    foreach(NabtoDevice dev in m_devices)
                                    {
                                        if (dev.device_id == deviceID)
                                        {
                                            found = true;
                                        }
                                    }

                                    // Devices already listed are kept as they were; their info is
                                    // not refreshed on later scans.
                                    if(found == false)
                                        m_devices.Add(r.response);
                                }

                            }
                            catch (Exception e)
                            {
                                Console.WriteLine("GetDeviceInfo Error: " + e.Message);
                            }
                        }
                    }

                    m_isGettingLocalDevices = false;
                }
                catch (Exception e)
                {
                    Console.WriteLine("GetLocalDevice Error: " + e.Message);
                }
                finally
                {
                    m_isGettingLocalDevices = false;
                }
            }

            // Returns the internal list itself, the same instance exposed by Devices.
            return m_devices;
        }

        /// <summary>
        /// Ansync command, use when waiting for confirmation is not a requirement.
        /// </summary>
        /// <param name="cmd"></param>
        public async void SendCommandAsync(string cmd)
        {
            // Uses a new guest session per call rather than the paired one, disposed when the call
            // ends, and the reply is never passed back to the caller.
            using Session session = await m_client.CreateGuestSessionAsync();
            await session.RpcInvokeAsync(cmd);
        }

        /// <summary>
        /// Command to device typically with confirmation response. Nabto communication is synchronus
        /// so while sending a command, expect program to wait for response.
        /// </summary>
        /// <param name="cmd">Nabto Command String</param>
        /// <param name="cmdResp">Response class that contains result of command</param>
        /// <param name="errorMsg">Error message if any</param>
        /// <returns></returns>
        public bool SendCommand(string cmd, out DeviceGenericCmdResp cmdResp, out string errorMsg)
        {
            cmdResp = null;

            try
            {
                if(IsPaired == true)
                {
                    errorMsg = "";
                    string commandResp = m_session.RpcInvoke(cmd);
                    cmdResp = Newtonsoft.Json.JsonConvert.DeserializeObject<DeviceGenericCmdResp>(commandResp);

                    return true;
                }
                else
                {
                    errorMsg = "Nabto : No device connected.";
                }
            }
            catch (Exception e)
            {
                // Any failure, including unparseable JSON, clears the pairing, so later calls fail
                // with "No device connected" until PairWithDevice succeeds again.
                PairedDeviceID = "";
                PairedDeviceName = "";
                IsPaired = false;

                errorMsg = "Nabto : " + e.Message;
            }

            return false;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if(disposing)
            {
                m_client.Dispose();
            }
        }
    }
}
