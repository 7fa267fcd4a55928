namespace BRARENEX.Workflow.Apis.Mappers
{
    /// <summary>
    /// Services resources are sold for.
    /// </summary>
    public enum ResourceServices
    {
        Virtual = 1
    }
}
