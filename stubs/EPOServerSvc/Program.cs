// Stand-in for the EPO server (EPOServerSvc): command line start.
using System;
using System.Collections.Generic;
using EPO.Framework.Plugins;

namespace EPOServerSvc
{
    public static class Program
    {
        /// <summary>
        /// EPOServerSvc.exe [-address &lt;ip&gt;] [-plugin &lt;plug-in file&gt;]... user:password ... ;
        /// runs until a line is read or input ends.
        /// </summary>
        public static int Main(string[] args)
        {
            string address = "127.0.0.1";
            List<string> accounts = new List<string>();
            List<string> plugins = new List<string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "-address" && i + 1 < args.Length)
                {
                    address = args[++i];
                }
                else if (args[i] == "-plugin" && i + 1 < args.Length)
                {
                    plugins.Add(args[++i]);
                }
                else
                {
                    accounts.Add(args[i]);
                }
            }
            using (EPOServer server = new EPOServer(accounts))
            {
                plugins.ForEach(p => PluginLoader.Load(p));
                server.Start(address);
                Console.WriteLine("EPO server stand-in listening on {0}:{1}, press return to stop", address, EPOServer.Port);
                Console.ReadLine();
            }
            return 0;
        }
    }
}
