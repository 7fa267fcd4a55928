/*
 * Declares the reads behind a server's resource report: the organization a user holds on a site, a
 * server's attributes of one resource type, its .NET Framework versions, processor, RAM and
 * overall usage, and a role looked up by provider type. Each per-server report call takes only a
 * server id and returns its rows inside ApiResult around ResourceReportPagedResultDto, whose inner
 * page is a PagedResult except for the summary, which uses SystemSummaryDto.
 */
namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IServerResourcesReportTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.ServiceResult<BRARENEX.Workflow.Apis.Models.SharePoint.UserOrganizationDto> GetUserOrganization(int userId, int siteId);
        BRARENEX.Workflow.Apis.Models.Results.ServiceResult<System.Collections.Generic.List<BRARENEX.Workflow.Apis.Models.SharePoint.ResourceAttributeDto>> GetServerResourceAttributes(int serverId, int resourceTypeId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ResourceReportPagedResultDto<BRARENEX.Workflow.Apis.Models.Sites.PagedResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Servers.WindowsServerDotNetVersionDto>>>> GetDotNetFrameworkVersions(int serverId);
        /// <summary>
        /// Processor and RAM usage share one return type with rows of PerfCounterValuesDto, so a
        /// caller can read both the same way.
        /// </summary>
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ResourceReportPagedResultDto<BRARENEX.Workflow.Apis.Models.Sites.PagedResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Sites.PerfCounterValuesDto>>>> GetProcessorUsageSummary(int serverId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ResourceReportPagedResultDto<BRARENEX.Workflow.Apis.Models.Sites.PagedResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Sites.PerfCounterValuesDto>>>> GetRamUsageSummary(int serverId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ResourceReportPagedResultDto<BRARENEX.Workflow.Apis.Models.Sites.SystemSummaryDto<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Sites.PerfCounterValuesDto>>>> GetServerSummary(int serverId);
        BRARENEX.Workflow.Apis.Models.Results.RoleByIdResult GetRoleById(string providerType, int serverRoleId);
    }
}
