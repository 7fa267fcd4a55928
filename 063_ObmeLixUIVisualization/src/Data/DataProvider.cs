/*
 * Caches and reshapes dashboard data for the views: nodes, virtual machines, devices and device
 * connections, each fetched once through MainViewModel.DashboardAgent.GetDataAgent() for the
 * current branch and primary server. Node and VM records are normalised as they are cached.
 * Connection rows marked deleted are dropped before they are cached. Device queries join the
 * cached device array with the cached connection array. GetSANs also needs per-device connection
 * counts, which only GetAllDeviceConnectionInfo fills. Branch, backup-server and report queries
 * skip the cache and go to the agent on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Net;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.IO.IsolatedStorage;
using System.Windows.Markup;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces;
using ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data;


namespace ObmeLix.UI.Visualization.Data
{
    /// <summary>
    /// Static facade over the dashboard data agent; every member is static, so all callers share
    /// one cache.
    /// </summary>
    public class DataProvider
    {
        /// <summary>
        /// The cache fields stay null until their getter first runs. They are not tied to the
        /// branch, server, tier or pattern they were fetched with, so ClearCache must run after any
        /// of those change, or stale data is returned.
        /// </summary>
        private static NodeInfo[] m_cachedNodeInfoArray = null;
        private static VMInfo[] m_cachedVMInfoArray = null;
        private static DeviceInfo[] m_cachedDeviceInfoArray = null;
        private static DeviceConnectionInfo[] m_cachedDeviceConnInfoArray = null;
        /// <summary>
        /// Built by GetAllDeviceConnectionInfo as a side effect; GetSANs reads it directly.
        /// </summary>
        private static DeviceConnCount[] m_cachedDeviceConnCountArray = null;
        /// <summary>
        /// Dictionary that contains DeviceID as the key, and the corresponding Device Information
        /// Used for getting Device Information with the given DeviceID
        /// </summary>
        private static Dictionary<Int32, DeviceInfo> m_cachedDeviceDictionary = null;
        

        /// <summary>
        /// Nulls every cache field so the next getter call fetches again; the device array and
        /// dictionary are reset together, as GetAllDeviceInfo rebuilds both only when the array is
        /// null.
        /// </summary>
        public static void ClearCache()
        {
            m_cachedNodeInfoArray = null;
            m_cachedVMInfoArray = null;
            m_cachedDeviceInfoArray = null;
            m_cachedDeviceConnInfoArray = null;
            m_cachedDeviceConnCountArray = null;
            m_cachedDeviceDictionary = null;
        }

        #region Branch Data
        /// <summary>
        /// Not cached; the branch comes from MainViewModel, the server from the caller.
        /// </summary>
        public static string GetDomainName(string primaryServer)
        {
            return MainViewModel.DashboardAgent.GetDataAgent().GetDomainName(MainViewModel.CurrentBranchId, primaryServer);
        }

        public static BranchInfo[] GetAllBranches()
        {
            return MainViewModel.DashboardAgent.GetDataAgent().GetAllBranches();
        }

        public static BackupServerInfo[] GetBackupServers()
        {
            return MainViewModel.DashboardAgent.GetDataAgent().GetBackupServers(MainViewModel.CurrentBranchId, MainViewModel.PrimaryServerName);
        }
        #endregion

        #region Node Data

        /// <summary>
        /// Fetches once with the backup view's tier and name pattern, then edits the cached records
        /// in place, so every later caller sees the adjusted values.
        /// </summary>
        public static NodeInfo[] GetAllNodesInfo()
        {
            if (m_cachedNodeInfoArray == null)
            {
                m_cachedNodeInfoArray = MainViewModel.DashboardAgent.GetDataAgent().GetAllNodesInfo(MainViewModel.CurrentBranchId, MainViewModel.PrimaryServerName,
                                                                                                    MainViewModel.BackupViewNodeTier,
                                                                                                    MainViewModel.BackupViewNodeNamePattern);

                foreach (NodeInfo nodeInfo in m_cachedNodeInfoArray)
                {
                    // Missed Last Backup status
                    if(nodeInfo.LastBackupStatus == 7)
                    {
                        // Status 7 is folded into status 3 so views handle one value for both.
                        nodeInfo.LastBackupStatus = 3;
                    }

                    // Rebuild subnet by clearing the last section of the address
                    nodeInfo.Subnet = RecalculateSubnet(nodeInfo.IPAddress);
                }
            }
            return m_cachedNodeInfoArray;
        }

        /// <summary>
        /// recalculate subnet by setting the fourth section of the address to 0;
        /// returns the given string unchanged if it cannot be parsed
        /// </summary>
        /// <param name="ipAddressString"></param>
        /// <returns></returns>
        private static string RecalculateSubnet(string ipAddressString)
        {
            // IPAddress.Parse throws on null or malformed text; the catch returns the input
            // unchanged instead.
            try
            {
                IPAddress ipAddr = IPAddress.Parse(ipAddressString);
                byte[] bytes = ipAddr.GetAddressBytes();

                bytes[3] = 0;

                ipAddr = new IPAddress(bytes);

                return ipAddr.ToString();
            }
            catch { return ipAddressString; }
        }
        #endregion

        #region VM Data

        /// <summary>
        /// Fetches once with the VM view's tier and pattern and normalises each record in place
        /// before caching.
        /// </summary>
        public static VMInfo[] GetAllVMInfo()
        {
            if (m_cachedVMInfoArray == null)
            {
                m_cachedVMInfoArray = MainViewModel.DashboardAgent.GetDataAgent().GetAllVMInfo(MainViewModel.CurrentBranchId, MainViewModel.PrimaryServerName,
                                                                                                MainViewModel.VMViewNodeTier,
                                                                                                MainViewModel.VMViewNodeNamePattern);
                foreach (VMInfo vmInfo in m_cachedVMInfoArray)
                {
                    // Runs before the blank-server check, so a VM with no backup server ends at -1
                    // even if its status was 7.
                    if (vmInfo.LastBackupStatus == 7)
                    {
                        vmInfo.LastBackupStatus = 3;
                    }

                    if (string.IsNullOrWhiteSpace(vmInfo.LastBackupServer))
                    {
                        vmInfo.LastBackupStatus = -1;
                    }

                    // A tier of 0 is treated as tier 3.
                    if (vmInfo.NodeTier == 0)
                    {
                        vmInfo.NodeTier = 3;
                    }

                    // Upper-cased and trimmed so later grouping or comparison by these names does
                    // not depend on case or padding.
                    vmInfo.VCBProxy = vmInfo.VCBProxy.ToUpper().Trim();
                    vmInfo.VirtualCenter = vmInfo.VirtualCenter.ToUpper().Trim();
                    vmInfo.PhysicalMachine = vmInfo.PhysicalMachine.ToUpper().Trim();
                }
            }
            return m_cachedVMInfoArray;
        }

        #endregion

        #region Device Data
        /// <summary>
        /// Fills the array and the DeviceId lookup together. Assigning through the indexer means a
        /// repeated DeviceId keeps the last record instead of throwing.
        /// </summary>
        private static DeviceInfo[] GetAllDeviceInfo()
        {
            if (m_cachedDeviceInfoArray == null)
            {
                m_cachedDeviceInfoArray = MainViewModel.DashboardAgent.GetDataAgent().GetAllDeviceInfo(MainViewModel.CurrentBranchId, MainViewModel.PrimaryServerName);
                m_cachedDeviceDictionary = new Dictionary<int, DeviceInfo>();
                foreach (DeviceInfo deviceInfo in m_cachedDeviceInfoArray)
                {
                    m_cachedDeviceDictionary[deviceInfo.DeviceId] = deviceInfo;
                }
            }
            return m_cachedDeviceInfoArray;
        }

        /// <summary>
        /// Caches only connections whose status lacks the DELETED bit, then counts the remaining
        /// rows per DeviceId. For example, a device with three rows, one deleted, gets a count of
        /// 2.
        /// </summary>
        private static DeviceConnectionInfo[] GetAllDeviceConnectionInfo()
        {
            if (m_cachedDeviceConnInfoArray == null)
            {
                DeviceConnectionInfo[] deviceConnInfoArray = MainViewModel.DashboardAgent.GetDataAgent().GetAllDeviceConnectionInfo(MainViewModel.CurrentBranchId, MainViewModel.PrimaryServerName);
                var validDeviceConnInfoArray = from deviceConn in deviceConnInfoArray
                                               where (deviceConn.ConnectionStatus & (int)DeviceConnectionStatus.DELETED) == 0
                                               select deviceConn;

                m_cachedDeviceConnInfoArray = validDeviceConnInfoArray.ToArray();

                var devConnCountArray = from devices in m_cachedDeviceConnInfoArray
                                        group devices by devices.DeviceId into g
                                        select new DeviceConnCount { DeviceId = g.Key, ConnectionCount = g.Count() };

                m_cachedDeviceConnCountArray = devConnCountArray.ToArray();
            }

            return m_cachedDeviceConnInfoArray;
        }

        /// <summary>
        /// Keeps top-level devices that have a connection to serverName, comparing host names
        /// trimmed and upper-cased. The join yields one device per matching connection row, so two
        /// rows for the same device and host give that device twice.
        /// </summary>
        public static DeviceInfo[] GetDevices(string serverName, bool includeSharedDevices)
        {
            // Both getters are called so both caches are filled before the join.
            DeviceInfo[] deviceInfoArray = GetAllDeviceInfo();
            DeviceConnectionInfo[] deviceConnInfoArray = GetAllDeviceConnectionInfo();

            serverName = serverName.Trim().ToUpper();

            var filteredDeviceList = from deviceConnInfo in deviceConnInfoArray
                                     join deviceInfo in deviceInfoArray on deviceConnInfo.DeviceId equals deviceInfo.DeviceId
                                     where (deviceConnInfo.HostName.Trim().ToUpper() == serverName) && (IsNotChildDevice(deviceInfo))
                                     select deviceInfo;
            return filteredDeviceList.ToArray();
        }

        /// <summary>
        /// A device is top-level when its ParentSerialNo is empty after trimming; GetChildDevices
        /// uses the same field to find its children.
        /// </summary>
        private static bool IsNotChildDevice(DeviceInfo deviceInfo)
        {
            return (deviceInfo.ParentSerialNo.Trim() == string.Empty);
        }

        /// <summary>
        /// Get SAN device list. Every member contains a Server piece and a DeviceID array
        /// </summary>
        /// <returns></returns>
        public static SANInfo[] GetSANs()
        {
            // Besides returning the connections, this call fills m_cachedDeviceConnCountArray,
            // which the query below joins on; it must stay before the query.
            DeviceInfo[] deviceInfoArray = GetAllDeviceInfo();
            DeviceConnectionInfo[] deviceConnInfoArray = GetAllDeviceConnectionInfo();

            // Keeps connections of top-level devices that have more than one non-deleted
            // connection row. The rows are sorted by device and then host, so each device's host
            // list is built in host order.
            var filteredDeviceList = from deviceConnInfo in deviceConnInfoArray
                                     join devConnCount in m_cachedDeviceConnCountArray on deviceConnInfo.DeviceId equals devConnCount.DeviceId
                                     join deviceInfo in deviceInfoArray on deviceConnInfo.DeviceId equals deviceInfo.DeviceId
                                     where (devConnCount.ConnectionCount > 1) &&
                                            (deviceInfo.ParentSerialNo.Trim() == string.Empty)
                                     orderby deviceConnInfo.DeviceId, deviceConnInfo.HostName
                                     select deviceConnInfo;

            // Concatenates each device's hosts with "|". For example, device 10 on SRV1 and SRV2
            // and device 11 on SRV2 and SRV1 both map to "SRV1|SRV2".
            Dictionary<int, string> deviceHostDictionary = new Dictionary<int, string>();
            foreach (DeviceConnectionInfo devConnInfo in filteredDeviceList)
            {
                if (!deviceHostDictionary.Keys.Contains(devConnInfo.DeviceId))
                {
                    deviceHostDictionary[devConnInfo.DeviceId] = devConnInfo.HostName.Trim().ToUpper();
                }
                else
                {
                    string str = deviceHostDictionary[devConnInfo.DeviceId];
                    deviceHostDictionary[devConnInfo.DeviceId] = str + "|" + devConnInfo.HostName.Trim().ToUpper();
                }
            }

            // Inverts the map, so devices sharing the same host string are grouped. In the
            // example, "SRV1|SRV2" maps to [10, 11]; a device with only one connection row never
            // reaches this point.
            Dictionary<string, List<int>> hostListDictionary = new Dictionary<string, List<int>>();
            foreach (KeyValuePair<int, string> entry in deviceHostDictionary)
            {
                string hostList = entry.Value;
                if (!hostListDictionary.Keys.Contains(hostList))
                {
                    hostListDictionary[hostList] = new List<int>();
                }
                hostListDictionary[hostList].Add(entry.Key);
            }

            // One SANInfo per distinct host combination, in the dictionary's enumeration order.
            List<SANInfo> sanList = new List<SANInfo>();
            foreach (KeyValuePair<string, List<int>> entry in hostListDictionary)
            {
                SANInfo sanInfo = new SANInfo();
                sanInfo.Servers = entry.Key;
                sanInfo.DeviceIDs = entry.Value.ToArray();
                sanList.Add(sanInfo);
            }

            return sanList.ToArray();
        }

        /// <summary>
        /// Get device info by given device ID
        /// </summary>
        /// <param name="deviceID"></param>
        /// <returns></returns>
        public static DeviceInfo GetDevicesByID(int deviceID)
        {
            // Called only to make sure the dictionary is built; its return value is not needed
            // here.
            GetAllDeviceInfo();
            if (m_cachedDeviceDictionary.Keys.Contains(deviceID))
            {
                return m_cachedDeviceDictionary[deviceID];
            }

            // An unknown ID returns null rather than throwing.
            return null;
        }

        /// <summary>
        /// Gets a array of child devices that pointing to the given device
        /// </summary>
        /// <param name="serialNo">serial number of the parent device</param>
        /// <returns>array of child devices</returns>
        public static DeviceInfo[] GetChildDevices(string serialNo)
        {
            // Compares trimmed serials exactly and case-sensitively; an empty or whitespace
            // serialNo matches every top-level device.
            DeviceInfo[] deviceInfoArray = GetAllDeviceInfo();

            var filteredDeviceList = from deviceInfo in deviceInfoArray
                                     where (deviceInfo.ParentSerialNo.Trim() == serialNo.Trim())
                                     select deviceInfo;
            return filteredDeviceList.ToArray();
        }

        /// <summary>
        /// Uses the cached connections, so deleted connections are left out. Host names are
        /// returned as stored, sorted but neither trimmed nor upper-cased, and a host appears once
        /// per matching row.
        /// </summary>
        public static string[] GetDeviceConnectedServers(int deviceId)
        {
            DeviceConnectionInfo[] deviceConnInfoArray = GetAllDeviceConnectionInfo();
            var filteredDeviceList = from connInfo in deviceConnInfoArray
                                     where (connInfo.DeviceId == deviceId)
                                     orderby connInfo.HostName
                                     select connInfo.HostName;
                                     
            return filteredDeviceList.ToArray();
        }

        /// <summary>
        /// Holds one device's number of non-deleted connections. Built by
        /// GetAllDeviceConnectionInfo and cleared by ClearCache.
        /// </summary>
        class DeviceConnCount
        {
            public int DeviceId { get; set; }
            public int ConnectionCount { get; set; }
        }

        #endregion

        #region Report Data

        /// <summary>
        /// Get NIC Report
        /// </summary>
        /// <param name="nodeTier">node tier</param>
        /// <param name="nodeNamePattern">node name pattern</param>
        /// <returns></returns>
        public static NICReportData[] GetNICReportData(int nodeTier, string nodeNamePattern)
        {
            // Report queries are not cached and take the tier and pattern from the caller rather
            // than from the view model's view settings.
            return MainViewModel.DashboardAgent.GetDataAgent().GetNICReportData(MainViewModel.CurrentBranchId, nodeTier, nodeNamePattern);
        }

        /// <summary>
        /// Get Snapshot Report
        /// </summary>
        /// <param name="nodeTier">node tier</param>
        /// <param name="nodeNamePattern">node name pattern</param>
        /// <returns></returns>
        public static SnapshotReportData[] GetSnapshotReportData(int nodeTier, string nodeNamePattern)
        {
            return MainViewModel.DashboardAgent.GetDataAgent().GetSnapshotReportData(MainViewModel.CurrentBranchId, nodeTier, nodeNamePattern);
        }

        /// <summary>
        /// Get Virtual Machine Status
        /// </summary>
        /// <param name="nodeTier">node tier</param>
        /// <param name="nodeNamePattern">node name pattern</param>
        /// <param name="days">days</param>
        /// <param name="vmType">VM Type</param>
        /// <returns></returns>
        public static VirtualMachineStatus[] GetVirtualMachineStatus(int nodeTier, string nodeNamePattern, int days, int vmType)
        {
            return MainViewModel.DashboardAgent.GetDataAgent().GetVirtualMachineStatus(MainViewModel.CurrentBranchId, nodeTier, nodeNamePattern, days, vmType);
        }

        #endregion
    }
}
