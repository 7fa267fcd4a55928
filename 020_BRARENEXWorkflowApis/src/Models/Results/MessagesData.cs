namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class MessagesData
    {
        public object NotFound { get; set; }
    }
}
