namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeWorkflowDto
    {
        public object QueueType { get; set; }
        public object DisplayNumber { get; set; }
        public object OwnerId { get; set; }
    }
}
