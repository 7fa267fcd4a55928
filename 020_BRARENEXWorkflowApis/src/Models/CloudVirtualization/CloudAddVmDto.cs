namespace BRARENEX.Workflow.Apis.Models.CloudVirtualization
{
    public partial class CloudAddVmDto
    {
        public object CustomerId { get; set; }
        public object ProviderId { get; set; }
        public object OsCoreionId { get; set; }
        public object ServerRoleId { get; set; }
        public object OwnerId { get; set; }
        public int OrganizationId { get; set; }
        public object Notes { get; set; }
        public object DisplayName { get; set; }
        public object HostServerId { get; set; }
        public object VhdUrl { get; set; }
        public int Id { get; set; }
    }
}
