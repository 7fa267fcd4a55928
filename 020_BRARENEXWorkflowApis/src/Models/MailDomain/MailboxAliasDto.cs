namespace BRARENEX.Workflow.Apis.Models.MailDomain
{
    public partial class MailboxAliasDto
    {
        public object EmailAddress { get; set; }
    }
}
