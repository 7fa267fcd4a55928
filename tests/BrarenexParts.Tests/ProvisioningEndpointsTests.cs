/*
 * Starts the service hosts from ProvisioningEndpointsServer on a free loopback port. It then
 * checks a round trip through each of five service contracts over BasicHttpBinding. Each
 * contract's address is the base URI plus its service name. Within each block, later calls read
 * back what earlier calls created, so their order matters. The hosts are closed in finally
 * whatever the outcome.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using BRARENEX.Common.Provisioning.Dtos.Databases;
using BRARENEX.Common.Provisioning.Dtos.DnsServer;
using BRARENEX.Common.Provisioning.Dtos.FtpServer;
using BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure;
using BRARENEX.Common.Provisioning.Dtos.VirtualizationServer;
using BRARENEX.Provisioning.Endpoints.CloudVirtualizationService;
using BRARENEX.Provisioning.Endpoints.DatabasesService;
using BRARENEX.Provisioning.Endpoints.DnsServerService;
using BRARENEX.Provisioning.Endpoints.FtpServerService;
using BRARENEX.Provisioning.Endpoints.VirtualizationServerService;
using Xunit;

namespace BrarenexParts.Tests
{
    // The endpoint contracts' sync operations, called through ChannelFactory against the stand-in servers
    // (stubs/ProvisioningEndpointsServer) on 127.0.0.1.
    public class ProvisioningEndpointsTests
    {
        [Fact]
        public void EachEndpointRoundTripsThroughItsContract()
        {
            // Port 0 lets the OS choose a free port; the probe is stopped before Open binds the
            // hosts to it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var baseUri = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            // Open returns the hosts it started, and finally closes each of them.
            var hosts = ProvisioningEndpointsServer.Endpoints.Open(new Uri(baseUri));
            try
            {
                var ftp = Channel<IFtpServerService>(baseUri + "FtpServerService");
                Assert.True(ftp.CreateFtpUser(new FtpUserPDto { FtpServerType = "IIS", UserName = "web01", Password = "pw" }).Success);
                Assert.True(ftp.CheckFtpUserExistence("IIS", "web01").Result);
                // web02 was never created, so a false answer shows the lookup depends on what was
                // created.
                Assert.False(ftp.CheckFtpUserExistence("IIS", "web02").Result);

                var dns = Channel<IDnsServerService>(baseUri + "DnsServerService");
                Assert.True(dns.CreateDnsZone(new DnsServerPDto { DnsServerType = "MSDNS", ZoneName = "example.test" }).Success);
                Assert.True(dns.DnsZoneExists(new DnsServerPDto { DnsServerType = "MSDNS", ZoneName = "example.test" }).Result);

                var db = Channel<IDatabasesService>(baseUri + "DatabasesService");
                Assert.True(db.CreateDatabase(new CreateDatabasePDto { ServerName = "sql01", DatabaseName = "shop", SizeMb = 100 }).Success);
                // Exactly the one database just created is listed for sql01.
                Assert.Equal(new[] { "shop" }, db.GetDatabases(new DatabaseBasePDto { ServerName = "sql01" }).Databases);

                var hv = Channel<IVirtualizationServerService>(baseUri + "VirtualizationServerService");
                var server = new VirtualizationServerPDto { ServerType = "HyperV", ServerName = "hv01" };
                var created = hv.CreateVirtualMachine(new VirtualMachinePDto { Server = server, Name = "vm1", CpuCount = 2, MemoryMb = 2048, DiskSizeMb = 40960, VhdPath = @"D:\VMs\vm1.vhdx" });
                // Exactly one machine is listed on hv01. Its id matches the created one, and its
                // single disk keeps the 40960 MB size.
                var listed = Assert.Single(hv.ListVirtualMachines(server).VirtualMachines);
                Assert.Equal(created.VirtualMachineId, listed.VirtualMachineId);
                Assert.Equal(40960, Assert.Single(listed.Disks).SizeMb);

                var cloud = Channel<ICloudVirtualizationService>(baseUri + "CloudVirtualizationService");
                var vm = cloud.AddVirtualMachine(new AzureSettingsPDto { SubscriptionId = "sub1", Region = "westeurope" }, new AzureAddVmPDto { VmName = "cvm1" });
                Assert.Equal("cvm1", vm.VmName);
                // The status is asked by VM name, cvm1, under the same subscription used to add
                // it.
                Assert.Equal("Running", cloud.GetVMStatus(new MicrosoftAzurePDto { SubscriptionId = "sub1" }, new AzureEditVmPDto { VmName = "cvm1" }).Status);
            }
            finally
            {
                foreach (var host in hosts) host.Close();
            }
        }

        /// <summary>
        /// Builds a client proxy for contract T at the given address over BasicHttpBinding, with a
        /// new factory for each call.
        /// </summary>
        private static T Channel<T>(string address)
        {
            return new ChannelFactory<T>(new BasicHttpBinding(), new EndpointAddress(address)).CreateChannel();
        }
    }
}
