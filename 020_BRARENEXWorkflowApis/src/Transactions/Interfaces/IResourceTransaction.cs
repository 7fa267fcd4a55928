namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IResourceTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.GetResult Get(int arg0, int apiUserProfileId);
    }
}
