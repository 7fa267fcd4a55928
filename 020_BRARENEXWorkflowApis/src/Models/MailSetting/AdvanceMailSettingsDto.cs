namespace BRARENEX.Workflow.Apis.Models.MailSetting
{
    public partial class AdvanceMailSettingsDto
    {
    }
}
