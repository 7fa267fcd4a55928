namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IRbxRestoreTransaction
    {
        BRARENEX.Workflow.Apis.Models.Rbx.RbxAnalysis GetBackupReport(int serverId, object arg1, object dbPath, object configPath, object arg4);
        BRARENEX.Workflow.Apis.Models.Rbx.RbxAnalysis GetBackupReport(int serverId, object dbPath, object arg2);
        BRARENEX.Workflow.Apis.Models.Rbx.RbxRestoreLoggingDetail GetLoggingDetail(int serverId, object searchString);
    }
}
