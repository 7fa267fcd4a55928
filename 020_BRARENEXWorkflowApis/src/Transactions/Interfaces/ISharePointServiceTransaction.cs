namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    /// <summary>
    /// Brings the panel's copy of an organization's SharePoint sites and their users up to date
    /// with its farm.
    /// </summary>
    public partial interface ISharePointServiceTransaction
    {
        BRARENEX.Workflow.Apis.Models.Shared.StatusDto SyncSharePointResources(int apiUserId);
    }
}
