namespace BRARENEX.Workflow.Apis.Models.Sites
{
    public partial class ResourceReportPagedResultDto<T>
    {
    }
}
