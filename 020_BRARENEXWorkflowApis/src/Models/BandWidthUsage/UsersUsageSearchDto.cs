namespace BRARENEX.Workflow.Apis.Models.BandWidthUsage
{
    public partial class UsersUsageSearchDto
    {
    }
}
