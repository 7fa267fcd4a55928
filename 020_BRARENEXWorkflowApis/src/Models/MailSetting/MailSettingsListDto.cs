namespace BRARENEX.Workflow.Apis.Models.MailSetting
{
    public partial class MailSettingsListDto
    {
    }
}
