namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class MessageData
    {
        public object SystemId { get; set; }
    }
}
