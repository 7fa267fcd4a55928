/*
 * Declares one validation of a subscription for an API user profile and an organization, which
 * returns a list of ValidationSummary entries.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IMicrosoftAzureTransaction
    {
        System.Collections.Generic.List<BRARENEX.DAL.Models.ValidationSummary> ValidateExcahangeSpecificSubscription(BRARENEX.DAL.Models.SubscriptionDto subscription, int apiUserProfileId, int organizationId);
    }
}
