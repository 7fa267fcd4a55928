namespace BRARENEX.Workflow.Apis.Models.Rbx
{
    public partial class RbxAnalysisDto
    {
    }
}
