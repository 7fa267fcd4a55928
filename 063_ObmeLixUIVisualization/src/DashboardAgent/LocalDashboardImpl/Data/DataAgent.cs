/*
 * Serves dashboard data by querying ServiceManager.ASDB and copying each returned transfer object,
 * field by field, into the dashboard's own data types, which it returns as arrays. The query
 * methods follow one path: build the arguments (a primary server name, a NodeFilter, or both),
 * call one ASDB method with a trailing null argument, loop over the result, and convert the
 * collected list with ToArray. ToArray keeps the order in which the query returned the records.
 * The methods share no state and can be called in any order. Deriving from MarshalByRefObject lets
 * an instance be used across application domain boundaries through a proxy instead of being
 * copied.
 */
using System.Collections.Generic;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;

namespace ObmeLix.UI.Visualization.DashboardAgent.LocalDashboardImpl.Data
{
    /// <summary>
    /// Summary description for DataAgent.
    /// </summary>
    public class DataAgent : System.MarshalByRefObject, IDataAgent
    {
		  /// <summary>
		  /// Returns the ASDB lookup for the primary server name as it comes back, with no
		  /// conversion.
		  /// </summary>
		  public string GetDomainName(long branchId, string primaryServer)
		  {
			return ServiceManager.ASDB.GetDomainName(primaryServer, null);
		  }

        /// <summary>
        /// Get branch information.
        /// </summary>
        public BranchInfo[] GetAllBranches()
        {
            // Returns an empty array rather than null, so callers can enumerate the result without
            // a null check.
            return new BranchInfo[0];
        }

        /// <summary>
        /// Get backup server information.
        /// </summary>
        /// <param name="branchId">Branch ID.</param>
        /// <param name="primaryServer">Primary server name.</param>
        public BackupServerInfo[] GetBackupServers(long branchId, string primaryServer)
        {
            // The loop below enumerates this array directly, so the query must return an array
            // rather than null; an empty array gives an empty result.
            CommunicationFoundation.TransferObject.Topo_BackupServer[] backupServers = ServiceManager.ASDB.GetBackupServers(primaryServer, null);
            List<BackupServerInfo> childInfoList = new List<BackupServerInfo>();
            foreach (CommunicationFoundation.TransferObject.Topo_BackupServer topoServer in backupServers)
            {
                // A new BackupServerInfo is built for each entry, so the returned objects are
                // separate from the transfer objects. Only the four fields set here carry over,
                // and any other fields keep their defaults.
                BackupServerInfo info = new BackupServerInfo();
                info.ServerName = topoServer.ServerName;
                info.PrimaryServer = topoServer.PrimaryServer;
                info.IsPrimaryServer = topoServer.IsPrimaryServer;
                info.IsLinuxMediaServer = topoServer.IsLinuxMediaServer;

                // add to child info list
                childInfoList.Add(info);
            }

            return childInfoList.ToArray();
        }

        public NodeInfo[] GetAllNodesInfo(long branchId, string primaryServer, int nodeTier, string nodeNamePattern)
        {
            // The tier and name pattern travel inside a NodeFilter, so filtering happens in the
            // query. The loop below copies every returned node without checking it again.
            CommunicationFoundation.TransferObject.Topo_NodeInfo[] nodes = ServiceManager.ASDB.GetAllNodesInfo(
                    primaryServer,
                    new CommunicationFoundation.TransferObject.NodeFilter { Tier = nodeTier, NamePattern = nodeNamePattern },
                    null);

            List<NodeInfo> childNodes = new List<NodeInfo>();

            // to create node and add it to childNodes
            foreach (CommunicationFoundation.TransferObject.Topo_NodeInfo topoNodeInfo in nodes)
            {
                NodeInfo newNodeInfo = new NodeInfo();

                newNodeInfo.NodeName = topoNodeInfo.NodeName;
                newNodeInfo.BackupServer = topoNodeInfo.BackupServer;
                newNodeInfo.LastBackupTime = topoNodeInfo.LastBackupTime;
                newNodeInfo.LastBackupStatus = topoNodeInfo.LastBackupStatus;
                newNodeInfo.Subnet = topoNodeInfo.Subnet;
                newNodeInfo.IPAddress = topoNodeInfo.IPAddress;
                newNodeInfo.NodeTier = topoNodeInfo.NodeTier;
                // The flags are cast to int for the dashboard type, so a combined value passes
                // through as one number instead of being mapped flag by flag.
                newNodeInfo.AgentTypeFlags = (int)topoNodeInfo.AgentTypeFlags;
                newNodeInfo.MajorVersion = topoNodeInfo.MajorVersion;
                newNodeInfo.MinorVersion = topoNodeInfo.MinorVersion;

                childNodes.Add(newNodeInfo);
            }

            return childNodes.ToArray();
        }

        public VMInfo[] GetAllVMInfo(long branchId, string primaryServer, int nodeTier, string nodeNamePattern)
        {
            // Builds the same filter as GetAllNodesInfo, but the query returns VM records. Their
            // backup server is copied into LastBackupServer rather than BackupServer.
            CommunicationFoundation.TransferObject.Topo_VMInfo[] nodes = ServiceManager.ASDB.GetAllVMInfo(
                    primaryServer,
                    new CommunicationFoundation.TransferObject.NodeFilter { Tier = nodeTier, NamePattern = nodeNamePattern },
                    null);

            List<VMInfo> childNodes = new List<VMInfo>();

            // to create node and add it to childNodes
            foreach (CommunicationFoundation.TransferObject.Topo_VMInfo topoNodeInfo in nodes)
            {
                VMInfo newNodeInfo = new VMInfo();

                newNodeInfo.VMName = topoNodeInfo.VMName;
                // VMType and AgentTypeFlags are stored as ints, so dashboard code compares
                // numbers. GetVirtualMachineStatus casts an int back to the query's VMType.
                newNodeInfo.VMType = (int)topoNodeInfo.VMType;
                newNodeInfo.PhysicalMachine = topoNodeInfo.PhysicalMachine;
                newNodeInfo.VirtualCenter = topoNodeInfo.VirtualCenter;
                newNodeInfo.VCBProxy = topoNodeInfo.VCBProxy;
                newNodeInfo.NodeTier = topoNodeInfo.NodeTier;
                newNodeInfo.AgentTypeFlags = (int)topoNodeInfo.AgentTypeFlags;
                newNodeInfo.MajorVersion = topoNodeInfo.MajorVersion;
                newNodeInfo.MinorVersion = topoNodeInfo.MinorVersion;

                newNodeInfo.LastBackupServer = topoNodeInfo.LastBackupServer;
                newNodeInfo.LastBackupTime = topoNodeInfo.LastBackupTime;
                newNodeInfo.LastBackupStatus = topoNodeInfo.LastBackupStatus;
                childNodes.Add(newNodeInfo);
            }


            return childNodes.ToArray();
        }

        public DeviceInfo[] GetAllDeviceInfo(long branchId, string primaryServer)
        {
            // Device queries take no NodeFilter, so every device the query returns for the primary
            // server is copied.
            CommunicationFoundation.TransferObject.Topo_DeviceInfo[] nodes = ServiceManager.ASDB.GetAllDeviceInfo(primaryServer, null);
            List<DeviceInfo> childNodes = new List<DeviceInfo>();

            // to create node and add it to childNodes
            foreach (CommunicationFoundation.TransferObject.Topo_DeviceInfo topoNodeInfo in nodes)
            {
                DeviceInfo newInfo = new DeviceInfo();

                newInfo.DeviceId = topoNodeInfo.DeviceId;
                newInfo.DeviceType = topoNodeInfo.DeviceType;
                newInfo.VenderName = topoNodeInfo.VenderName;
                newInfo.ProductName = topoNodeInfo.ProductName;
                newInfo.FirmwareVersion = topoNodeInfo.FirmwareVersion;
                newInfo.SCSICompliance = topoNodeInfo.SCSICompliance;
                newInfo.NumOfDrives = topoNodeInfo.NumOfDrives;
                newInfo.NumOfSlots = topoNodeInfo.NumOfSlots;
                newInfo.SerialNo = topoNodeInfo.SerialNo;
                newInfo.ParentSerialNo = topoNodeInfo.ParentSerialNo;
                newInfo.DeviceFlag = topoNodeInfo.DeviceFlag;
                newInfo.HostName = topoNodeInfo.HostName;

                childNodes.Add(newInfo);
            }

            return childNodes.ToArray();
        }

        public DeviceConnectionInfo[] GetAllDeviceConnectionInfo(long branchId, string primaryServer)
        {
            // Copies only the device id, host name and status of each connection; DeviceInfo
            // carries the same DeviceId and HostName fields.
            CommunicationFoundation.TransferObject.Topo_DeviceConnectionInfo[] nodes = ServiceManager.ASDB.GetAllDeviceConnectionInfo(primaryServer, null);
            List<DeviceConnectionInfo> childNodes = new List<DeviceConnectionInfo>();

            // to create node and add it to childNodes
            foreach (CommunicationFoundation.TransferObject.Topo_DeviceConnectionInfo topoNodeInfo in nodes)
            {
                DeviceConnectionInfo newInfo = new DeviceConnectionInfo();

                newInfo.DeviceId = topoNodeInfo.DeviceId;
                newInfo.HostName = topoNodeInfo.HostName;
                newInfo.ConnectionStatus = topoNodeInfo.ConnectionStatus;

                childNodes.Add(newInfo);
            }

            return childNodes.ToArray();
        }
        
        public NICReportData[] GetNICReportData(long branchId, int nodeTier, string nodeNamePattern)
        {
            // Unlike the topology queries, the NIC query takes no primary server. The filter is
            // filled field by field, with Group set to null.
            CommunicationFoundation.TransferObject.NodeFilter filter = new CommunicationFoundation.TransferObject.NodeFilter();
            filter.Group = null;
            filter.NamePattern = nodeNamePattern;
            filter.Tier = nodeTier;
            CommunicationFoundation.TransferObject.NicR_NicReportData[] netInfos = ServiceManager.ASDB.NicR_QueryNics(filter, null);
            List<NICReportData> nicInfos = new List<NICReportData>();

            foreach (CommunicationFoundation.TransferObject.NicR_NicReportData netInfo in netInfos)
            {
                NICReportData nicInfo = new NICReportData();
                nicInfo.NodeName = netInfo.NodeName;
                nicInfo.OSName = netInfo.OSName;
                nicInfo.ServicePack = netInfo.ServicePack;
                nicInfo.Manufacturer = netInfo.Manufacturer;
                nicInfo.Speed = netInfo.Speed;
                nicInfo.MACAddress = netInfo.MACAddress;

                // Each NIC's IP entries go into a list of their own, so a NIC with no IP entries
                // gets an empty array. IpInformations must be non-null for this inner loop to run.
                List<NICReportIPInfo> ipInfos = new List<NICReportIPInfo>();
                foreach (CommunicationFoundation.TransferObject.NicR_IpInfo ip in netInfo.IpInformations)
                {
                    NICReportIPInfo ipInfo = new NICReportIPInfo();
                    ipInfo.SubNet = ip.SubNet;
                    ipInfo.SubNetMask = ip.SubNetMask;
                    ipInfo.IpAddress = ip.IpAddress;

                    ipInfos.Add(ipInfo);
                }

                nicInfo.IpInformations = ipInfos.ToArray();

                nicInfos.Add(nicInfo);
            }
            return nicInfos.ToArray();
        }

        public SnapshotReportData[] GetSnapshotReportData(long branchId, int nodeTier, string nodeNamePattern)
        {
            CommunicationFoundation.TransferObject.NodeFilter filter = new CommunicationFoundation.TransferObject.NodeFilter();
            filter.Group = null;
            filter.NamePattern = nodeNamePattern;
            filter.Tier = nodeTier;
            // Each record's hardware, OS, status and tier fields are copied as they are, with no
            // summing or conversion here.
            CommunicationFoundation.TransferObject.SnapShortR_SnapShortData[] snapshotInfos = ServiceManager.ASDB.SnapShortR_QuerySnapShortData(filter, null);
            List<SnapshotReportData> snapshotDataInfos = new List<SnapshotReportData>();

            foreach (CommunicationFoundation.TransferObject.SnapShortR_SnapShortData si in snapshotInfos)
            {
                SnapshotReportData sn = new SnapshotReportData();
                sn.NodeName = si.NodeName;
                sn.NumCPUs = si.NumCPUs;

                sn.CPUSpeed = si.CPUSpeed;
                sn.Disks = si.Disks;
                sn.Volumes = si.Volumes;
                sn.MemorySize = si.MemorySize;
                sn.NicCards = si.NicCards;
                sn.OSName = si.OSName;
                sn.ServicePack = si.ServicePack;
                sn.MostRecentBackupStatus = si.MostRecentBackupStatus;
                sn.Tier = si.Tier;

                snapshotDataInfos.Add(sn);
            }
            return snapshotDataInfos.ToArray();
        }
        public VirtualMachineStatus[] GetVirtualMachineStatus(long branchId, int nodeTier, string nodeNamePattern, int days, int vmType)
        {
            CommunicationFoundation.TransferObject.NodeFilter filter = new CommunicationFoundation.TransferObject.NodeFilter();
            filter.Group = null;
            filter.NamePattern = nodeNamePattern;
            filter.Tier = nodeTier;
            // The int vmType is cast to the query's VMType without a range check; C# accepts any
            // int in such a cast, so an undefined value reaches the query unchanged. The days
            // value is passed through as given.
            CommunicationFoundation.TransferObject.VMR_VirtualMachineStatus[] nodes = ServiceManager.ASDB.VMR_QueryVirtualMachineStatus(filter, days, (CommunicationFoundation.TransferObject.VMType)vmType, null);
            List<VirtualMachineStatus> childNodes = new List<VirtualMachineStatus>();

            // to create node and add it to childNodes
            foreach (CommunicationFoundation.TransferObject.VMR_VirtualMachineStatus vm in nodes)
            {
                VirtualMachineStatus newNodeInfo = new VirtualMachineStatus();
                newNodeInfo.NodeName = vm.NodeName;
                newNodeInfo.PhysicalMachine = vm.PhysicalMachine;
                newNodeInfo.VirtualCenter = vm.VirtualCenter;
                newNodeInfo.Proxy = vm.Proxy;
                // Type, MostRecentRecoveryType and MostRecentStatus are cast to ints for the
                // dashboard type, the reverse of the vmType cast above.
                newNodeInfo.Type = (int)vm.Type;
                newNodeInfo.OSType = vm.OSType;
                newNodeInfo.MostRecentRecoveryType = (int)vm.MostRecentRecoveryType;
                newNodeInfo.RecoveryPointNum = vm.RecoveryPointNum;
                newNodeInfo.MostRecentRecoveryPoint = vm.MostRecentRecoveryPoint;
                newNodeInfo.LastBackupTime = vm.LastBackupTime;
                newNodeInfo.MostRecentStatus = (int)vm.MostRecentStatus;
                newNodeInfo.IsBackupDataValid = vm.IsBackupDataValid;
                childNodes.Add(newNodeInfo);
            }


            return childNodes.ToArray();
        }
    }
}
