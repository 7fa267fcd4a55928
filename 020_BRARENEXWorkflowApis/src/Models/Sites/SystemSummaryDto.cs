namespace BRARENEX.Workflow.Apis.Models.Sites
{
    public partial class SystemSummaryDto<T>
    {
    }
}
