using System.Collections.Generic;

namespace BRARENEX.Workflow.Apis.Models.Organization
{
    public partial class O365OrganizationDto
    {
        public object UserType { get; set; }
        public object ApiUserId { get; set; }
        public object TenantAdminUsername { get; set; }
        public object TenantAdminPassword { get; set; }
        public object OrganizationName { get; set; }
        public object DomainSuffix { get; set; }
        public object AzureTenantId { get; set; }
        public BRARENEX.Workflow.Apis.Models.Office365.Office365ServerRole CspSettings { get; set; }
        public object SubscriptionNotes { get; set; }
        public object SfbLoad { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string TenantId { get; set; }
        public string AppPassword { get; set; }
        public object AppUserName { get; set; }
        public string LicenseAdminPassword { get; set; }
        public string LicenseAdminUsername { get; set; }
        public List<BRARENEX.DAL.Models.O365UserDto> Office365Users { get; set; }
        public object Repair { get; set; }
    }
}
