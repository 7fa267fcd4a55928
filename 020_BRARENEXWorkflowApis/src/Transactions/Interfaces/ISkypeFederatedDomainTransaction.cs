namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ISkypeFederatedDomainTransaction
    {
        object Add(int serverRoleId, BRARENEX.Workflow.Apis.Models.Skype.SkypeFederatedDomainDto input);
        object Delete(int serverRoleId, string domainName);
        object GetFederatedDomains(int serverRoleId);
    }
}
