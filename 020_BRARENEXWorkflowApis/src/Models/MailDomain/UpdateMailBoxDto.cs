namespace BRARENEX.Workflow.Apis.Models.MailDomain
{
    public partial class UpdateMailBoxDto
    {
        public string Password { get; set; }
        public string SelectedPassword { get; set; }
        public object DisplayName { get; set; }
        public object MailQuota { get; set; }
        public object EmailForwardingRules { get; set; }
    }
}
