namespace BRARENEX.Workflow.Apis.Transactions.Interfaces
{
    public partial interface IServerResourcesReportTransaction
    {
        BRARENEX.Workflow.Apis.Models.Results.UserOrganizationResult GetUserOrganization(object userId, int siteId);
        object GetServerResourceAttributes(object serverId, int arg1);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ResourceReportPagedResultDto<BRARENEX.Workflow.Apis.Models.Sites.PagedResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Servers.WindowsServerDotNetVersionDto>>>> GetDotNetFrameworkVersions(int serverId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ResourceReportPagedResultDto<BRARENEX.Workflow.Apis.Models.Sites.PagedResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Sites.PerfCounterValuesDto>>>> GetProcessorUsageSummary(int serverId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ResourceReportPagedResultDto<BRARENEX.Workflow.Apis.Models.Sites.PagedResult<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Sites.PerfCounterValuesDto>>>> GetRamUsageSummary(int serverId);
        BRARENEX.Workflow.Apis.Models.Sites.ApiResult<BRARENEX.Workflow.Apis.Models.Sites.ResourceReportPagedResultDto<BRARENEX.Workflow.Apis.Models.Sites.SystemSummaryDto<BRARENEX.Workflow.Apis.Models.Sites.ListResultDto<BRARENEX.Workflow.Apis.Models.Sites.PerfCounterValuesDto>>>> GetServerSummary(int serverId);
        BRARENEX.Workflow.Apis.Models.Results.RoleByIdResult GetRoleById(object providerType, object serverRoleId);
    }
}
