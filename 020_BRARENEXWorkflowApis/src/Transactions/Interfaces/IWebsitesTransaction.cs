namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IWebsitesTransaction
    {
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Sites.SiteDto>> GetWebsites(BRARENEX.Workflow.Apis.Attributes.Filters.WebsiteSearchDto arg0);
        BRARENEX.Workflow.Apis.Models.Results.WebsiteDetailResult GetWebsiteDetail(int conditionalApiUserId, object websiteId);
        void UpdateWebsite(object apiUserId, object websiteId, object applicationHostingMode, bool arg3, bool arg4, bool arg5, bool arg6, bool arg7, object name, object documentRoot, object applicationFramework, bool arg11, object cdn, object nonWwwToWwwRedirect, object apiResource, object isWarmupAllSlots, object cacheWarmupUrl, object replace);
    }
}
