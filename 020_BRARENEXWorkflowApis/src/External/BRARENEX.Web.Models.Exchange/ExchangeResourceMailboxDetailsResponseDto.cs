/*
 * Returns one resource mailbox: its id, display name, primary SMTP address, organization and
 * whether it is active.
 */
namespace BRARENEX.Web.Models.Exchange
{
    public partial class ExchangeResourceMailboxDetailsResponseDto
    {
        public int Id { get; set; }
        public string DisplayName { get; set; }
        public string PrimarySmtpAddress { get; set; }
        public int OrganizationId { get; set; }
        public bool IsActive { get; set; }
    }
}
