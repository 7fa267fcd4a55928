namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeWorkflowStatusDto
    {
        public object Status { get; set; }
    }
}
