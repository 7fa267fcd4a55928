namespace BRARENEX.Workflow.Apis.Models.SharePoint
{
    public partial class SharePointUserChangePasswordDto
    {
        public object TemporaryPassword { get; set; }
    }
}
