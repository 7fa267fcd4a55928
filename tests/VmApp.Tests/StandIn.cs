using System;
using System.IO;
using System.Linq;
using System.Net;
using Microsoft.Win32;
using VimServer;

namespace VmApp.Tests
{
    /// <summary>
    /// A vSphere stand-in on 127.0.0.1 with a small inventory, trusted by this process the way the
    /// program trusts the servers it is configured for, and a registry of this test run's own.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        public const string User = "admin";
        public const string Password = "s3cret";

        private const string InventoryXml = @"<Inventory user='admin' password='s3cret' name='Stand-in vCenter' version='4.0.0' osType='linux-x64' productLineId='vpx' apiType='VirtualCenter' apiVersion='4.0'>
  <Datacenter name='Lab'>
    <Host name='esx-a'>
      <VM name='web' powerState='poweredOn' guestFullName='Debian GNU/Linux' />
      <VM name='db' powerState='poweredOff' folder='Databases' />
      <VM name='golden' powerState='poweredOff' template='true' />
    </Host>
    <Host name='esx-b'>
      <VM name='mail' powerState='poweredOn' />
    </Host>
  </Datacenter>
</Inventory>";

        private static bool _ownRegistry;

        /// <summary>
        /// Points Mono's file-backed registry at a folder of this run's own, holding the Run key
        /// that every Windows profile has. Must come before the first registry access.
        /// </summary>
        public static void UseOwnRegistry()
        {
            if (_ownRegistry)
                return;
            _ownRegistry = true;
            var registry = Path.Combine(Path.GetTempPath(), "VmApp.Tests.registry." + System.Diagnostics.Process.GetCurrentProcess().Id);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
            Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run").Close();
        }

        public StandIn()
        {
            UseOwnRegistry();
            Server = new VimSoapServer(InventoryXml);
            Server.Start(0);
            Host = "127.0.0.1:" + Server.Port;
            var thumbprint = Server.Certificate.Thumbprint;
            ServicePointManager.ServerCertificateValidationCallback = (o, cert, chain, errors) => cert.GetCertHashString() == thumbprint;
        }

        public VimSoapServer Server { get; private set; }

        /// <summary>The server name as the settings hold it.</summary>
        public string Host { get; private set; }

        public string VmId(string name)
        {
            return Server.Read(inv => inv.All.First(o => o.Type == "VirtualMachine" && (string)o.Props["name"] == name).Id);
        }

        public string VmProperty(string name, string path)
        {
            var id = VmId(name);
            return Server.Read(inv => inv.Get(id).Props[path].ToString());
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }
}
