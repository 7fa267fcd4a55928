namespace BRARENEX.Workflow.Apis.Models
{
    /// <summary>
    /// Log categories.
    /// </summary>
    public enum Category
    {
        General,
        Exception
    }
}
