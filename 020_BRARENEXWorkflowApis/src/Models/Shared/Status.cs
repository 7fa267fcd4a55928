namespace BRARENEX.Workflow.Apis.Models.Shared
{
    /// <summary>
    /// Whether an operation the StatusDto reports on succeeded.
    /// </summary>
    public enum Status
    {
        Successful,
        Error
    }
}
