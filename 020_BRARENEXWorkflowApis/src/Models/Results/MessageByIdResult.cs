namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class MessageByIdResult
    {
        public object Status { get; set; }
        public object CurrentLevel { get; set; }
    }
}
