/*
 * Declares the federated domains of a Skype server role: adding one as a SkypeFederatedDomainDto,
 * deleting one by name, or listing them, each call keyed by serverRoleId.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ISkypeFederatedDomainTransaction
    {
        BRARENEX.Workflow.Apis.Models.Skype.SkypeFederatedDomainDto Add(int serverRoleId, BRARENEX.Workflow.Apis.Models.Skype.SkypeFederatedDomainDto input);
        bool Delete(int serverRoleId, string domainName);
        System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.Skype.SkypeFederatedDomainDto> GetFederatedDomains(int serverRoleId);
    }
}
