/*
 * An Office 365 customer's app credentials: client id, secret and tenant id, for one API user.
 */
namespace BRARENEX.Workflow.Apis.Models.Office365
{
    public partial class Office365CustomerCredentialDto
    {
        public int ApiUserId { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string TenantId { get; set; }
    }
}
