namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IWebsitesTransaction
    {
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Sites.SiteDto>> GetWebsites(BRARENEX.Workflow.Apis.Attributes.Filters.WebsiteSearchDto arg0);
        BRARENEX.Workflow.Apis.Models.Results.WebsiteDetailResult GetWebsiteDetail(int conditionalApiUserId, int websiteId);
        void UpdateWebsite(int apiUserId, int websiteId, string applicationHostingMode, bool arg3, bool arg4, bool arg5, bool arg6, bool arg7, string name, string documentRoot, string applicationFramework, bool arg11, bool cdn, bool nonWwwToWwwRedirect, BRARENEX.Provisioning.Endpoints.ApiResource apiResource, bool isWarmupAllSlots, string cacheWarmupUrl, BRARENEX.Workflow.Apis.Mappers.MergeType replace);
    }
}
