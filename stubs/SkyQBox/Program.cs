// Runs the set-top box stand-in until it is stopped (Ctrl+C).
// Arguments: [model number, default Q60.1] [serial number] [remote-control port, default 49160] [activeStandby, default false]
using System;
using System.Threading;

namespace SetTopBox
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var box = new SkyQBox(
                args.Length > 0 ? args[0] : "Q60.1",
                args.Length > 1 ? args[1] : "0123456789",
                args.Length > 2 ? int.Parse(args[2]) : 49160,
                args.Length > 3 && bool.Parse(args[3]));
            box.KeyReceived += (code, down) =>
            {
                Console.WriteLine("key {0} {1}", code, down ? "down" : "up");
                if (code == 0 && down)
                    Console.WriteLine("activeStandby {0}", box.ActiveStandby);
            };
            box.Start();
            Console.WriteLine("Box {0}, serial {1}: HTTP on 127.0.0.1:9006, remote control on 127.0.0.1:{2}", box.ModelNumber, box.SerialNumber, box.RemotePort);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
