namespace BRARENEX.Workflow.Apis.Models.SharePointServer
{
    public partial class SharePointSettingsDto
    {
    }
}
