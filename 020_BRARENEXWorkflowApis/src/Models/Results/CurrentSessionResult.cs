namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class CurrentSessionResult
    {
        public object ExecuteCommand { get; set; }
    }
}
