namespace BRARENEX.Workflow.Apis.Models.Plan
{
    public static partial class CurrentScopes
    {
    }
}
