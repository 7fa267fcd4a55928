/*
 * Defines the data queries a dashboard agent exposes, returning the serializable records in this
 * namespace. Apart from GetAllBranches, which takes nothing, every query takes a long branch id.
 * Most also take a primary server name. The node, VM, NIC, snapshot and VM status queries add an
 * int node tier and a name pattern.
 */
namespace ObmeLix.UI.Visualization.DashboardAgent.Interfaces.Data
{
    public interface IDataAgent
    {
        string GetDomainName(long branchId, string primaryServer);

        BranchInfo[] GetAllBranches();

        BackupServerInfo[] GetBackupServers(long branchId, string primaryServer);

        NodeInfo[] GetAllNodesInfo(long branchId, string primaryServer, int nodeTier, string nodeNamePattern);

        VMInfo[] GetAllVMInfo(long branchId, string primaryServer, int nodeTier, string nodeNamePattern);

        DeviceInfo[] GetAllDeviceInfo(long branchId, string primaryServer);

        DeviceConnectionInfo[] GetAllDeviceConnectionInfo(long branchId, string primaryServer);

        NICReportData[] GetNICReportData(long branchId, int nodeTier, string nodeNamePattern);

        SnapshotReportData[] GetSnapshotReportData(long branchId, int nodeTier, string nodeNamePattern);

        /// <summary>
        /// Besides the shared filters, this takes an int day count and an int VM type. Like the NIC
        /// and snapshot queries, it has no primary server parameter.
        /// </summary>
        VirtualMachineStatus[] GetVirtualMachineStatus(long branchId, int nodeTier, string nodeNamePattern, int days, int vmType);
    }
}
