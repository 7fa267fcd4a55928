namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IRbxRestoreTransaction
    {
        BRARENEX.Workflow.Apis.Models.Rbx.RbxAnalysis GetBackupReport(int serverId, int arg1, string dbPath, string configPath, string arg4);
        BRARENEX.Workflow.Apis.Models.Rbx.RbxAnalysis GetBackupReport(int serverId, string dbPath, string arg2);
        BRARENEX.Workflow.Apis.Models.Rbx.RbxRestoreLoggingDetail GetLoggingDetail(int serverId, string searchString);
        /// <summary>Rebuilds the server from the backup at the path (the job's values: ServerId, ApiUserId).</summary>
        void RestoreServer(int serverId, int roleId, int tenantId, string backupPath, System.Collections.Generic.IDictionary<string, dynamic> values);
    }
}
