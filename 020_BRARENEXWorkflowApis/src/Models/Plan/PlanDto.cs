namespace BRARENEX.Workflow.Apis.Models.Plan
{
    public partial class PlanDto
    {
        public BRARENEX.Workflow.Apis.Models.Results.Plan Plan { get; set; }
    }
}
