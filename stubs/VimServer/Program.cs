// Stand-in for a vSphere server (vCenter/ESX): serves the vim25 SOAP operations that VmApp calls,
// over HTTPS on 127.0.0.1, from an inventory file. Usage: VimServer.exe inventory.xml [port]
using System;
using System.IO;
using System.Threading;

namespace VimServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: VimServer.exe inventory.xml [port]");
                return 2;
            }
            using (var server = new VimSoapServer(File.ReadAllText(args[0])))
            {
                server.Start(args.Length > 1 ? int.Parse(args[1]) : 8443);
                Console.WriteLine("VimServer: https://127.0.0.1:{0}/sdk (certificate {1})", server.Port, server.Certificate.Thumbprint);
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (o, e) => { e.Cancel = true; stop.Set(); };
                stop.WaitOne();
            }
            return 0;
        }
    }
}
