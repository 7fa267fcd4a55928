namespace BRARENEX.Workflow.Apis.Mappers
{
    /// <summary>
    /// Kinds of record the mail domain actions name.
    /// </summary>
    public enum Entities
    {
        Application,
        Website,
        DNSZone
    }
}
