namespace BRARENEX.Workflow.Apis.Models
{
    /// <summary>
    /// Where a Logger writes.
    /// </summary>
    public enum LogDestination
    {
        File,
        Database
    }
}
