namespace BRARENEX.Workflow.Apis.Models.Results
{
    public partial class PlanResult
    {
        public bool IsSuccess { get; set; }
        public BRARENEX.Workflow.Apis.Models.Results.Item Item { get; set; }
    }
}
