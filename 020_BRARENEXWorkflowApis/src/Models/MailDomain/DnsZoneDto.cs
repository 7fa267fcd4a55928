namespace BRARENEX.Workflow.Apis.Models.MailDomain
{
    /// <summary>
    /// A DNS zone of a user: its domain and the sub domain its mail servers sit under.
    /// </summary>
    public class DnsZoneDto
    {
        public int Id { get; set; }
        public string DomainName { get; set; }
        public string SubDomain { get; set; }
    }
}
