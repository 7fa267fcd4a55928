namespace BRARENEX.Workflow.Apis.Models.SharePoint
{
    public partial class SharePointGeneralProfileDto
    {
    }
}
