namespace BRARENEX.Workflow.Apis.Models.Plan
{
    public static partial class PlanFilterFlags
    {
        public static object OriginalPlan { get; set; }
    }
}
