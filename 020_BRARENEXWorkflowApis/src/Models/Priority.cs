namespace BRARENEX.Workflow.Apis.Models
{
    /// <summary>
    /// Log priorities.
    /// </summary>
    public enum Priority
    {
        None,
        Low,
        Medium,
        High
    }
}
