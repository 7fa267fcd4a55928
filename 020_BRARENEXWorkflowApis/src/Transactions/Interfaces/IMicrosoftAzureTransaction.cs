namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IMicrosoftAzureTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.ExcahangeSpecificSubscriptionResult ValidateExcahangeSpecificSubscription(object subscription, object apiUserProfileId, int organizationId);
    }
}
