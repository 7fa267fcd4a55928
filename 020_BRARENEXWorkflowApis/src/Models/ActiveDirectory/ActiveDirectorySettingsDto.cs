namespace BRARENEX.Workflow.Apis.Models.ActiveDirectory
{
    public partial class ActiveDirectorySettingsDto
    {
    }
}
