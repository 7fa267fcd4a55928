namespace BRARENEX.Workflow.Apis.Models.Skype
{
    public partial class SkypeSettingsDto
    {
    }
}
