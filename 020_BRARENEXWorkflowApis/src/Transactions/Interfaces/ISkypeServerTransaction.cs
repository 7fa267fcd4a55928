namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ISkypeServerTransaction
    {
        BRARENEX.Workflow.Apis.Models.Skype.SkypeRegistrarPoolDto GetRegistrarPoolDetails(int arg0);
        object GetSkypeUserPolicies(int serverRoleId);
    }
}
