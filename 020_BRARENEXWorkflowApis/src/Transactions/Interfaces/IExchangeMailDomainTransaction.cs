namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IExchangeMailDomainTransaction
    {
        void UdpateOrAddOrganizationImpDetails(object apiUserId, object arg1, object gallaLorUserName, object gallaLorUserPass, object subscriptionId, object asPrimaryDomain);
    }
}
