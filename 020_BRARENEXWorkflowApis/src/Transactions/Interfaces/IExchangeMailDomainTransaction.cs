/*
 * Declares one void member taking apiUserId, arg1, a user name and password, a subscription id and
 * a primary domain string.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IExchangeMailDomainTransaction
    {
        void UdpateOrAddOrganizationImpDetails(int apiUserId, int arg1, string gallaLorUserName, string gallaLorUserPass, int subscriptionId, string asPrimaryDomain);
    }
}
