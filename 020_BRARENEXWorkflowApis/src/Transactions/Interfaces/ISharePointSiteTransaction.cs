namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ISharePointSiteTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.SharePointSiteResult GetSharePointSite(int siteId);
    }
}
