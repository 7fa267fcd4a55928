namespace BRARENEX.Workflow.Apis.Models.Trigges
{
    public partial class TriggerSearchDto
    {
    }
}
