// A plain stand-in for the meter (an SMP device, which these machines lack): a console program
// that listens on 127.0.0.1:<port> and answers the long frames of QUADETOR like one meter.
// Start: mono stubs/Device/bin/Debug/net48/Device.exe <port> [device address]
using System;
using log4net;

namespace Device
{
    class Program
    {
        protected static readonly ILog log = LogManager.GetLogger(typeof(Program));

        static int Main(string[] args)
        {
            int port;
            byte address = 1;
            if (args.Length < 1 || !int.TryParse(args[0], out port) || (args.Length > 1 && !byte.TryParse(args[1], out address)))
            {
                Console.Error.WriteLine("usage: Device.exe <port> [device address]");
                return 1;
            }
            log4net.Config.BasicConfigurator.Configure();
            Meter meter = new Meter(address);
            meter.Start(port);
            Console.WriteLine("Meter " + address + " on 127.0.0.1:" + meter.Port + "; Ctrl+C stops it.");
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            return 0;
        }
    }
}
