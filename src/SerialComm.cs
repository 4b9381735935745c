/*
 * Wraps a SerialPort for line-based text exchange with a device. The constructor sets 9600 baud, 8
 * data bits, no parity, one stop bit and no handshake. The pass-through properties let callers
 * change these settings before ConnectToPort sets the port name and opens the port. WriteToPort
 * and ReadLineFromPort then exchange text. They report failure through an error message or an
 * empty result rather than by throwing. Close releases the port, and GetCommPorts and
 * GetPortDescription help choose a port name.
 */
using System.Collections.Generic;
using System.IO.Ports;
using System;
using System.Management;

namespace CmdSetApi {
    public class SerialComm {
        public SerialComm() {
            SerialCommPort = new SerialPort();
            SerialCommPort.BaudRate = 9600;
            SerialCommPort.Handshake = System.IO.Ports.Handshake.None;
            SerialCommPort.Parity = Parity.None;
            SerialCommPort.DataBits = 8;
            SerialCommPort.StopBits = StopBits.One;
        }

        public List<string> GetCommPorts() {
            string[] availablePorts = SerialPort.GetPortNames();
            return (new List<string>(availablePorts));
        }

        /// <summary>
        /// Queries WMI class Win32_SerialPort and looks for the port name in parentheses inside
        /// each device's Name. For example, "COM3" matches a Name ending in "(COM3)", and the
        /// parentheses keep "COM1" from matching "(COM10)". Returns "" when no device matches.
        /// </summary>
        public string GetPortDescription(string portName) {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * From Win32_SerialPort");
            foreach (ManagementObject queryObj in searcher.Get()) {
                if (queryObj["Name"].ToString().Contains("(" + portName + ")")) {
                    return queryObj["Description"].ToString();
                }
            }
            return "";
        }

        // Common methods and properties
        public SerialPort SerialCommPort { get; set; }

        public int BaudRate {
            get { return this.SerialCommPort.BaudRate; }
            set { this.SerialCommPort.BaudRate = value; }
        }

        public int DataBits { 
            get { return this.SerialCommPort.DataBits; }
            set { this.SerialCommPort.DataBits = value; }
        }

        public Handshake Handshake {
            get { return this.SerialCommPort.Handshake; }
            set { this.SerialCommPort.Handshake = value; }
        }

        public Parity Parity {
            get { return this.SerialCommPort.Parity; }
            set { this.SerialCommPort.Parity = value; }
        }

        public StopBits StopBits {
            get { return this.SerialCommPort.StopBits; }
            set { this.SerialCommPort.StopBits = value; }
        }

        public bool IsOpen {
            get { return this.SerialCommPort.IsOpen; }
        }

        /// <summary>
        /// SerialPort.BaseStream throws InvalidOperationException while the port is closed, so
        /// CanRead and CanWrite are only usable after IsOpen is true.
        /// </summary>
        public bool CanRead {
            get { return this.SerialCommPort.BaseStream.CanRead; }
        }

        public bool CanWrite {
            get { return this.SerialCommPort.BaseStream.CanWrite; }
        }

        public void Close() {
            this.SerialCommPort.Close();
        }

        /// <summary>
        /// PortName must be set before Open. If the port is already open, setting it throws; the
        /// catch turns that into false plus the message.
        /// </summary>
        public bool ConnectToPort(string portID, out string errorMsg) {
            errorMsg = "";
            try {
                this.SerialCommPort.PortName = portID;
                this.SerialCommPort.Open();
                return true;
            }
            catch (Exception e) {
                errorMsg = "Error connecting to port. " + e.Message;
                return false;
            }
        }

        public bool WriteToPort(string data, out string errorMsg) {
            errorMsg = "";
            try {
                this.SerialCommPort.Write(data);
                return true;
            }
            catch (Exception e) {
                errorMsg = "Error writing to port. " + e.Message;
                return false;
            }
        }

        /// <summary>
        /// Blocks until the port's NewLine arrives or ReadTimeout expires. Any failure, including a
        /// timeout or a closed port, returns "", which looks the same as an empty line read.
        /// </summary>
        public string ReadLineFromPort() {
            try {
                return this.SerialCommPort.ReadLine();
            }
            catch  {
                return "";
            }
        }




    }
}
