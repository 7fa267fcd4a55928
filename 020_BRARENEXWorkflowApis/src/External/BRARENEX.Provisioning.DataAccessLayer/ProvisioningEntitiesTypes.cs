namespace BRARENEX.Provisioning.DataAccessLayer
{
    public static partial class ProvisioningEntitiesTypes
    {
        public static object Server { get; set; }
        public static object Queue { get; set; }
    }
}
