namespace BRARENEX.Workflow.Apis.Models.EmailTemplates
{
    public partial class MailDeliverySettingsDto
    {
    }
}
