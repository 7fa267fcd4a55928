/*
 * Declares reads for a Skype server: a registrar pool by numeric id or by FQDN, and the user
 * policy names of a server role.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ISkypeServerTransaction
    {
        BRARENEX.Workflow.Apis.Models.Skype.SkypeRegistrarPoolDto GetRegistrarPoolDetails(int poolId);
        BRARENEX.Workflow.Apis.Models.Skype.SkypeRegistrarPoolDto GetRegistrarPoolDetails(string fqdn);
        System.Collections.Generic.List<string> GetSkypeUserPolicies(int serverRoleId);
    }
}
