/*
 * Builds the child lists for a topology graph, with one static GetChildren overload per parent
 * node type, pulling data from DataProvider and view settings from MainViewModel. The tree grows
 * top-down: the root yields the domain, the domain yields backup servers, and a server yields
 * expanding nodes, agent groups or device types depending on MainViewModel.ViewMode, which in turn
 * yield subnets, devices or backup nodes. A separate VM branch runs from the VM root through
 * proxies or Hyper-V hosts, virtual centers and ESX hosts down to VMs. Every new child gets Parent
 * set to the node it came from, and FindServerName later walks that chain back to the owning
 * server. Most overloads catch any exception and return null instead of a list, so callers must
 * tell null apart from an empty list. The overload is picked at compile time by the static type of
 * the argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObmeLix.CommunicationFoundation.TransferObject;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;
using ObmeLix.UI.Visualization.Graph.Impl.Nodes;
using ObmeLix.UI.Visualization.Graph.Impl.Visuals;
using ObmeLix.UI.Visualization.Data;
using System.Text.RegularExpressions;
using NodeInfo = ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data.NodeInfo;

namespace ObmeLix.UI.Visualization.Graph.Impl
{
    public static class GraphChildrenProvider
    {
        #region Enum Definition

        /// <summary>
        /// combined device types
        /// </summary>
        public const int DTF_SEQUENTIAL_ACCESS = 0x0001;
        /// <summary>
        /// Each DTF value below is a single bit, a power of two from 0x0001 up to 0x8000, so
        /// several can be OR-ed into one mask and tested with &amp;.
        /// </summary>
        public const int DTF_RANDOM_ACCESS = 0x0002;
        public const int DTF_REMOVABLE_MEDIA = 0x0004;
        public const int DTF_TAPE_STACKER = 0x0008;
        public const int DTF_JUKEBOX = 0x0010;
        public const int DTF_PRINTER = 0x0020;
        public const int DTF_PROCESSOR = 0x0040;
        public const int DTF_WORM = 0x0080;
        public const int DTF_READ_ONLY = 0x0100;
        public const int DTF_SCANNER = 0x0200;
        public const int DTF_OPTICAL_MEMORY = 0x0400;
        public const int DTF_COMMUNICATIONS = 0x0800;
        public const int DTF_CLOUD = 0x0800;
        public const int DTF_RAID = 0x1000;
        public const int DTF_DEVICE_CHANGE = 0x2000;
        public const int DTF_DEVICE_DEDUPE = 0x4000;/* dedupe FSD */
        public const int DTF_UNKNOWN = 0x8000;

        /// <summary>
        /// from device to resource mapping
        /// </summary>
        public const int TSI_DT_NONE = 0;          /* no device type returned from zcb */
        /// <summary>
        /// TSI_DT values are plain codes to be compared with ==, not bit flags; several of them,
        /// such as 258 (0x102) and 4101 (0x1005), set more than one bit.
        /// </summary>
        public const int TSI_DT_TAPE = 5;          /* zcb returns 5 for single drive */
        public const int TSI_DT_STACKER = 13;         /* zcb returns 13 for single drive */
        public const int TSI_DT_CHANGER = 17;
        public const int TSI_DT_JUKEBOX = 18;
        public const int TSI_DT_FIXED = 2;
        public const int TSI_DT_CDROM = 258;
        public const int TSI_DT_REMOVABLE = 6;
        public const int TSI_DT_DEDUPE = 16386; /* zcb returns 16386 for dedupe device */
        public const int TSI_DT_UNKNOWN = 32768;
        public const int TSI_DT_RAID = 4101;
        /* zcm only */
        public const int TSI_DT_DEV_CHANGE = 8192;    /* user defined for device change */
        public const int TSI_DT_CLOUD = 2050;/* user defined for cloud */
        /* accept all devices */
        public const int TSI_DT_ANY = 65535;

        /// <summary>
        /// TSJ_DEVICE flags
        /// </summary>
        public const int TSI_CF_RAID_DRIVE = 0x00100000;
        /// <summary>
        /// TSI_CF values are single high bits of a 32-bit flags word, so each can be tested on its
        /// own with &amp;.
        /// </summary>
        public const int TSI_CF_CHANGER_RAID = 0x01000000;
        public const int TSI_CF_CHANGER_RAID_TYPE1 = 0x02000000;
        public const int TSI_CF_CHANGER_RAID_TYPE2 = 0x04000000;

        /// <summary>
        /// TSJ_DEVICE control types
        /// </summary>
        public const int TSI_CT_FSD = 247;

        /// <summary>
        /// TSJ_DEVICE control flags - 1
        /// </summary>
        public const int TSI_CF1_FSD_DEDUPE = 0x0100;

        #endregion

        #region Create

        /// <summary>
        /// Ignores its argument and returns a one-element list holding a new domain node named from
        /// MainViewModel.DomainName, with a null Parent so upward walks stop there. Unlike most
        /// overloads it has no try block, so an exception here reaches the caller.
        /// </summary>
        public static List<IGraphNode> GetChildren(RootGraphNode node)
        {
            List<IGraphNode> nodes = new List<IGraphNode>();
            DomainGraphNode domainNode = new DomainGraphNode();
            domainNode.Parent = null;
            domainNode.Name = MainViewModel.DomainName;
            nodes.Add(domainNode);
            return nodes;
        }

        /// <summary>
        /// Creates one ServerGraphNode per entry from DataProvider.GetBackupServers, copying four
        /// fields into a new Topo_BackupServer. With no servers the result is an empty list; if the
        /// call or any copy throws, the partial list is dropped and null is returned.
        /// </summary>
        public static List<IGraphNode> GetChildren(DomainGraphNode node)
        {
            List<IGraphNode> nodes = new List<IGraphNode>();
            try
            {
                BackupServerInfo[] servers = DataProvider.GetBackupServers();
                foreach (BackupServerInfo server in servers)
                {
                    ServerGraphNode serverNode = new ServerGraphNode(new Topo_BackupServer
                    {
                        ServerName = server.ServerName,
                        PrimaryServer = server.PrimaryServer,
                        IsPrimaryServer = server.IsPrimaryServer,
                        IsLinuxMediaServer = server.IsLinuxMediaServer
                    });
                    // Linking the server to the domain lets FindServerName, walking up from deeper
                    // nodes, stop at this ServerGraphNode.
                    serverNode.Parent = node;
                    nodes.Add(serverNode);
                }
            }
            catch (Exception)
            {
                return null;
            }
            return nodes;
        }

        /// <summary>
        /// Chooses what sits under a backup server from MainViewModel.ViewMode: a single expanding
        /// node in subnet view, one group per agent type in agent view, or one expanding node per
        /// device type in device view. Any other mode, or device view without the LAN-device bit,
        /// gives an empty list; an exception gives null.
        /// </summary>
        public static List<IGraphNode> GetChildren(ServerGraphNode node)
        {
            List<IGraphNode> nodes = new List<IGraphNode>();
            string serverName = node.data.ServerName;

            try
            {
                //child nodes
                if (MainViewModel.ViewMode == MainViewModel.VIEW_MODE_SUBNETS)
                {
                    NodeInfo[] nodeInfos = DataProvider.GetAllNodesInfo();
                    // The expanding node is added only when at least one NodeInfo names this
                    // server as its BackupServer; with 0 matches the server has no children in
                    // subnet view.
                    int subnetNum = nodeInfos.Where(nodeInfo => nodeInfo.BackupServer == serverName).Count();

                    if (subnetNum > 0)
                    {
                        ServerExpandingGraphNode expandingNode = new ServerExpandingGraphNode(node.data);
                        expandingNode.Parent = node;
                        nodes.Add(expandingNode);
                    }
                }
                else if (MainViewModel.ViewMode == MainViewModel.VIEW_MODE_AGENTS)
                {
                    NodeInfo[] nodeInfos = DataProvider.GetAllNodesInfo();
                    // Only these agent types can produce groups; a node's flag bits outside them
                    // are ignored here.
                    AgentType[] agentTypes = new AgentType[] {
                    AgentType.FileSystem, AgentType.Oracle, AgentType.Exchange,
                    AgentType.MsSql,AgentType.SQLServer, AgentType.Monitor,AgentType.AD,
                    AgentType.SharePoint,AgentType.D2D,
                    AgentType.VSS,AgentType.VMBackup,AgentType.MysqlServerAgent,
                    AgentType.Sap,AgentType.EvteToVSphere,AgentType.AOfflineDedup,
                    AgentType.NDMPNASAgent
                    };

                    Dictionary<AgentType, int> agentTypeDic = new Dictionary<AgentType, int>();
                    foreach (NodeInfo nodeInfo in nodeInfos)
                    {
                        if (nodeInfo.BackupServer != serverName)
                            continue;
                        foreach (AgentType agentType in agentTypes)
                        {
                            // A type matches only when all of its bits are set in AgentTypeFlags;
                            // for example, flags 0x6 contain a type of 0x2 but not one of 0x9. A
                            // node with several agent types is counted under each of them.
                            if ((nodeInfo.AgentTypeFlags & ((uint)agentType)) != (uint)agentType)
                                continue;
                            if (!agentTypeDic.Keys.Contains(agentType))
                            {
                                agentTypeDic[agentType] = 0;
                            }
                            agentTypeDic[agentType]++;
                        }
                    }

                    // A group node is created for every agent type found on at least one of this
                    // server's nodes.
                    foreach (AgentType agentType in agentTypeDic.Keys)
                    {
                        AgentGroupGraphNode groupNode = new AgentGroupGraphNode(agentType);
                        groupNode.Parent = node;
                        nodes.Add(groupNode);
                    }
                }
                else if (MainViewModel.ViewMode == MainViewModel.VIEW_MODE_DEVICES)
                {
                    // DeviceViewDeviceCategory is a bit mask; only the LAN-device bit is checked
                    // here, while the SAN bit is checked by GetChildren(SANRootGraphNode).
                    if ((MainViewModel.DeviceViewDeviceCategory & MainViewModel.DEVICECATEGORY_LANDEVICES) != 0)
                    {
                        // Devices are fetched once and then scanned again for each map entry.
                        DeviceInfo[] deviceInfos = DataProvider.GetDevices(serverName, false);
                        // Map entries are sorted by their display text, so the per-type expanding
                        // nodes appear alphabetically; each one carries the DeviceType that
                        // GetChildren(ServerExpandingGraphNode) later filters on.
                        IOrderedEnumerable<DeviceControl.DeviceResourceMapEntry> fsdDeviceEntries =
                            DeviceControl.DeviceResourceMap.OrderBy(deviceResMapEntry => deviceResMapEntry.Text);
                        foreach (DeviceControl.DeviceResourceMapEntry mapEntry in fsdDeviceEntries)
                        {
                            int deviceNum = deviceInfos.Where(deviceInfo => deviceInfo.DeviceType == mapEntry.DeviceType).Count();
                            // Device types with no devices on this server get no node.
                            if (deviceNum > 0)
                            {
                                ServerExpandingGraphNode expandingNode = new ServerExpandingGraphNode(node.data, mapEntry.DeviceType);
                                expandingNode.Parent = node;
                                nodes.Add(expandingNode);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            return nodes;
        }


        /// <summary>
        /// Expands a server's expanding node according to the current ViewMode. Subnet view gives
        /// hidden subnet groups plus one visible summary; device view gives a visible device group
        /// followed by hidden device nodes of the node's DeviceType. In any other mode the list
        /// stays empty, and the bare catch returns null for any failure.
        /// </summary>
        public static List<IGraphNode> GetChildren(ServerExpandingGraphNode node)
        {
            List<IGraphNode> nodes = new List<IGraphNode>();

            try
            {
                string serverName = node.ServerInfo.ServerName;
                if (MainViewModel.ViewMode == MainViewModel.VIEW_MODE_SUBNETS)
                {
                    // The query is deferred, so each foreach over subnetNodes runs it again,
                    // calling GetAllNodesInfo anew; results come sorted by the Subnet string.
                    var subnetNodes =
                        from nodeInfo in DataProvider.GetAllNodesInfo()
                        where nodeInfo.BackupServer == serverName
                        orderby nodeInfo.Subnet
                        select nodeInfo;

                    // Counts NodeInfo rows per subnet; for example, rows in subnets A, A, B give
                    // {A: 2, B: 1}. Rows sharing a NodeName are each counted.
                    Dictionary<string, int> subnetGroupDics = new Dictionary<String, int>();
                    foreach (NodeInfo nodeInfo in subnetNodes)
                    {
                        if (!subnetGroupDics.Keys.Contains(nodeInfo.Subnet))
                        {
                            subnetGroupDics[nodeInfo.Subnet] = 0;
                        }
                        subnetGroupDics[nodeInfo.Subnet]++;
                    }

                    int groupNum = 0;
                    foreach (string subnet in subnetGroupDics.Keys)
                    {
                        if (subnet == @"0.0.0.0")
                            continue;

                        if (subnetGroupDics[subnet] >= 1)
                        {
                            SubnetGroupGraphNode subnetNode = new SubnetGroupGraphNode(
                                new Topo_SubnetGroup { Subnet = subnet, Count = subnetGroupDics[subnet] });
                            subnetNode.Parent = node;
                            // Subnet groups start hidden while the summary is visible; groupNum
                            // counts the groups created so the summary can be given that number.
                            subnetNode.IsHidden = true;
                            nodes.Add(subnetNode);
                            groupNum++;
                        }
                    }

                    //summary node
                    Dictionary<string, NodeInfo> nodeDics = new Dictionary<String, NodeInfo>();
                    // Keeps the first row per NodeName. Because rows are sorted by Subnet, that is
                    // the row with the lowest subnet string, and later rows with the same name are
                    // dropped rather than merged.
                    foreach (NodeInfo nodeInfo in subnetNodes)
                    {
                        if (!nodeDics.Keys.Contains(nodeInfo.NodeName))
                        {
                            nodeDics[nodeInfo.NodeName] = nodeInfo;
                        }
                    }

                    NodesSummaryGraphNode summaryNode = new NodesSummaryGraphNode(nodeDics.Values.ToArray());
                    summaryNode.Parent = node;
                    summaryNode.IsHidden = false;
                    summaryNode.SubnetGroupCount = groupNum;
                    nodes.Add(summaryNode);
                }
                else if (MainViewModel.ViewMode == MainViewModel.VIEW_MODE_DEVICES)
                {
                    // Only devices whose DeviceType equals the type stored in the expanding node
                    // are shown, ordered by DeviceControl.GetDeviceName.
                    int deviceType = node.DeviceType;
                    DeviceInfo[] devices = DataProvider.GetDevices(serverName, false);
                    var fsdDeviceInfos =
                        from deviceInfo in devices
                        where deviceInfo.DeviceType == deviceType
                        orderby DeviceControl.GetDeviceName(deviceInfo)
                        select deviceInfo;

                    //summary node, must be the first node under type node
                    DeviceGroupGraphNode deviceGroupNode = 
                        new DeviceGroupGraphNode(deviceType, fsdDeviceInfos.ToArray());
                    deviceGroupNode.Parent = node;
                    deviceGroupNode.IsHidden = false;
                    nodes.Add(deviceGroupNode);

                    // The sorted query runs again over the same devices array, so the device nodes
                    // follow the same order as the group's array. Each device node is hidden, and
                    // its Parent is the expanding node, not the group.
                    foreach (DeviceInfo deviceInfo in fsdDeviceInfos)
                    {
                        DeviceGraphNode deviceNode = new DeviceGraphNode(deviceInfo);
                        deviceNode.Parent = node;
                        deviceNode.IsHidden = true;
                        nodes.Add(deviceNode);
                    }
                }
            }
            catch
            {
                return null;
            }
            return nodes;
        }

        /// <summary>
        /// Lists the second level of the VM tree from DataProvider.GetAllVMInfo: one proxy node per
        /// distinct VCBProxy among VMType 0 entries, then one Hyper-V node per distinct
        /// PhysicalMachine among VMType 1 entries. Each branch is enabled by its own bit in
        /// VMViewVMType; with both bits clear the list is empty.
        /// </summary>
        public static List<IGraphNode> GetChildren(VMRootGraphNode node)
        {
            List<IGraphNode> nodes = new List<IGraphNode>();
            try
            {
                VMInfo[] vmInfos = DataProvider.GetAllVMInfo();

                #region Physical --> VCB Proxy

                // Bit 1 of VMViewVMType shows EvteTo proxies (VMType 0) and bit 2 shows Hyper-V
                // hosts (VMType 1).
                if ((MainViewModel.VMViewVMType & MainViewModel.VMTYPE_EVTETO) != 0)
                {
                    // Distinct collapses repeated names, so each proxy appears once however many
                    // VMs use it; the comparison is case-sensitive, so names that differ only in
                    // case give separate nodes.
                    var vcbProxies = (
                        from vmInfo in vmInfos
                        where vmInfo.VMType == 0
                        select vmInfo.VCBProxy).Distinct();

                    foreach (string vcbProxy in vcbProxies)
                    {
                        VCBProxyNode vcbProxyNode = new VCBProxyNode(vcbProxy);
                        vcbProxyNode.Parent = node;
                        nodes.Add(vcbProxyNode);
                    }
                }
                #endregion

                #region Hyper-V
                if ((MainViewModel.VMViewVMType & MainViewModel.VMTYPE_HYPERV) != 0)
                {
                    var hyperVServers = (
                        from vmInfo in vmInfos
                        where vmInfo.VMType == 1
                        select vmInfo.PhysicalMachine).Distinct();

                    foreach (string hyperVServer in hyperVServers)
                    {
                        HyperVServerNode hyperVServerNode = new HyperVServerNode(hyperVServer);
                        hyperVServerNode.Parent = node;
                        nodes.Add(hyperVServerNode);
                    }
                }
                #endregion
            }
            catch (Exception)
            {
                return null;
            }
            return nodes;
        }

        /// <summary>
        /// Turns the wildcard filter into a contains match that ignores case. The filter is
        /// upper-cased (callers upper-case the VM name too), dots are escaped and each * becomes
        /// .*. Example: "web*01" becomes ".*WEB.*01.*", which matches "XWEB-A01Y"; an empty filter
        /// gives ".*.*", which matches every name. A null filter throws, and the calling
        /// GetChildren turns that into a null result.
        /// </summary>
        private static string GetRegExNodeNamePattern(string nodeNamePattern)
        {
            string pattern;

            pattern = nodeNamePattern.ToUpper();
            pattern = pattern.Replace(".", "\\.");
            pattern = pattern.Replace("*", ".*");
            pattern = ".*" + pattern + ".*";

            return pattern;
        }

        /// <summary>
        /// A filter of -1 accepts every tier; any other value needs an exact match, so filter 2
        /// accepts tier 2 but not tier 3.
        /// </summary>
        private static bool MatchNodeTierFilter(int nodeTier, int nodeTierFilter)
        {
            if (nodeTierFilter == -1)
                return true;
            return (nodeTier == nodeTierFilter);
        }

        /// <summary>
        /// Lists the VMs on one Hyper-V host, taking the host name from node.data and the name and
        /// tier filters from MainViewModel at call time.
        /// </summary>
        public static List<IGraphNode> GetChildren(HyperVServerNode node)
        {
            List<IGraphNode> nodes = new List<IGraphNode>();
            try
            {
                VMInfo[] vmInfos = DataProvider.GetAllVMInfo();

                #region Virtual Machine

                string hyperVServer = node.data;

                #region Filter VMInfo

                string regexPattern = GetRegExNodeNamePattern(MainViewModel.VMViewNodeNamePattern);
                int nodeTierFilter = MainViewModel.VMViewNodeTier;

                // Keeps VMType 1 entries on this host that pass the name pattern and the tier
                // filter, and whose version value Major*1000+Minor is at least 12005 or whose
                // version is 0.0. Example: 12.5 gives 12005 and passes, 12.4 gives 12004 and
                // fails, and 11.9 gives 11009 and fails.
                var vmInfoNodes =
                    from vmInfo in vmInfos
                    where
                        vmInfo.VMType == 1
                            && vmInfo.PhysicalMachine == hyperVServer
                            && Regex.IsMatch(vmInfo.VMName.ToUpper(), regexPattern)
                            && MatchNodeTierFilter(vmInfo.NodeTier, nodeTierFilter)
                            && (vmInfo.MajorVersion * 1000 + vmInfo.MinorVersion >= 12005
                                || (vmInfo.MajorVersion == 0 && vmInfo.MinorVersion == 0))
                    select vmInfo;
                #endregion

                // The query is enumerated only here, so exceptions from Regex or from a null
                // VMName arise inside the try and make the method return null.
                foreach (VMInfo vmInfo in vmInfoNodes)
                {
                    VMNode vmNode = new VMNode(vmInfo);
                    vmNode.Parent = node;
                    nodes.Add(vmNode);
                }

                #endregion
            }
            catch (Exception)
            {
                return null;
            }
            return nodes;
        }

        /// <summary>
        /// Builds the children of a VCB proxy: first the ESX hosts that belong to no virtual
        /// center, then one node per virtual center. Both come from VMType 0 entries that use this
        /// proxy.
        /// </summary>
        public static List<IGraphNode> GetChildren(VCBProxyNode node)
        {
            List<IGraphNode> nodes = new List<IGraphNode>();

            try
            {
                VMInfo[] vmInfos = DataProvider.GetAllVMInfo();

                #region cluster node of ESX servers (those not under VC)

                string vcbProxy = node.data;
                // A VirtualCenter that is empty or only whitespace after Trim marks a host without
                // a virtual center.
                var esxClusters = (
                    from vmInfo in vmInfos
                    where
                        vmInfo.VMType == 0
                            && vmInfo.VirtualCenter.Trim() == string.Empty
                            && vmInfo.VCBProxy == vcbProxy
                    select vmInfo.PhysicalMachine).Distinct();

                foreach (string esxServer in esxClusters)
                {
                    // The empty virtual center name is stored in the ESXNode, and
                    // GetChildren(ESXNode) compares VirtualCenter against it with plain equality.
                    ESXNode esxNode = new ESXNode(vcbProxy, "", esxServer);
                    esxNode.Parent = node;
                    nodes.Add(esxNode);
                }
                #endregion

                #region VC cluster nodes

                // Distinct virtual center names under this proxy; the ESX hosts under each one
                // come from GetChildren(VirtualCenterNode).
                var virtualCenters = (
                    from vmInfo in vmInfos
                    where
                        vmInfo.VMType == 0
                            && vmInfo.VirtualCenter.Trim() != string.Empty
                            && vmInfo.VCBProxy == vcbProxy
                    select vmInfo.VirtualCenter).Distinct();

                foreach (string virtualCenter in virtualCenters)
                {
                    VirtualCenterNode vcClusterNode = new VirtualCenterNode(vcbProxy, virtualCenter);
                    vcClusterNode.Parent = node;
                    nodes.Add(vcClusterNode);
                }
                #endregion
            }
            catch (Exception)
            {
                return null;
            }
            return nodes;

        }

        /// <summary>
        /// Lists the VMs on one ESX host. An entry must match all three of the proxy, virtual
        /// center and host names stored in the ESXNode, then pass the same name, tier and version
        /// filters as the Hyper-V overload.
        /// </summary>
        public static List<IGraphNode> GetChildren(ESXNode node)
        {
            List<IGraphNode> nodes = new List<IGraphNode>();
            try
            {
                VMInfo[] vmInfos = DataProvider.GetAllVMInfo();

                #region Virtual Machine

                string vcbProxy = node.VCBProxyName;
                string virtualCenter = node.VirtualCenterName;
                string esxServer = node.ESXServerName;

                #region Filter VMInfo

                string regexPattern = GetRegExNodeNamePattern(MainViewModel.VMViewNodeNamePattern);
                int nodeTierFilter = MainViewModel.VMViewNodeTier;

                var vmInfoNodes =
                    from vmInfo in vmInfos
                    where
                        vmInfo.VMType == 0
                            && vmInfo.VCBProxy == vcbProxy
                            && vmInfo.VirtualCenter == virtualCenter
                            && vmInfo.PhysicalMachine == esxServer
                            && Regex.IsMatch(vmInfo.VMName.ToUpper(), regexPattern)
                            && MatchNodeTierFilter(vmInfo.NodeTier, nodeTierFilter)
                            && (vmInfo.MajorVersion * 1000 + vmInfo.MinorVersion >= 12005
                                || (vmInfo.MajorVersion == 0 && vmInfo.MinorVersion == 0))
                    select vmInfo;
                #endregion

                foreach (VMInfo vmInfo in vmInfoNodes)
                {
                    VMNode vmNode = new VMNode(vmInfo);
                    vmNode.Parent = node;
                    nodes.Add(vmNode);
                }

                #endregion
            }
            catch (Exception)
            {
                return null;
            }
            return nodes;
        }

        /// <summary>
        /// Lists one ESXNode per distinct host among the VMType 0 entries of this virtual center.
        /// The host query does not check VCBProxy, but each ESXNode receives this node's proxy
        /// name, and GetChildren(ESXNode) filters its VMs by that name.
        /// </summary>
        public static List<IGraphNode> GetChildren(VirtualCenterNode node)
        {
            List<IGraphNode> nodes = new List<IGraphNode>();
            try
            {
                VMInfo[] vmInfos = DataProvider.GetAllVMInfo();

                string vcbProxy = node.VCBProxyName;
                string virtualCenter = node.VirtualCenterName;

                #region cluster node of each ESX server

                var esxClusters = (
                    from vmInfo in vmInfos
                    where
                        vmInfo.VMType == 0
                            && vmInfo.VirtualCenter == virtualCenter
                    select vmInfo.PhysicalMachine).Distinct();

                foreach (string esxServer in esxClusters)
                {
                    ESXNode esxNode = new ESXNode(vcbProxy, virtualCenter, esxServer);
                    esxNode.Parent = node;
                    nodes.Add(esxNode);
                }
                #endregion
            }
            catch (Exception)
            {
                return null;
            }
            return nodes;
        }

        /// <summary>
        /// Lists the backup nodes of one agent type under the server found by walking up the Parent
        /// chain, giving one NodeGraphNode per distinct NodeName.
        /// </summary>
        public static List<IGraphNode> GetChildren(AgentGroupGraphNode node)
        {
            List<IGraphNode> nodes = new List<IGraphNode>();

            try
            {
                NodeInfo[] nodeInfos = DataProvider.GetAllNodesInfo();
                AgentType agentType = node.data;

                // FindServerName returns null when no ancestor is a ServerGraphNode; the query
                // then matches only rows whose BackupServer is null.
                string serverName = FindServerName(node);
                var nodeNodeInfos =
                    from nodeInfo in nodeInfos
                    where nodeInfo.BackupServer == serverName
                        && (nodeInfo.AgentTypeFlags & ((uint)agentType)) == ((uint)agentType)
                        && nodeInfo.IPAddress != "0.0.0.0"
                    orderby nodeInfo.NodeName, nodeInfo.IPAddress
                    select nodeInfo;

                Dictionary<string, NodeInfo> agentNodeInfoDic = new Dictionary<string, NodeInfo>();
                foreach (NodeInfo nodeInfo in nodeNodeInfos)
                {
                    if (!agentNodeInfoDic.Keys.Contains(nodeInfo.NodeName))
                    {
                        agentNodeInfoDic[nodeInfo.NodeName] = nodeInfo;
                    }
                    else
                    {
                        //set attribute for merged node info with the same name
                        agentNodeInfoDic[nodeInfo.NodeName].Subnet =
                            MergeIPAddress(agentNodeInfoDic[nodeInfo.NodeName].Subnet, nodeInfo.Subnet);
                        agentNodeInfoDic[nodeInfo.NodeName].IPAddress =
                            MergeIPAddress(agentNodeInfoDic[nodeInfo.NodeName].IPAddress, nodeInfo.IPAddress);
                        // Flags are OR-ed, so a node seen with flags 0x1 and 0x4 ends up with 0x5
                        // and lists both agents. These assignments change the first NodeInfo
                        // object in place, which is the same object held in the array from
                        // DataProvider.
                        agentNodeInfoDic[nodeInfo.NodeName].AgentTypeFlags |= nodeInfo.AgentTypeFlags;
                    }
                }

                foreach (NodeInfo nodeInfo in agentNodeInfoDic.Values)
                {
                    // Agents receives the merged flags cast back to AgentType, and IP may now hold
                    // several addresses joined by newlines.
                    NodeGraphNode nodeNode = new NodeGraphNode(new Topo_SubnetNode
                    {
                        NodeName = nodeInfo.NodeName,
                        BackupServer = nodeInfo.BackupServer,
                        StartTime = nodeInfo.LastBackupTime,
                        Status = nodeInfo.LastBackupStatus,
                        Subnet = nodeInfo.Subnet,
                        IP = nodeInfo.IPAddress,
                        NodeTier = nodeInfo.NodeTier,
                        Agents = (AgentType)nodeInfo.AgentTypeFlags,
                        MajorVersion = nodeInfo.MajorVersion,
                        MinorVersion = nodeInfo.MinorVersion
                    });
                    nodeNode.Parent = node;
                    nodes.Add(nodeNode);
                }

            }
            catch (Exception)
            {
                return null;
            }

            return nodes;
        }

        private static string MergeIPAddress(string ip1, string ip2)
        {
            string splitToken = Environment.NewLine;
            string[] ipList1 = ip1.Split(new string[] { splitToken }, StringSplitOptions.RemoveEmptyEntries);
            string[] ipList2 = ip2.Split(new string[] { splitToken }, StringSplitOptions.RemoveEmptyEntries);
            HashSet<string> hashSet = new HashSet<string>(ipList1);
            hashSet.UnionWith(ipList2);
            return string.Join(splitToken, hashSet.ToArray());
        }

        /// <summary>
        /// Lists the nodes in one subnet group, filtered by the owning server from FindServerName
        /// and by node.data.Subnet, and ordered by NodeName.
        /// </summary>
        public static List<IGraphNode> GetChildren(SubnetGroupGraphNode node)
        {
            List<IGraphNode> nodes = new List<IGraphNode>();
            try
            {
                NodeInfo[] nodeInfos = DataProvider.GetAllNodesInfo();

                string serverName = FindServerName(node);

                var subNodeInfos =
                    from nodeInfo in nodeInfos
                    where nodeInfo.BackupServer == serverName
                        && nodeInfo.Subnet == node.data.Subnet
                    orderby nodeInfo.NodeName
                    select nodeInfo;

                #region Use dictionary to filter repeat node with different agents

                Dictionary<string, NodeInfo> nodeInfoDic = new Dictionary<string, NodeInfo>();
                foreach (NodeInfo nodeInfo in subNodeInfos)
                {
                    // Unlike the agent overload, only IP and agent flags are merged here, because
                    // the query's filter gives every row the same Subnet.
                    if (!nodeInfoDic.Keys.Contains(nodeInfo.NodeName))
                    {
                        nodeInfoDic[nodeInfo.NodeName] = nodeInfo;
                    }
                    else
                    {
                        //set attribute for merged node info with the same name
                        nodeInfoDic[nodeInfo.NodeName].IPAddress =
                            MergeIPAddress(nodeInfoDic[nodeInfo.NodeName].IPAddress, nodeInfo.IPAddress);
                        nodeInfoDic[nodeInfo.NodeName].AgentTypeFlags |= nodeInfo.AgentTypeFlags;
                    }
                }
                #endregion

                foreach (NodeInfo nodeInfo in nodeInfoDic.Values)
                {
                    NodeGraphNode nodeNode = new NodeGraphNode(new Topo_SubnetNode
                    {
                        NodeName = nodeInfo.NodeName,
                        BackupServer = nodeInfo.BackupServer,
                        StartTime = nodeInfo.LastBackupTime,
                        Status = nodeInfo.LastBackupStatus,
                        Subnet = nodeInfo.Subnet,
                        IP = nodeInfo.IPAddress,
                        NodeTier = nodeInfo.NodeTier,
                        Agents = (AgentType)nodeInfo.AgentTypeFlags,
                        MajorVersion = nodeInfo.MajorVersion,
                        MinorVersion = nodeInfo.MinorVersion
                    });
                    nodeNode.Parent = node;
                    nodes.Add(nodeNode);
                }
            }
            catch (Exception)
            {
                return null;
            }
            return nodes;
        }

        #endregion

        #region SAN

        /// <summary>
        /// When the SAN-device bit of DeviceViewDeviceCategory is clear this returns null rather
        /// than an empty list, the same value the catch returns on failure. Otherwise it gives one
        /// SANGraphNode per SANInfo.
        /// </summary>
        public static List<IGraphNode> GetChildren(SANRootGraphNode node)
        {
            if ((MainViewModel.DeviceViewDeviceCategory & MainViewModel.DEVICECATEGORY_SANDEVICES) == 0)
                return null;

            List<IGraphNode> nodes = new List<IGraphNode>();
            try
            {
                SANInfo[] sanInfos = DataProvider.GetSANs();
                foreach (SANInfo sanInfo in sanInfos)
                {
                    // The SANInfo is attached through the data field after construction, and
                    // GetChildren(SANGraphNode) reads DeviceIDs from there.
                    SANGraphNode sanNode = new SANGraphNode();
                    sanNode.data = sanInfo;
                    sanNode.Parent = node;
                    nodes.Add(sanNode);
                }
            }
            catch (Exception)
            {
                return null;
            }
            return nodes;
        }

        /// <summary>
        /// Resolves each device ID of the SAN to a DeviceInfo through DataProvider.GetDevicesByID,
        /// one call per ID. IDs that resolve to null are skipped, and a SAN with null data gives an
        /// empty list.
        /// </summary>
        public static List<IGraphNode> GetChildren(SANGraphNode node)
        {
            List<IGraphNode> nodes = new List<IGraphNode>();
            try
            {
                if (node.data != null)
                {
                    foreach (int deviceID in node.data.DeviceIDs)
                    {
                        DeviceInfo deviceInfo = DataProvider.GetDevicesByID(deviceID);
                        //Remove the dummy topo
                        if (deviceInfo == null)
                        {
                            continue;
                        }
                        else
                        {
                            DeviceGraphNode deviceNode = new DeviceGraphNode(deviceInfo);
                            deviceNode.Parent = node;
                            nodes.Add(deviceNode);

                        }
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
            return nodes;
        }

        #endregion

        #region Device Tree

        /// <summary>
        /// Lists the child devices of a device, looked up by node.data.SerialNo. Each becomes a
        /// DeviceGraphNode that expands the same way, so the tree goes as deep as GetChildDevices
        /// keeps returning results.
        /// </summary>
        public static List<IGraphNode> GetChildren(DeviceGraphNode node)
        {
            List<IGraphNode> nodes = new List<IGraphNode>();
            try
            {
                string serverName = FindServerName(node);
                DeviceInfo[] deviceInfos = DataProvider.GetChildDevices(node.data.SerialNo);
                foreach (DeviceInfo deviceInfo in deviceInfos)
                {
                    DeviceGraphNode deviceNode = new DeviceGraphNode(deviceInfo);
                    deviceNode.Parent = node;
                    nodes.Add(deviceNode);
                }
            }
            catch (Exception)
            {
                return null;
            }
            return nodes;
        }

        #endregion

        #region Node Helper

        /// <summary>
        /// Walks from the given node up through Parent links, starting with the node itself, and
        /// returns the ServerName of the nearest ServerGraphNode, or null when the chain ends
        /// without one. Example: from a subnet group under an expanding node under a server, it
        /// reaches the server after two steps and returns its name.
        /// </summary>
        private static string FindServerName(IGraphNode node)
        {
            for (IGraphNode i = node; i != null; i = i.Parent)
            {
                if (i is ServerGraphNode)
                    return ((ServerGraphNode)i).data.ServerName;
            }

            return null;
        }

        #endregion

        #region Func<>

        public static List<IGraphNode> GetChildren(IGraphNode node, string server)
        {
            return null;
        }

        public static List<IGraphNode> GetChildren(IGraphNode parentNode)
        {
            return new List<IGraphNode>();
        }

        #endregion
    }
}
