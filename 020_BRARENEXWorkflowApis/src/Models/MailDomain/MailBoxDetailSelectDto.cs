namespace BRARENEX.Workflow.Apis.Models.MailDomain
{
    /// <summary>
    /// A mailbox of a mail domain and where its mail is forwarded.
    /// </summary>
    public partial class MailBoxDetailSelectDto
    {
        public int Id { get; set; }
        public int MailDomainId { get; set; }
        public string Email { get; set; }
        public string DisplayName { get; set; }
        public int MailQuota { get; set; }
        public string EmailForwardingRules { get; set; }
    }
}
