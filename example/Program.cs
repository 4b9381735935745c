/*
 * Command-line example that opens either a serial port or a Nabto device link, wraps it in a
 * BaseCmdsCmdSetApi board object, and prints the board info and then the CBus version. Main checks
 * the shape of the arguments and hands off to Run. Run builds the link first, then issues
 * GetBoardInfo before GetCBusVer, and stops at the first failure with exit code 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CmdSetApi;
using CmdSetApi.BaseCmds;

namespace Example
{
    /// <summary>
    /// Reads a board's info and CBus version, as a host does:
    ///   Example serial &lt;port&gt; &lt;finalAddress&gt; &lt;boardType&gt;
    ///   Example nabto &lt;deviceId&gt; &lt;finalAddress&gt; &lt;sourceAddress&gt;
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // First, so that Newtonsoft.Json is served from the copy inside CmdSetApi.dll.
            Initializer.Init();

            // Exactly four arguments are required, and the first must be one of the two link
            // names. Anything else prints usage and returns 2, which keeps it apart from the 1
            // used for link or command failures.
            if (args.Length != 4 || (args[0] != "serial" && args[0] != "nabto"))
            {
                Console.Error.WriteLine("usage: Example serial <port> <finalAddress> <boardType> | Example nabto <deviceId> <finalAddress> <sourceAddress>");
                return 2;
            }
            // int.Parse throws FormatException on non-numeric text, so a bad address ends the
            // program with an exception rather than an exit code. The fourth argument is a board
            // type for serial and a source address for Nabto, but both go into the same
            // constructor slot.
            return Run(args[0], args[1], int.Parse(args[2]), int.Parse(args[3]));
        }

        static int Run(string link, string target, int finalAddress, int address)
        {
            string errorMsg;
            BaseCmdsCmdSetApi board;
            if (link == "serial")
            {
                var serial = new SerialComm();
                if (!serial.ConnectToPort(target, out errorMsg))
                {
                    Console.WriteLine(errorMsg);
                    return 1;
                }
                board = new BaseCmdsCmdSetApi(finalAddress, address, serial);
            }
            else
            {
                // The query definition file is looked up next to the executable rather than in the
                // current working directory.
                var nabto = new NabtoComm(Path.Combine(AppContext.BaseDirectory, "unabto_queries.xml"));
                List<NabtoDevice> devices = nabto.GetLocalDevices();
                // Find returns null when no local device has that exact id, and the next check
                // treats that the same as a failed pairing.
                NabtoDevice device = devices.Find(d => d.device_id == target);
                if (device == null || !nabto.PairWithDevice(device.device_id, device.device_name))
                {
                    Console.WriteLine("Nabto device " + target + " not found or not paired.");
                    return 1;
                }
                board = new BaseCmdsCmdSetApi(finalAddress, address, nabto);
            }

            GetBoardInfoResp info;
            if (!board.GetBoardInfo(out info, out errorMsg))
            {
                Console.WriteLine("GetBoardInfo failed: " + errorMsg);
                return 1;
            }
            Console.WriteLine("Board type " + info.BoardType + ", rev " + info.BoardRev + ", firmware " + info.BoardFWVersion +
                ", serial number " + info.BoardSN + ", product " + info.ProductName);

            GetCBusVerResp version;
            if (!board.GetCBusVer(out version, out errorMsg))
            {
                Console.WriteLine("GetCBusVer failed: " + errorMsg);
                return 1;
            }
            Console.WriteLine("CBus version " + version.CBusVersion);
            return 0;
        }
    }
}
