/*
 * One mail domain: its id, organization id, name, verified flag and DNS record text. IsVerified is
 * false until set.
 */
namespace BRARENEX.Workflow.Apis.Models.Exchange
{
    public partial class Office365MailDomainDto
    {
        public int ExgMailDomainId { get; set; }
        public int OrganizationId { get; set; }
        public string MailDomain { get; set; }
        public bool IsVerified { get; set; }
        public string DnsRecord { get; set; }
    }
}
