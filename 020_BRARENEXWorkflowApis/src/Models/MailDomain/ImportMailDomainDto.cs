/*
 * Describes a mail domain to import: its name, status and resource count, and the server, owner,
 * VPS, app and website it belongs to, by id.
 */
namespace BRARENEX.Workflow.Apis.Models.MailDomain
{
    public partial class ImportMailDomainDto
    {
        public string MailDomainName { get; set; }
        public int ServerId { get; set; }
        public int ServerOwnerId { get; set; }
        public int VpsId { get; set; }
        public int AppId { get; set; }
        public int WebsiteId { get; set; }
        public string MailDomainStatus { get; set; }
        public int ResourceCount { get; set; }
    }
}
