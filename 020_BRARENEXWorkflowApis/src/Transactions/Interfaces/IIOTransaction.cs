namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IIOTransaction
    {
        object GetDriveServer(object serverId);
        object GetSystemDrivesStatus(object searchByLabel, object arg1, object serverId);
        object GetDriveServerForUncTest(int serverId, object roleId);
        bool CheckUncConnectivity(BRARENEX.Workflow.Apis.Models.Ftp.UncConnectivityInputDto mappedInputWithoutPassword);
        bool CheckFtpConnectivity(BRARENEX.Workflow.Apis.Models.Ftp.FtpConnectivityDto input);
        object GetBackupDraftCount();
        object GetBackupReportCount();
    }
}
