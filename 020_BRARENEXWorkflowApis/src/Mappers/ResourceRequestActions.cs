namespace BRARENEX.Workflow.Apis.Mappers
{
    /// <summary>
    /// What a resource request does to a user's resources.
    /// </summary>
    public enum ResourceRequestActions
    {
        Assign,
        Remove
    }
}
