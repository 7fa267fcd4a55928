/*
 * Carries what adding a cloud virtual machine takes: customer, provider, OsCoreionId, server role,
 * organization, host server, VhdUrl, display name and notes.
 */
namespace BRARENEX.Workflow.Apis.Models.CloudVirtualization
{
    public partial class CloudAddVmDto
    {
        public int CustomerId { get; set; }
        public int ProviderId { get; set; }
        public int OsCoreionId { get; set; }
        public int ServerRoleId { get; set; }
        /// <summary>
        /// Null when no owner is given.
        /// </summary>
        public int? OwnerId { get; set; }
        public int OrganizationId { get; set; }
        public string Notes { get; set; }
        public string DisplayName { get; set; }
        public int HostServerId { get; set; }
        public string VhdUrl { get; set; }
        public int Id { get; set; }
    }
}
