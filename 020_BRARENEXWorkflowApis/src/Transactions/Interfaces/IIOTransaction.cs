namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IIOTransaction
    {
        object GetDriveServer(int serverId);
        object GetSystemDrivesStatus(string searchByLabel, object arg1, int serverId);
        object GetDriveServerForUncTest(int serverId, BRARENEX.Workflow.Apis.Models.IO.VirtualizationServerRole roleId);
        bool CheckUncConnectivity(BRARENEX.Workflow.Apis.Models.Ftp.UncConnectivityInputDto mappedInputWithoutPassword);
        bool CheckFtpConnectivity(BRARENEX.Workflow.Apis.Models.Ftp.FtpConnectivityDto input);
        object GetBackupDraftCount();
        object GetBackupReportCount();
    }
}
