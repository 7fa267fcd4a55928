/*
 * Serves dashboard data requests for one branch by querying the backend through
 * ServiceManager.ASDB and copying each returned transfer object, field by field, into the matching
 * result type. Branch-scoped calls build their scope with CreateBranchParameter, and node-oriented
 * queries also build a NodeFilter from the caller's tier and name pattern. No state is kept
 * between calls: each method makes one backend call and turns the array it gets into a new array
 * of the same length and order. Enum fields leave as plain ints, and the virtual machine status
 * query turns an int back into VMType on the way in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;
using ObmeLix.CommunicationFoundation.Client;
using ObmeLix.CommunicationFoundation.TransferObject;
using NodeInfo = ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data.NodeInfo;

namespace ObmeLix.UI.Visualization.DashboardAgent.CentralDashboardImpl.Data
{
    /// <summary>
    /// Because it derives from MarshalByRefObject, a caller in another application domain uses an
    /// instance through a proxy rather than a serialized copy, so these methods run in the domain
    /// where the instance was created.
    /// </summary>
    public class DataAgent : MarshalByRefObject, IDataAgent
    {
        /// <summary>
        /// Wraps a branch id in the one-element array the backend queries take as their scope. For
        /// example, 42 yields a single BranchParameter with ParameterType BranchId and Parameter
        /// 42. A new array is built on each call, so no caller shares one with another.
        /// </summary>
        private BranchParameter[] CreateBranchParameter(long branchId)
        {
            BranchParameter branchParameter = new BranchParameter();
            branchParameter.ParameterType = BranchParameterType.BranchId;
            branchParameter.Parameter = branchId;
            return new BranchParameter[1] { branchParameter };
        }

        /// <summary>
        /// The backend's string is returned as it is, with no mapping step.
        /// </summary>
        public string GetDomainName(long branchId, string primaryServer)
        {
            return ServiceManager.ASDB.GetDomainName(primaryServer, CreateBranchParameter(branchId));
        }

        public BranchInfo[] GetAllBranches()
        {
            // This is the one query without a branch scope, so every site the backend returns is
            // listed, with only its id, name and server name kept.
            BranchSite[] branches = ServiceManager.ASDB.GetBranchSitesEx(false);

            List<BranchInfo> branchlist = new List<BranchInfo>();
            // An empty backend array gives an empty result; a null one would make this foreach
            // throw NullReferenceException, as in every mapping loop here.
            foreach (BranchSite b in branches)
            {
                BranchInfo info = new BranchInfo();
                info.BranchId = b.ID;
                info.BranchName = b.Name;
                info.ServerName = b.ServerName;

                branchlist.Add(info);
            }

            return branchlist.ToArray();
        }

        public BackupServerInfo[] GetBackupServers(long branchId, string primaryServer)
        {
            // Each backend row maps to exactly one BackupServerInfo, keeping the primary and media
            // server flags alongside the names.
            Topo_BackupServer[] backupServers = ServiceManager.ASDB.GetBackupServers(primaryServer, CreateBranchParameter(branchId));

            List<BackupServerInfo> retList = new List<BackupServerInfo>();
            foreach (Topo_BackupServer bs in backupServers)
            {
                BackupServerInfo info = new BackupServerInfo();
                info.ServerName = bs.ServerName;
                info.PrimaryServer = bs.PrimaryServer;
                info.IsPrimaryServer = bs.IsPrimaryServer;
                info.IsLinuxMediaServer = bs.IsLinuxMediaServer;
                retList.Add(info);
            }

            return retList.ToArray();
        }

        public NodeInfo[] GetAllNodesInfo(long branchId, string primaryServer, int nodeTier, string
            nodeNamePattern)
        {
            // Tier and name pattern are handed to the backend unchanged, so the backend decides
            // their meaning, including any pattern syntax; the same filter setup repeats in the
            // other node-oriented queries.
            NodeFilter nodeFilter = new NodeFilter();
            nodeFilter.NamePattern = nodeNamePattern;
            nodeFilter.Tier = nodeTier;

            Topo_NodeInfo[] nodes = ServiceManager.ASDB.GetAllNodesInfo(primaryServer, nodeFilter, CreateBranchParameter(branchId));

            List<NodeInfo> retList = new List<NodeInfo>();
            foreach (Topo_NodeInfo node in nodes)
            {
                NodeInfo info = new NodeInfo();
                info.NodeName = node.NodeName;
                info.BackupServer = node.BackupServer;
                info.LastBackupTime = node.LastBackupTime;
                info.LastBackupStatus = node.LastBackupStatus;
                info.Subnet = node.Subnet;
                info.IPAddress = node.IPAddress;
                info.NodeTier = node.NodeTier;
                // AgentTypeFlags is an enum on the transfer object, and the cast keeps its numeric
                // value, so any combined bits carry over into one int as they are.
                info.AgentTypeFlags = (int)node.AgentTypeFlags;
                info.MajorVersion = node.MajorVersion;
                info.MinorVersion = node.MinorVersion;
                retList.Add(info);
            }
            return retList.ToArray();
        }

        public VMInfo[] GetAllVMInfo(long branchId, string primaryServer, int nodeTier, string
            nodeNamePattern)
        {
            NodeFilter nodeFilter = new NodeFilter();
            nodeFilter.NamePattern = nodeNamePattern;
            nodeFilter.Tier = nodeTier;

            // Uses the same filter and branch scope as the node query, but the rows describe
            // virtual machines with their host, center and proxy.
            Topo_VMInfo[] vmss = ServiceManager.ASDB.GetAllVMInfo(primaryServer, nodeFilter, CreateBranchParameter(branchId));

            List<VMInfo> retList = new List<VMInfo>();
            foreach (Topo_VMInfo node in vmss)
            {
                VMInfo info = new VMInfo();
                info.VMName = node.VMName;
                // VMType goes out as its underlying int; GetVirtualMachineStatus converts the same
                // kind of int back into VMType for its query.
                info.VMType = (int)node.VMType;
                info.PhysicalMachine = node.PhysicalMachine;
                info.VirtualCenter = node.VirtualCenter;
                info.VCBProxy = node.VCBProxy;
                info.NodeTier = node.NodeTier;
                info.AgentTypeFlags = (int)node.AgentTypeFlags;
                info.MajorVersion = node.MajorVersion;
                info.MinorVersion = node.MinorVersion;
                info.LastBackupServer = node.LastBackupServer;
                info.LastBackupTime = node.LastBackupTime;
                info.LastBackupStatus = node.LastBackupStatus;
                retList.Add(info);
            }
            return retList.ToArray();
        }

        public DeviceInfo[] GetAllDeviceInfo(long branchId, string primaryServer)
        {
            // Device rows carry the device's own serial number and its parent's serial number,
            // copied as they are without resolving the parent.
            Topo_DeviceInfo[] devices = ServiceManager.ASDB.GetAllDeviceInfo(primaryServer, CreateBranchParameter(branchId));

            List<DeviceInfo> retList = new List<DeviceInfo>();
            foreach (Topo_DeviceInfo node in devices)
            {
                DeviceInfo info = new DeviceInfo();
                info.DeviceId = node.DeviceId;
                info.DeviceType = node.DeviceType;
                info.VenderName = node.VenderName;
                info.ProductName = node.ProductName;
                info.FirmwareVersion = node.FirmwareVersion;
                info.SCSICompliance = node.SCSICompliance;
                info.NumOfDrives = node.NumOfDrives;
                info.NumOfSlots = node.NumOfSlots;
                info.SerialNo = node.SerialNo;
                info.ParentSerialNo = node.ParentSerialNo;
                info.DeviceFlag = node.DeviceFlag;
                info.HostName = node.HostName;
                retList.Add(info);
            }
            return retList.ToArray();
        }

        public DeviceConnectionInfo[] GetAllDeviceConnectionInfo(long branchId, string primaryServer)
        {
            // Each row pairs a DeviceId with a HostName and a status; DeviceInfo carries both
            // fields as well, so callers can match the two lists on them.
            Topo_DeviceConnectionInfo[] devices = ServiceManager.ASDB.GetAllDeviceConnectionInfo(primaryServer, CreateBranchParameter(branchId));

            List<DeviceConnectionInfo> retList = new List<DeviceConnectionInfo>();
            foreach (Topo_DeviceConnectionInfo node in devices)
            {
                DeviceConnectionInfo info = new DeviceConnectionInfo();
                info.DeviceId = node.DeviceId;
                info.HostName = node.HostName;
                info.ConnectionStatus = node.ConnectionStatus;
                retList.Add(info);
            }
            return retList.ToArray();
        }

        /// <summary>
        /// Unlike the topology queries above, this one takes no primary server: the backend call
        /// gets only the filter and the branch scope.
        /// </summary>
        public NICReportData[] GetNICReportData(long branchId, int nodeTier, string nodeNamePattern)
        {
            NodeFilter nodeFilter = new NodeFilter();
            nodeFilter.NamePattern = nodeNamePattern;
            nodeFilter.Tier = nodeTier;

            NicR_NicReportData[] nics = ServiceManager.ASDB.NicR_QueryNics(nodeFilter, CreateBranchParameter(branchId));

            List<NICReportData> retList = new List<NICReportData>();
            foreach (NicR_NicReportData node in nics)
            {
                NICReportData info = new NICReportData();
                info.NodeName = node.NodeName;
                info.OSName = node.OSName;
                info.ServicePack = node.ServicePack;
                info.Manufacturer = node.Manufacturer;
                info.Speed = node.Speed;
                info.MACAddress = node.MACAddress;

                List<NICReportIPInfo> ipinfoList = new List<NICReportIPInfo>();
                // Each NIC row holds its own list of address entries; a row with an empty list
                // ends with an empty IpInformations array.
                foreach (NicR_IpInfo ip in node.IpInformations)
                {
                    NICReportIPInfo ipinfo = new NICReportIPInfo();
                    ipinfo.SubNet = ip.SubNet;
                    ipinfo.SubNetMask = ip.SubNetMask;
                    ipinfo.IpAddress = ip.IpAddress;
                    ipinfoList.Add(ipinfo);
                }

                // The nested array is built per row, so no two report rows share an address array.
                info.IpInformations = ipinfoList.ToArray();
                retList.Add(info);
            }
            return retList.ToArray();
        }

        public SnapshotReportData[] GetSnapshotReportData(long branchId, int nodeTier, string nodeNamePattern)
        {
            NodeFilter nodeFilter = new NodeFilter();
            nodeFilter.NamePattern = nodeNamePattern;
            nodeFilter.Tier = nodeTier;

            // The snapshot query also runs without a primary server, and each row copies hardware
            // counts, OS details and backup status one to one.
            SnapShortR_SnapShortData[] datas = ServiceManager.ASDB.SnapShortR_QuerySnapShortData(nodeFilter, CreateBranchParameter(branchId));

            List<SnapshotReportData> retList = new List<SnapshotReportData>();

            foreach (SnapShortR_SnapShortData data in datas)
            {
                SnapshotReportData info = new SnapshotReportData();

                info.NodeName = data.NodeName;
                info.NumCPUs = data.NumCPUs;
                info.CPUSpeed = data.CPUSpeed;
                info.Disks = data.Disks;
                info.Volumes = data.Volumes;
                info.MemorySize = data.MemorySize;
                info.NicCards = data.NicCards;
                info.OSName = data.OSName;
                info.ServicePack = data.ServicePack;
                info.MostRecentBackupStatus = data.MostRecentBackupStatus;
                info.Tier = data.Tier;

                retList.Add(info);
            }

            return retList.ToArray();
        }

        public VirtualMachineStatus[] GetVirtualMachineStatus(long branchId, int nodeTier, string nodeNamePattern, int days, int vmType)
        {
            NodeFilter nodeFilter = new NodeFilter();
            nodeFilter.NamePattern = nodeNamePattern;
            nodeFilter.Tier = nodeTier;

            // The days window is passed through unchanged, and the int vmType is cast to VMType;
            // C# accepts any int in that cast, so values outside the enum reach the backend as
            // they are.
            VMR_VirtualMachineStatus[] datas = ServiceManager.ASDB.VMR_QueryVirtualMachineStatus(nodeFilter, days, (VMType)vmType, CreateBranchParameter(branchId));

            List<VirtualMachineStatus> retList = new List<VirtualMachineStatus>();

            foreach (VMR_VirtualMachineStatus data in datas)
            {
                VirtualMachineStatus info = new VirtualMachineStatus();

                info.NodeName = data.NodeName;
                info.PhysicalMachine = data.PhysicalMachine;
                info.VirtualCenter = data.VirtualCenter;
                info.Proxy = data.Proxy;
                // Type, MostRecentRecoveryType and MostRecentStatus are enums on the backend side,
                // and each leaves as its underlying int.
                info.Type = (int)data.Type;
                info.OSType = data.OSType;
                info.MostRecentRecoveryType = (int)data.MostRecentRecoveryType;
                info.RecoveryPointNum = data.RecoveryPointNum;
                info.MostRecentRecoveryPoint = data.MostRecentRecoveryPoint;
                info.LastBackupTime = data.LastBackupTime;
                info.MostRecentStatus = (int)data.MostRecentStatus;
                info.IsBackupDataValid = data.IsBackupDataValid;

                retList.Add(info);
            }

            return retList.ToArray();
        }
    }
}
