namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IApplicationsTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.ApplicationDetailResult GetApplicationDetail(int conditionalApiUserId, object appId);
        void UpdateApplication(object apiUserId, object name, object url, object cacheWarmupUrl, object environmentVariables, object environmentVariablesMerge, object cronTasks, object cronTasksMerge, object isWarmupAllSlots, object useChrome, object startupFile, object appId, bool arg12, object applicationMode, object apiResource, object replace);
    }
}
