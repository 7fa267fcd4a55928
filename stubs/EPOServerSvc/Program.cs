// Stand-in for the EPO server (EPOServerSvc): command line start.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;
using EPO.Framework.Plugins;
using EPO.Framework.Probes.Measurements;
using EPO.Framework.Probes.Storage;
using EPO.Interfaces.WCF;

namespace EPOServerSvc
{
    public static class Program
    {
        /// <summary>
        /// EPOServerSvc.exe [-address &lt;ip&gt;] [-plugin &lt;plug-in file&gt;]... [-trees &lt;file&gt;]
        /// [-values &lt;file&gt;] user:password ... ; runs until a line is read or input ends. The trees
        /// file holds the web service's status trees: an ArrayOfWSStatusTreeNodesTransport (DataContract
        /// XML); the values file is a measurement file whose ValueMeasurements the web service keeps
        /// under their CompleteDataKey (the combined node the web view asks for).
        /// </summary>
        public static int Main(string[] args)
        {
            string address = "127.0.0.1";
            List<string> accounts = new List<string>();
            List<string> plugins = new List<string>();
            string treesFile = null;
            string valuesFile = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "-address" && i + 1 < args.Length)
                {
                    address = args[++i];
                }
                else if (args[i] == "-trees" && i + 1 < args.Length)
                {
                    treesFile = args[++i];
                }
                else if (args[i] == "-values" && i + 1 < args.Length)
                {
                    valuesFile = args[++i];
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
                if (treesFile != null)
                {
                    using (XmlReader reader = XmlReader.Create(treesFile))
                    {
                        Array.ForEach((WSStatusTreeNodesTransport[])new DataContractSerializer(typeof(WSStatusTreeNodesTransport[])).ReadObject(reader), server.Web.AddTree);
                    }
                }
                if (valuesFile != null)
                {
                    foreach (ValueMeasurement m in new FileMeasurementReader(valuesFile).Read().OfType<ValueMeasurement>())
                    {
                        server.Web.Record(m.CompleteDataKey, m.TimeStamp, m.Value);
                    }
                }
                server.Web.Start(address);
                Console.WriteLine("EPO server stand-in listening on {0}:{1} (web service {2}), press return to stop", address, EPOServer.Port, WebService.Port);
                Console.ReadLine();
            }
            return 0;
        }
    }
}
