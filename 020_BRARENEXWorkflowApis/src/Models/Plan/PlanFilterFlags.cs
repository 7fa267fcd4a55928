namespace BRARENEX.Workflow.Apis.Models.Plan
{
    /// <summary>
    /// Which plans a list shows when the user has no filter of its own.
    /// </summary>
    public static class PlanFilterFlags
    {
        /// <summary>Only original plans, not copies.</summary>
        public const bool OriginalPlan = true;
    }
}
