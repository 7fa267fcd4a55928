/*
 * Carries a resource mailbox's display name, organization, primary SMTP address and owner UPN.
 */
namespace BRARENEX.Web.Models.Exchange
{
    public partial class ExchangeResourceMailboxDto
    {
        public string DisplayName { get; set; }
        public int OrganizationId { get; set; }
        public string PrimarySmtpAddress { get; set; }
        public string OwnerUpn { get; set; }
    }
}
