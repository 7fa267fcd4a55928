namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IApplicationsTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.ApplicationDetailResult GetApplicationDetail(int conditionalApiUserId, int appId);
        void UpdateApplication(int apiUserId, string name, string url, string cacheWarmupUrl, object environmentVariables, object environmentVariablesMerge, object cronTasks, object cronTasksMerge, bool isWarmupAllSlots, bool useChrome, object startupFile, int appId, bool arg12, string applicationMode, object apiResource, BRARENEX.Workflow.Apis.Mappers.MergeType replace);
    }
}
