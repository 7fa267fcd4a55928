// Stand-in for the EPO message service (EPOMsgSvc): starts the MessageServer on 127.0.0.1.
using System;
using System.Globalization;
using System.Net;
using System.Threading;
using EPO.Framework.Messaging.Encryption;

namespace EPOMsgSvc
{
    public static class Program
    {
        /// <summary>
        /// EPOMsgSvc [port [locateport [key]]]: defaults 7471, 7472 and this machine's network key.
        /// </summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 7471;
            int locatePort = args.Length > 1 ? int.Parse(args[1], CultureInfo.InvariantCulture) : 7472;
            byte[] key = args.Length > 2 ? Configuration.StringToKey(args[2]) : Configuration.DefaultEncryptionKey;
            using (new MessageServer(new IPEndPoint(IPAddress.Loopback, port), new IPEndPoint(IPAddress.Loopback, locatePort), key))
            {
                Console.WriteLine("EPOMsgSvc stand-in on 127.0.0.1:{0} (locate on udp {1}), encryption {2}", port, locatePort, Configuration.IsUnEncryptedKey(key) ? "off" : "on");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
