// Stand-in for a board (the device) at the far end of a serial or Nabto link. It answers each
// command from a reply table (command number -> reply values), refuses any other command, and
// keeps every request line it received.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

namespace Board
{
    public class BoardStandIn
    {
        /// <summary>
        /// Command number -> reply values, as text in the form the link's response parsers read.
        /// </summary>
        public ConcurrentDictionary<int, string[]> Replies { get; } = new ConcurrentDictionary<int, string[]>();

        /// <summary>
        /// Every request line received: a serial command line, or a Nabto RPC URL.
        /// </summary>
        public ConcurrentQueue<string> Requests { get; } = new ConcurrentQueue<string>();

        public string DeviceName { get; set; } = "board";
        public string DeviceType { get; set; } = "board";

        /// <summary>
        /// Port the Nabto listener is bound to on loopback.
        /// </summary>
        public int Port { get; private set; }

        /// <summary>
        /// Serial: answers the command lines that arrive on the tty (one end of a pty pair).
        /// </summary>
        public void StartSerial(string ttyPath)
        {
            var tty = new FileStream(ttyPath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            var thread = new Thread(() =>
            {
                try
                {
                    var reader = new StreamReader(tty, Encoding.ASCII);
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Trim().Length == 0)
                        {
                            continue;
                        }
                        byte[] reply = Encoding.ASCII.GetBytes(AnswerSerial(line) + "\n");
                        tty.Write(reply, 0, reply.Length);
                        tty.Flush();
                    }
                }
                catch (IOException)
                {
                    // The other end of the pty pair went away.
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// "finalAddress, boardType, cmdNum[,params]" gives "$finalAddress, cmdNum, ACK[, values]"
        /// or "$finalAddress, cmdNum, NAK, reason".
        /// </summary>
        public string AnswerSerial(string line)
        {
            Requests.Enqueue(line);
            string[] fields = line.Split(',');
            if (fields.Length < 3 || !int.TryParse(fields[2].Trim(), out int cmdNum))
            {
                return "$" + fields[0].Trim() + ", -1, NAK, Malformed command";
            }
            string start = "$" + fields[0].Trim() + ", " + cmdNum;
            if (!Replies.TryGetValue(cmdNum, out string[] values))
            {
                return start + ", NAK, Unknown command " + cmdNum;
            }
            StringBuilder reply = new StringBuilder(start + ", ACK");
            foreach (string value in values)
            {
                reply.Append(", ").Append(value);
            }
            return reply.ToString();
        }

        /// <summary>
        /// Nabto: listens on a loopback port (0 takes a free one) for one RPC URL line per
        /// connection and answers one JSON line.
        /// </summary>
        public void StartNabto(int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var thread = new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(_ => Serve(client));
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                string url = new StreamReader(stream, Encoding.UTF8).ReadLine();
                string reply = url == null ? null : AnswerNabto(url);
                if (reply != null)
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(reply + "\n");
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
        }

        /// <summary>
        /// Answers "nabto://id/query?args" as the device's RPC interface does; null (no answer) for
        /// a query it does not know or a request it cannot read.
        /// </summary>
        public string AnswerNabto(string url)
        {
            Requests.Enqueue(url);
            int slash = url.IndexOf('/', "nabto://".Length);
            int question = url.IndexOf('?');
            string query = question < 0 ? url.Substring(slash + 1) : url.Substring(slash + 1, question - slash - 1);
            string args = question < 0 ? "" : url.Substring(question + 1);

            var answer = new JsonObject();
            var response = new JsonObject();
            switch (query)
            {
                case "get_public_device_info.json":
                    answer["request"] = new JsonObject();
                    response["device_name"] = DeviceName;
                    response["device_type"] = DeviceType;
                    response["device_id"] = url.Substring("nabto://".Length, slash - "nabto://".Length);
                    break;
                case "pair_with_device.json":
                    answer["request"] = new JsonObject { ["name"] = args.StartsWith("name=") ? args.Substring(5) : "" };
                    response["status"] = "paired";
                    break;
                case "DeviceGenericCmd.json":
                    if (!args.StartsWith("json="))
                    {
                        return null;
                    }
                    JsonNode request;
                    try
                    {
                        request = JsonNode.Parse(args.Substring(5))["request"];
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                    int cmdNum = (int)request["cmdNum"];
                    answer["request"] = request.DeepClone();
                    var parameters = new JsonArray();
                    if (Replies.TryGetValue(cmdNum, out string[] values))
                    {
                        response["responseStatus"] = 1;
                        response["errorCode"] = "";
                        int next = 0;
                        foreach (JsonNode rParam in request["rParams"].AsArray())
                        {
                            parameters.Add(new JsonObject
                            {
                                ["name"] = rParam["name"].DeepClone(),
                                ["value"] = next < values.Length ? values[next++] : "",
                                ["type"] = rParam["type"]?.DeepClone(),
                                ["isBinary"] = rParam["isBinary"]?.DeepClone(),
                            });
                        }
                    }
                    else
                    {
                        response["responseStatus"] = 0;
                        response["errorCode"] = "Unknown command " + cmdNum;
                    }
                    response["responseParameters"] = parameters;
                    break;
                default:
                    return null;
            }
            answer["response"] = response;
            return answer.ToJsonString();
        }
    }
}
