namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IApplicationsTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.ApplicationDetailResult GetApplicationDetail(int conditionalApiUserId, int appId);
        void UpdateApplication(int apiUserId, string name, string url, string cacheWarmupUrl, string environmentVariables, bool environmentVariablesMerge, string cronTasks, bool cronTasksMerge, bool isWarmupAllSlots, bool useChrome, string startupFile, int appId, bool arg12, string applicationMode, BRARENEX.Provisioning.Endpoints.ApiResource apiResource, BRARENEX.Workflow.Apis.Mappers.MergeType replace);
    }
}
