namespace BRARENEX.Workflow.Apis.Models.Results
{
    /// <summary>
    /// Outcome of a plan change: whether it succeeded, the plan, and why not.
    /// </summary>
    public class PlanResult
    {
        public bool IsSuccess { get; set; }
        public BRARENEX.Workflow.Apis.Models.Plan.Plan Item { get; set; }
        public string Message { get; set; }
    }
}
