// Stand-in for the servers of the provisioning endpoints (cloud virtualization, databases, DNS server,
// FTP server, virtualization server), which command other machines and are not in the code base. Each
// answers the operations its clients call under the contract names of 067's service contracts, over
// basic HTTP, keeping in memory what it is handed and answering from that.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using BRARENEX.Common.Provisioning.Dtos;
using BRARENEX.Common.Provisioning.Dtos.Databases;
using BRARENEX.Common.Provisioning.Dtos.DnsServer;
using BRARENEX.Common.Provisioning.Dtos.FtpServer;
using BRARENEX.Common.Provisioning.Dtos.MicrosoftAzure;
using BRARENEX.Common.Provisioning.Dtos.VirtualizationServer;

namespace ProvisioningEndpointsServer
{
    [ServiceContract(Name = "IFtpServerService")]
    public interface IFtpServer
    {
        [OperationContract] StatusPDto CreateFtpUser(FtpUserPDto ftpUser);
        [OperationContract] FtpResultPDto CheckFtpUserExistence(string ftpServerType, string userName);
        [OperationContract] StatusPDto DeleteFtpUser(string ftpServerType, string userName);
        [OperationContract] FtpResultPDto EnableDisableFtpUser(FtpUserPDto ftpUser);
        [OperationContract] FtpResultPDto ChangeFtpUserPassword(FtpUserPDto ftpUser);
        [OperationContract] StatusPDto SetFtpPermissions(FolderSecurityPDto folderSecurity);
    }

    [ServiceContract(Name = "IDnsServerService")]
    public interface IDnsServer
    {
        [OperationContract] StatusPDto CreateDnsZone(DnsServerPDto dnsManager);
        [OperationContract] DnsResultPDto DnsZoneExists(DnsServerPDto dnsManager);
        [OperationContract] StatusPDto DeleteDnsZone(DnsServerPDto dnsManager);
    }

    [ServiceContract(Name = "IDatabasesService")]
    public interface IDatabases
    {
        [OperationContract] StatusPDto CreateDatabase(CreateDatabasePDto createDatabase);
        [OperationContract] DatabasesPDto GetDatabases(DatabaseBasePDto databaseManager);
        [OperationContract] ConnectivityPDto CheckConnectivity(DatabaseBasePDto databaseManager);
        [OperationContract] StatusPDto DeleteDatabase(DatabaseBasePDto databaseManager);
        [OperationContract] StatusPDto UpdateDatabaseSize(CreateDatabasePDto databaseManager);
        [OperationContract] StatusPDto CreateLogin(DatabaseBasePDto databaseManager);
        [OperationContract] StatusPDto DeleteLogin(DatabaseBasePDto databaseManager);
        [OperationContract] StatusPDto ChangeUserPassword(DatabaseBasePDto databaseManager);
        [OperationContract] UsersPDto GetUserList(DatabaseBasePDto databaseManager);
        [OperationContract] StatusPDto AddLoginToDatabase(DatabaseBasePDto databaseManager);
        [OperationContract] StatusPDto RemoveLoginFromDatabase(DatabaseBasePDto databaseManager);
        [OperationContract] StatusPDto BackupDatabase(BackupDatabasePDto databaseManager);
        [OperationContract] StatusPDto ShrinkDatabase(DatabaseBasePDto databaseManager);
        [OperationContract] StatusPDto RestoreDatabase(DatabaseBasePDto databaseManager);
    }

    [ServiceContract(Name = "IVirtualizationServerService")]
    public interface IVirtualizationServer
    {
        [OperationContract] VirtualMachineOperationsStatusPDto CreateVirtualMachine(VirtualMachinePDto virtualMachine);
        [OperationContract] VirtualMachineListPDto ListVirtualMachines(VirtualizationServerPDto serverPDto);
    }

    [ServiceContract(Name = "ICloudVirtualizationService")]
    public interface ICloudVirtualization
    {
        [OperationContract] AzureMachineIpAddressPDto AddVirtualMachine(AzureSettingsPDto azureSettings, AzureAddVmPDto input);
        [OperationContract] AzureVmStatusPDto GetVMStatus(MicrosoftAzurePDto azureSettings, AzureEditVmPDto input);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, UseSynchronizationContext = false)]
    public partial class Endpoints : IFtpServer, IDnsServer, IDatabases, IVirtualizationServer, ICloudVirtualization
    {
        private readonly Dictionary<string, FtpUserPDto> _ftpUsers = new Dictionary<string, FtpUserPDto>();
        private readonly HashSet<string> _dnsZones = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private readonly List<CreateDatabasePDto> _databases = new List<CreateDatabasePDto>();
        private readonly List<VirtualMachinePDto> _virtualMachines = new List<VirtualMachinePDto>();
        private readonly Dictionary<string, VirtualMachineState> _states = new Dictionary<string, VirtualMachineState>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, AzureMachineIpAddressPDto> _azureVms = new Dictionary<string, AzureMachineIpAddressPDto>();

        /// <summary>The key of an FTP user (by server type) and of a DNS zone (by DNS server type).</summary>
        private static string FtpKey(string ftpServerType, string userName) => ftpServerType + "/" + userName;

        private static string ZoneKey(DnsServerPDto dnsManager) => dnsManager.DnsServerType + "/" + dnsManager.ZoneName;

        private static StatusPDto Status(bool added, string what)
        {
            return new StatusPDto { Success = added, Message = what + (added ? " created" : " already exists") };
        }

        public StatusPDto CreateFtpUser(FtpUserPDto ftpUser)
        {
            var key = FtpKey(ftpUser.FtpServerType, ftpUser.UserName);
            var added = !_ftpUsers.ContainsKey(key);
            if (added) _ftpUsers[key] = ftpUser;
            return Status(added, "FTP user " + ftpUser.UserName);
        }

        public FtpResultPDto CheckFtpUserExistence(string ftpServerType, string userName)
        {
            return new FtpResultPDto { Result = _ftpUsers.ContainsKey(FtpKey(ftpServerType, userName)) };
        }

        public StatusPDto CreateDnsZone(DnsServerPDto dnsManager)
        {
            return Status(_dnsZones.Add(ZoneKey(dnsManager)), "zone " + dnsManager.ZoneName);
        }

        public DnsResultPDto DnsZoneExists(DnsServerPDto dnsManager)
        {
            return new DnsResultPDto { Result = _dnsZones.Contains(ZoneKey(dnsManager)) };
        }

        public StatusPDto CreateDatabase(CreateDatabasePDto createDatabase)
        {
            var added = !_databases.Any(d => d.ServerName == createDatabase.ServerName && d.DatabaseName == createDatabase.DatabaseName);
            if (added) _databases.Add(createDatabase);
            return Status(added, "database " + createDatabase.DatabaseName);
        }

        public DatabasesPDto GetDatabases(DatabaseBasePDto databaseManager)
        {
            return new DatabasesPDto { Databases = _databases.Where(d => d.ServerName == databaseManager.ServerName).Select(d => d.DatabaseName).ToArray() };
        }

        public VirtualMachineOperationsStatusPDto CreateVirtualMachine(VirtualMachinePDto virtualMachine)
        {
            virtualMachine.VirtualMachineId = Guid.NewGuid().ToString().ToUpperInvariant();
            _virtualMachines.Add(virtualMachine);
            _states[virtualMachine.VirtualMachineId] = VirtualMachineState.Off;
            return new VirtualMachineOperationsStatusPDto { Success = true, VirtualMachineId = virtualMachine.VirtualMachineId, State = VirtualMachineState.Off };
        }

        public VirtualMachineListPDto ListVirtualMachines(VirtualizationServerPDto serverPDto)
        {
            return new VirtualMachineListPDto
            {
                VirtualMachines = _virtualMachines.Where(v => v.Server.ServerName == serverPDto.ServerName).Select(v => new VirtualMachineSettingsPDto
                {
                    VirtualMachineId = v.VirtualMachineId, Name = v.Name, CpuCount = v.CpuCount, MemoryMb = v.MemoryMb, State = _states[v.VirtualMachineId],
                    Disks = new[] { new LogicalDisk { Path = v.VhdPath, SizeMb = v.DiskSizeMb } }
                }).ToArray()
            };
        }

        /// <summary>
        /// A new machine runs at once and gets the next address of 10.0.0.0/24 (.0 to .3 are reserved).
        /// </summary>
        public AzureMachineIpAddressPDto AddVirtualMachine(AzureSettingsPDto azureSettings, AzureAddVmPDto input)
        {
            var vm = new AzureMachineIpAddressPDto { VmName = input.VmName, IpAddress = "10.0.0." + (_azureVms.Count + 4) };
            _azureVms[azureSettings.SubscriptionId + "/" + input.VmName] = vm;
            return vm;
        }

        public AzureVmStatusPDto GetVMStatus(MicrosoftAzurePDto azureSettings, AzureEditVmPDto input)
        {
            var known = _azureVms.ContainsKey(azureSettings.SubscriptionId + "/" + input.VmName);
            return new AzureVmStatusPDto { VmName = input.VmName, Status = known ? "Running" : "NotFound" };
        }

        /// <summary>
        /// Opens the five endpoints under baseAddress (http://127.0.0.1:port/): FtpServerService,
        /// DnsServerService, DatabasesService, VirtualizationServerService, CloudVirtualizationService.
        /// Each has a host of its own (under Mono 6.8 a second endpoint of one host never answers); all
        /// serve one set of records, which the agent's requests (virtual-machines/..., see Agent.cs) reach
        /// too.
        /// </summary>
        public static ServiceHost[] Open(Uri baseAddress)
        {
            var endpoints = new Endpoints();
            var contracts = new[] { typeof(IFtpServer), typeof(IDnsServer), typeof(IDatabases), typeof(IVirtualizationServer), typeof(ICloudVirtualization) };
            var names = new[] { "FtpServerService", "DnsServerService", "DatabasesService", "VirtualizationServerService", "CloudVirtualizationService" };
            var hosts = new ServiceHost[contracts.Length];
            for (var i = 0; i < hosts.Length; i++)
            {
                hosts[i] = new ServiceHost(endpoints, new Uri(baseAddress, names[i]));
                hosts[i].AddServiceEndpoint(contracts[i], new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, "");
                hosts[i].Open();
            }
            endpoints.ServeAgent(baseAddress);
            return hosts;
        }

        /// <summary>
        /// ProvisioningEndpointsServer.exe [port]: serves http://127.0.0.1:port/ (default 8733) until it
        /// is stopped (Ctrl+C or kill).
        /// </summary>
        public static void Main(string[] args)
        {
            var hosts = Open(new Uri("http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8733") + "/"));
            foreach (var host in hosts) Console.WriteLine(host.BaseAddresses[0]);
            var stop = new System.Threading.ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            stop.WaitOne();
            foreach (var host in hosts) host.Close();
        }
    }
}
