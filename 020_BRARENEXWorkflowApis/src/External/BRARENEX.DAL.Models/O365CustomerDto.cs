/*
 * Adds the API user, app client id and secret, tenant and server role to an Office 365 customer.
 */
namespace BRARENEX.DAL.Models
{
    public partial class O365CustomerDto
    {
        public int ApiUserId { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string TenantId { get; set; }
        public int ServerRoleId { get; set; }
    }
}
