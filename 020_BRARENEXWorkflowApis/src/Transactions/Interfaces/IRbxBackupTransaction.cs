namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IRbxBackupTransaction
    {
        /// <summary>Backs the server up to the report folder of its RBX settings; false when it has none.</summary>
        bool BackupServer(int serverId);
    }
}
