/*
 * A user's Microsoft partner id and tenant domain, both as plain strings.
 */
namespace BRARENEX.Workflow.Apis.Models.User
{
    public partial class UserMicrosoftProfileDto
    {
        public string MicrosoftPartnerId { get; set; }
        public string TenantDomain { get; set; }
    }
}
