/*
 * Describes an Office 365 organization: its name, domain suffix and user type, its tenant, app and
 * license admin credentials, its cloud network settings and its users.
 */
using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Models.Organization
{
    public partial class O365OrganizationDto
    {
        public string UserType { get; set; }
        public int ApiUserId { get; set; }
        public string TenantAdminUsername { get; set; }
        public string TenantAdminPassword { get; set; }
        public string OrganizationName { get; set; }
        public string DomainSuffix { get; set; }
        public int AzureTenantId { get; set; }
        /// <summary>
        /// CspSettings reuses Office365ServerRole, so it carries only VNetwork and Subnet.
        /// </summary>
        public BRARENEX.Workflow.Apis.Models.Office365.Office365ServerRole CspSettings { get; set; }
        public string SubscriptionNotes { get; set; }
        public bool SfbLoad { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string TenantId { get; set; }
        public string AppPassword { get; set; }
        public string AppUserName { get; set; }
        public string LicenseAdminPassword { get; set; }
        public string LicenseAdminUsername { get; set; }
        /// <summary>
        /// The users come as DAL O365UserDto items; with no initializer, the list stays null unless
        /// the sender fills it.
        /// </summary>
        public List<BRARENEX.DAL.Models.O365UserDto> Office365Users { get; set; }
        public bool Repair { get; set; }
    }
}
