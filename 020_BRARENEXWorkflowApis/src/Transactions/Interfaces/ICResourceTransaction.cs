/*
 * Looks up a resource either by provider id or by resource Guid.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ICResourceTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.ProviderByIdResult GetCResourceByProviderId(int providerId);
        BRARENEX.Workflow.Apis.Models.Results.ResourceResult GetResource(System.Guid resourceGuid, bool arg1, bool arg2);
    }
}
