namespace BRARENEX.Provisioning.DataAccessLayer
{
    /// <summary>
    /// Kinds of provisioned entity a quota counts.
    /// </summary>
    public enum ProvisioningEntitiesTypes
    {
        Server,
        Queue
    }
}
