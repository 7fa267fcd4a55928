namespace BRARENEX.Workflow.Apis.Models.MailDomain
{
    public partial class ImportMailDomainDto
    {
        public object MailDomainName { get; set; }
        public object ServerId { get; set; }
        public object ServerOwnerId { get; set; }
        public object VpsId { get; set; }
        public object AppId { get; set; }
        public object WebsiteId { get; set; }
        public object MailDomainStatus { get; set; }
        public object ResourceCount { get; set; }
    }
}
