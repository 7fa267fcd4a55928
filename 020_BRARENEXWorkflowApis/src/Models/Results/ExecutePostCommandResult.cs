namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class ExecutePostCommandResult
    {
        public object StatusValue { get; set; }
        public string Message { get; set; }
    }
}
