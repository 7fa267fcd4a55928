/*
 * Carries the temporary password to set for a SharePoint user.
 */
namespace BRARENEX.Workflow.Apis.Models.SharePoint
{
    public partial class SharePointUserChangePasswordDto
    {
        public string TemporaryPassword { get; set; }
    }
}
