/*
 * Filters mail domains by server, VPS, app and website id.
 */
namespace BRARENEX.Workflow.Apis.Models.MailDomain
{
    public partial class MailDomainSearchDto
    {
        public int ServerId { get; set; }
        public int VpsId { get; set; }
        public int AppId { get; set; }
        public int WebsiteId { get; set; }
    }
}
