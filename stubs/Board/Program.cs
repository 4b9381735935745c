// Stand-in for a board (the device): runs Board on one link until it is stopped, printing each
// request it receives.
//   Board <reply-table> serial <tty>
//   Board <reply-table> nabto <port> <deviceId>
// Each line of the reply table is "cmdNum, value, value, ...".
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace Board
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3 || (args[1] == "nabto" && args.Length < 4))
            {
                Console.Error.WriteLine("usage: Board <reply-table> serial <tty> | Board <reply-table> nabto <port> <deviceId>");
                return 2;
            }

            var board = new BoardStandIn();
            foreach (string line in File.ReadAllLines(args[0]).Where(l => l.Trim().Length > 0))
            {
                string[] fields = line.Split(',').Select(f => f.Trim()).ToArray();
                board.Replies[int.Parse(fields[0])] = fields.Skip(1).ToArray();
            }

            if (args[1] == "serial")
            {
                board.StartSerial(args[2]);
            }
            else
            {
                board.DeviceName = args[3].Split('.')[0];
                board.StartNabto(int.Parse(args[2]));
            }
            Console.WriteLine("Board listening on " + args[1] + " " + args[2]);

            while (true)
            {
                while (board.Requests.TryDequeue(out string request))
                {
                    Console.WriteLine("received: " + request);
                }
                Thread.Sleep(100);
            }
        }
    }
}
