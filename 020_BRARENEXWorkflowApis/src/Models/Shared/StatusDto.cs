namespace BRARENEX.Workflow.Apis.Models.Shared
{
    public partial class StatusDto
    {
    }
}
