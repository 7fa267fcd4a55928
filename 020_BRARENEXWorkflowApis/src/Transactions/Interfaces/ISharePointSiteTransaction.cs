/*
 * Declares a single read: the SharePointSiteDto of a site id, wrapped in ServiceResult.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface ISharePointSiteTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.ServiceResult<BRARENEX.Workflow.Apis.Models.SharePoint.SharePointSiteDto> GetSharePointSite(int siteId);
    }
}
