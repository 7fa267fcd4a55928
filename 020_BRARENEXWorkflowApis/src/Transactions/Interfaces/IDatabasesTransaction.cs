namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IDatabasesTransaction
    {
        /// <summary>Whether the server's database engine accepts the given administrator (asked of its provisioning endpoint).</summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Databases.DatabaseConnectivityResultDto> CheckConnectivity(int serverId, BRARENEX.Workflow.Apis.Models.Databases.DatabaseBaseDto databaseManager);
    }
}
