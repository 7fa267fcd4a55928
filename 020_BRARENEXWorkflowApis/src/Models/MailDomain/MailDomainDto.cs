/*
 * A mail domain with its status, resource count, and the owner, server, VPS, app and website it
 * belongs to, by id.
 */
namespace BRARENEX.Workflow.Apis.Models.MailDomain
{
    public partial class MailDomainDto
    {
        public int Id { get; set; }
        public int OwnerId { get; set; }
        public string Status { get; set; }
        public int ServerId { get; set; }
        public int ResourceCount { get; set; }
        public int AppId { get; set; }
        public int WebsiteId { get; set; }
        public int VpsId { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// VpsHashId and ServerHashId are kept beside VpsId and ServerId; nothing here derives one
        /// from the other.
        /// </summary>
        public string VpsHashId { get; set; }
        public string ServerHashId { get; set; }
    }
}
