namespace BRARENEX.Workflow.Apis.Models.MailDomain
{
    public partial class MailBoxDetailSelectDto
    {
    }
}
