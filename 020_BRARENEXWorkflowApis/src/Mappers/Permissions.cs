namespace BRARENEX.Workflow.Apis.Mappers
{
    /// <summary>
    /// Permissions the mail domain actions check.
    /// </summary>
    public enum Permissions
    {
        ViewMailDomains
    }
}
