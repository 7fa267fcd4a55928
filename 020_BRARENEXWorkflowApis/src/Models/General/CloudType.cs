namespace BRARENEX.Workflow.Apis.Models.General
{
    /// <summary>
    /// Cloud platforms virtual machines can run on.
    /// </summary>
    public enum CloudType
    {
        Amazon,
        Azure
    }
}
