namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ICResourceTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.ProviderByIdResult GetCResourceByProviderId(object providerId);
        BRARENEX.Workflow.Apis.Models.Results.ResourceResult GetResource(object resourceGuid, bool arg1, bool arg2);
    }
}
