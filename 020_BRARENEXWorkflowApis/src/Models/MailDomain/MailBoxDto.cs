namespace BRARENEX.Workflow.Apis.Models.MailDomain
{
    public partial class MailBoxDto
    {
        public object Email { get; set; }
        public object DisplayName { get; set; }
        public object Password { get; set; }
        public object MailQuota { get; set; }
    }
}
