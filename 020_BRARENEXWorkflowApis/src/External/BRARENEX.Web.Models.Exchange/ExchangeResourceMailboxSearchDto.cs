/*
 * Filters resource mailboxes by organization and owner, given as UPN and AD user id.
 */
namespace BRARENEX.Web.Models.Exchange
{
    public partial class ExchangeResourceMailboxSearchDto
    {
        public string OwnerUpn { get; set; }
        public int OrganizationId { get; set; }
        public int OwnerADUserId { get; set; }
    }
}
